/*
 * Wraps reads and writes of the competitor SQLite store in static methods, grouped by entity over
 * a shared base that opens a fresh connection for each call. Reads pass nullable or empty
 * arguments straight into SQL, where ifnull and nullif turn a missing filter into a comparison of
 * the column with itself. Dapper maps result columns onto the Common objects by name. Writes hand
 * Dapper a list, so each statement runs once per element, and most use insert or replace with
 * positional values that must follow the table's column order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dapper;
using Mono.Data.Sqlite;
using QuavoVio.Synergi.Common.Competitor;

namespace QuavoVio.Synergi.Business.Competitor;

public class Db
{
    /// <summary>
    /// Each call opens its own connection to competitor.db, resolved against the working directory,
    /// and the caller disposes it before returning.
    /// </summary>
    static SqliteConnection Connect() => new("Data Source=competitor.db");

    /// <summary>
    /// ToList materializes the rows before the using declaration disposes the connection.
    /// </summary>
    public static List<T> Query<T>(string sql, object args) { using var connection = Connect(); return connection.Query<T>(sql, args).ToList(); }

    /// <summary>
    /// When args is a list, Dapper runs the statement once per element, binding that element's
    /// properties.
    /// </summary>
    public static void Execute(string sql, object args) { using var connection = Connect(); connection.Execute(sql, args); }
}

public class SourceMethods : Db
{
    /// <summary>
    /// A null or empty name turns the test into SourceName = SourceName, which matches every named
    /// row. Inactive rows appear only when loadInActive is true.
    /// </summary>
    public static List<Source> ListSource(string sourceName, bool loadInActive) => Query<Source>(
        "select * from Source where SourceName = ifnull(nullif(@sourceName, ''), SourceName) and (IsActive or @loadInActive)", new { sourceName, loadInActive });

    public static List<Source> ListAvailableSource() => ListSource(null, false);

    public static List<Source> ListSourceOfSite(int siteId, bool loadInActive) => Query<Source>(
        "select * from Source where SourceId in (select SourceId from SiteDomain where SiteId = @siteId) and (IsActive or @loadInActive)", new { siteId, loadInActive });

    public static List<SourceDomain> ListSourceDomain(int? sourceId) => Query<SourceDomain>(
        "select * from SourceDomain where SourceId = ifnull(@sourceId, SourceId)", new { sourceId });

    /// <summary>
    /// With onlyLoadAvailable false the IsAvailable test is switched off, so unavailable currencies
    /// come back too.
    /// </summary>
    public static List<DomainCurrency> ListDomainCurrency(int? sourceDomainId, bool onlyLoadAvailable) => Query<DomainCurrency>(
        "select * from DomainCurrency where SourceDomainId = ifnull(@sourceDomainId, SourceDomainId) and (IsAvailable or not @onlyLoadAvailable)", new { sourceDomainId, onlyLoadAvailable });

    /// <summary>
    /// distinct collapses the repeats that arise when several SiteDomain rows share one domain and
    /// currency pair.
    /// </summary>
    public static List<DomainCurrency> ListDomainCurrencyOfSite(int siteId, int sourceId) => Query<DomainCurrency>(
        "select distinct d.* from DomainCurrency d join SiteDomain using (SourceDomainId, CurrencyCode) where SiteId = @siteId and SourceId = @sourceId", new { siteId, sourceId });

    /// <summary>
    /// nullif sends the default id 0 of an unsaved object as NULL rather than as key 0. A row that
    /// clashes on a unique key is replaced.
    /// </summary>
    public static void SaveSource(List<Source> sourceList) => Execute("insert or replace into Source values (nullif(@SourceId, 0), @SourceName, @IsActive)", sourceList);
}

public class PropertyMethods : Db
{
    public static List<Property> ListProperty(int? propertyId, bool loadMappedOnly, bool loadCompetitors)
    {
        var properties = Query<Property>("select * from Property where PropertyId = ifnull(@propertyId, PropertyId) and (SiteId is not null or not @loadMappedOnly)", new { propertyId, loadMappedOnly });
        // Only when asked, competitors are loaded with one extra query per property.
        if (loadCompetitors) properties.ForEach(p => p.Competitors = ListPropertyCompetitor(p.PropertyId, null));
        return properties;
    }

    public static void SaveProperty(Property property, string currentUser) => SaveProperties(new() { property }, currentUser);

    public static void SaveProperties(List<Property> savingList, string currentUser) => Execute("insert or replace into Property values (nullif(@PropertyId, 0), @PropertyName, @SiteId)", savingList);

    /// <summary>
    /// SiteId is compared with is, so a null siteId also keeps competitors of properties whose
    /// SiteId is null.
    /// </summary>
    public static List<PropertyCompetitor> ListPropertyCompetitor(int? propertyId, int? siteId) => Query<PropertyCompetitor>(
        "select c.* from PropertyCompetitor c join Property using (PropertyId) where PropertyId = ifnull(@propertyId, PropertyId) and SiteId is ifnull(@siteId, SiteId)", new { propertyId, siteId });

    /// <summary>
    /// All deletes run before any insert, so each listed property's competitor set becomes exactly
    /// the listed pairs. Interleaving the two would let a later item's delete erase an earlier
    /// insert for the same property.
    /// </summary>
    public static void SavePropertyCompetitors(List<PropertyCompetitor> competitorList, string currentUser)
    {
        Execute("delete from PropertyCompetitor where PropertyId = @PropertyId", competitorList);
        Execute("insert into PropertyCompetitor values (@PropertyId, @CompetitorId)", competitorList);
    }

    /// <summary>
    /// Params is read only when loadParams is true and is null otherwise. Each text filter treats
    /// null and empty alike as no filter.
    /// </summary>
    public static List<PropertySourceDomain> ListPropertySourceDomain(int? propertyId, string sourceName, string sourceDomainName, string currencyCode, bool loadParams) => Query<PropertySourceDomain>(
        "select PropertySourceDomainId, PropertyId, SourceDomainId, CurrencyCode, iif(@loadParams, Params, null) Params from SiteDomain where PropertyId = ifnull(@propertyId, PropertyId)"
        + " and SourceName = ifnull(nullif(@sourceName, ''), SourceName) and SourceDomainName = ifnull(nullif(@sourceDomainName, ''), SourceDomainName) and CurrencyCode = ifnull(nullif(@currencyCode, ''), CurrencyCode)",
        new { propertyId, sourceName, sourceDomainName, currencyCode, loadParams });

    public static void SavePropertySourceDomain(List<PropertySourceDomain> savingList, string currentUser) => Execute(
        "insert or replace into PropertySourceDomain values (nullif(@PropertySourceDomainId, 0), @PropertyId, @SourceDomainId, @CurrencyCode, @Params)", savingList);
}

public class RateMethods : Db
{
    /// <summary>
    /// Shared prefix of both rate queries, ending in and so that callers can append conditions. A
    /// null dateEnd leaves the stay range open, and both bounds are inclusive.
    /// </summary>
    const string SelectRates = "select * from CompetitorRate where StayDate between @dateStart and ifnull(@dateEnd, StayDate) and ";

    public static void SaveRoomRates(List<RoomRate> savingList) => Execute("insert or replace into RoomRate values (@PropertySourceDomainId, @StayDate, @Rate, @CollectedDate)", savingList);

    /// <summary>
    /// insert or ignore skips rows that clash with an existing history key instead of overwriting
    /// them.
    /// </summary>
    public static void CopyRoomRateToHistory(int propertySourceDomainId, DateTime dateStart, DateTime dateEnd) => Execute(
        "insert or ignore into RoomRateHistory select * from RoomRate where PropertySourceDomainId = @propertySourceDomainId and StayDate between @dateStart and @dateEnd", new { propertySourceDomainId, dateStart, dateEnd });

    /// <summary>
    /// selectedCompetitorIds is a comma list matched with commas on both sides: with "2,5", ",2,5,"
    /// like '%,2,%' keeps property 2 but not 25. Null or empty puts the row's own PropertyId in its
    /// place, which always matches. A null fromDate drops the collection-date filter.
    /// </summary>
    public static List<CompetitorRate> ListCompetitorRate(int siteId, int sourceId, string currencyCode, string selectedCompetitorIds, DateTime dateStart, DateTime? dateEnd, DateTime? fromDate) => Query<CompetitorRate>(
        SelectRates + "SiteId = @siteId and SourceId = @sourceId and CurrencyCode = @currencyCode and CollectedDate >= ifnull(@fromDate, CollectedDate)"
        + " and ',' || ifnull(nullif(@selectedCompetitorIds, ''), PropertyId) || ',' like '%,' || PropertyId || ',%'",
        new { siteId, sourceId, currencyCode, selectedCompetitorIds, dateStart, dateEnd, fromDate });

    /// <summary>
    /// is not compares null-safely, so a null PreviousRate counts as a change and equal rates are
    /// left out.
    /// </summary>
    public static List<CompetitorRate> ListChangedCompetitorRate(int propertySourceDomainId, DateTime dateStart, DateTime? dateEnd) => Query<CompetitorRate>(
        SelectRates + "PropertySourceDomainId = @propertySourceDomainId and Rate is not PreviousRate", new { propertySourceDomainId, dateStart, dateEnd });
}
