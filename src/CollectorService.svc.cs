/*
 * Exposes competitor rate collection over WCF, where each operation forwards its arguments
 * unchanged to the rate, property or source business methods and returns their result. The service
 * keeps no state of its own and checks no arguments itself.
 */
using System;
using System.Collections.Generic;
using System.Web.Security;
using QuavoVio.Synergi.Common.Competitor;
using BizRate = QuavoVio.Synergi.Business.Competitor.RateMethods;
using BizProperty = QuavoVio.Synergi.Business.Competitor.PropertyMethods;
using BizSource = QuavoVio.Synergi.Business.Competitor.SourceMethods;

using System.ServiceModel;
using System.ServiceModel.Activation;


/// <summary>
/// Allowed lets the service run whether or not the host turns on ASP.NET compatibility mode.
/// </summary>
[AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
[ServiceContract]
public class CollectorService
{
    #region SaveRoomRates

    [OperationContract]
    public void SaveRoomRates(List<RoomRate> savingList)
    {
        BizRate.SaveRoomRates(savingList);
    }
    #endregion

    #region CopyRoomRateToHistory
    /// <summary>
    /// Takes one property source domain and a date window; here dateEnd is required, unlike in the
    /// list operations below.
    /// </summary>
    [OperationContract]
    public void CopyRoomRateToHistory(int propertySourceDomainId, DateTime dateStart, DateTime dateEnd)
    {
        BizRate.CopyRoomRateToHistory(propertySourceDomainId, dateStart, dateEnd);
    }

    #endregion

    #region ListCompetitorRate
    /// <summary>
    /// dateEnd and fromDate may be null and pass through as null; selectedCompetitorIds travels as
    /// a single string and is not split or parsed here.
    /// </summary>
    [OperationContract]
    public List<CompetitorRate> ListCompetitorRate(int siteId, int sourceId, string currencyCode, string selectedCompetitorIds, DateTime dateStart, DateTime? dateEnd, DateTime? fromDate)
    {
        return BizRate.ListCompetitorRate(siteId, sourceId, currencyCode, selectedCompetitorIds, dateStart, dateEnd, fromDate);
    }
    #endregion

    #region ListChangedCompetitorRate
    [OperationContract]
    public List<CompetitorRate> ListChangedCompetitorRate(int propertySourceDomainId, DateTime dateStart, DateTime? dateEnd)
    {
        return BizRate.ListChangedCompetitorRate(propertySourceDomainId, dateStart, dateEnd);
    }
    #endregion

    #region SavePropertySourceDomain
    /// <summary>
    /// currentUser comes from the caller as a plain string, not from the request's identity, so
    /// whatever the client sends is passed on.
    /// </summary>
    [OperationContract]
    public void SavePropertySourceDomain(List<PropertySourceDomain> savingList, string currentUser)
    {
        BizProperty.SavePropertySourceDomain(savingList, currentUser);
    }
    #endregion

    #region ListPropertySourceDomain
    /// <summary>
    /// Calls the same business method with the same arguments as
    /// SettingService.ListPropertySourceDomain, so both endpoints return the same result.
    /// </summary>
    [OperationContract]
    public List<PropertySourceDomain> ListPropertySourceDomain(int? propertyId, string sourceName, string sourceDomainName, string currencyCode, bool loadParams)
    {
        return BizProperty.ListPropertySourceDomain(propertyId, sourceName, sourceDomainName, currencyCode, loadParams);
    }
    #endregion

    #region ListAvailableSource
    [OperationContract]
    public List<Source> ListAvailableSource()
    {
        return BizSource.ListAvailableSource();
    }
    #endregion
}
