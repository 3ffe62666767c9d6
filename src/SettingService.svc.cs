/*
 * Exposes setup operations for sources, their domains and currencies, and for properties and their
 * competitors, each forwarding its arguments unchanged to the source or property business methods.
 * Nothing here keeps state or checks arguments, so null filters and flags reach the business layer
 * exactly as the caller sent them.
 */
using System.Collections.Generic;
using System.Web.Security;
using QuavoVio.Synergi.Common.Competitor;
using BizSource = QuavoVio.Synergi.Business.Competitor.SourceMethods;
using BizProperty = QuavoVio.Synergi.Business.Competitor.PropertyMethods;

using System.ServiceModel;
using System.ServiceModel.Activation;

[AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
[ServiceContract]
public class SettingService
{
    #region Source

    #region ListSource
    /// <summary>
    /// loadInActive is passed through unchanged, and this class does not filter the returned list.
    /// </summary>
    [OperationContract]
    public List<Source> ListSource(string sourceName, bool loadInActive)
    {
        return BizSource.ListSource(sourceName, loadInActive);
    }
    #endregion

    #region ListSourceOfSite
    [OperationContract]
    public List<Source> ListSourceOfSite(int siteId, bool loadInActive)
    {
        return BizSource.ListSourceOfSite(siteId, loadInActive);
    }
    #endregion

    #region ListSourceDomain
    /// <summary>
    /// A null sourceId is forwarded as null rather than replaced with a default.
    /// </summary>
    [OperationContract]
    public List<SourceDomain> ListSourceDomain(int? sourceId)
    {
        return BizSource.ListSourceDomain(sourceId);
    }
    #endregion

    #region ListDomainCurrency
    /// <summary>
    /// Both the nullable sourceDomainId and the onlyLoadAvailable flag are forwarded as given.
    /// </summary>
    [OperationContract]
    public List<DomainCurrency> ListDomainCurrency(int? sourceDomainId, bool onlyLoadAvailable)
    {
        return BizSource.ListDomainCurrency(sourceDomainId, onlyLoadAvailable);
    }
    #endregion

    #region ListDomainCurrencyOfSite
    [OperationContract]
    public List<DomainCurrency> ListDomainCurrencyOfSite(int siteId, int sourceId)
    {
        return BizSource.ListDomainCurrencyOfSite(siteId, sourceId);
    }
    #endregion

    #region SaveSource
    [OperationContract]
    public void SaveSource(List<Source> sourceList)
    {
        BizSource.SaveSource(sourceList);
    }
    #endregion

    #endregion

    #region Property

    #region ListProperty
    /// <summary>
    /// propertyId may be null, and the two flags are forwarded unchanged alongside it.
    /// </summary>
    [OperationContract]
    public List<Property> ListProperty(int? propertyId, bool loadMappedOnly, bool loadCompetitors)
    {
        return BizProperty.ListProperty(propertyId, loadMappedOnly, loadCompetitors);
    }
    #endregion

    #region SaveProperty
    /// <summary>
    /// Saves one property, while SaveProperties below takes a list; both pass the caller-supplied
    /// currentUser string on without checking it.
    /// </summary>
    [OperationContract]
    public void SaveProperty(Property property, string currentUser)
    {
        BizProperty.SaveProperty(property, currentUser);
    }
    #endregion

    #region SaveProperties
    [OperationContract]
    public void SaveProperties(List<Property> savingList, string currentUser)
    {
        BizProperty.SaveProperties(savingList, currentUser);
    }
    #endregion

    #region ListPropertyCompetitor
    /// <summary>
    /// Either filter may be null, and both are forwarded even when both are null.
    /// </summary>
    [OperationContract]
    public List<PropertyCompetitor> ListPropertyCompetitor(int? propertyId, int? siteId)
    {
        return BizProperty.ListPropertyCompetitor(propertyId, siteId);
    }
    #endregion

    #region SavePropertyCompetitors
    [OperationContract]
    public void SavePropertyCompetitors(List<PropertyCompetitor> competitorList, string currentUser)
    {
        BizProperty.SavePropertyCompetitors(competitorList, currentUser);
    }
    #endregion

    #region ListPropertySourceDomain
    /// <summary>
    /// Same call and arguments as CollectorService.ListPropertySourceDomain, so both services
    /// return the same result.
    /// </summary>
    [OperationContract]
    public List<PropertySourceDomain> ListPropertySourceDomain(int? propertyId, string sourceName, string sourceDomainName, string currencyCode, bool loadParams)
    {
        return BizProperty.ListPropertySourceDomain(propertyId, sourceName, sourceDomainName, currencyCode, loadParams);
    }
    #endregion

    #region SavePropertySourceDomain
    /// <summary>
    /// Same call as CollectorService.SavePropertySourceDomain, so saving through either service has
    /// the same effect.
    /// </summary>
    [OperationContract]
    public void SavePropertySourceDomain(List<PropertySourceDomain> savingList, string currentUser)
    {
        BizProperty.SavePropertySourceDomain(savingList, currentUser);
    }
    #endregion

    #endregion
}
