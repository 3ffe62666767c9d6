/*
 * Runs the service classes against a real SQLite file that is rebuilt once from schema and seed
 * scripts. All the tests share that database, so rows saved by one test are visible to the others.
 */
using System;
using System.IO;
using System.Linq;
using QuavoVio.Synergi.Business.Competitor;
using QuavoVio.Synergi.Common.Competitor;
using Xunit;

public class ServiceTests
{
    static ServiceTests()
    {
        // Deleting the file first makes each run start from the schema and seed alone. The two
        // scripts are concatenated into a single Execute call.
        File.Delete("competitor.db");
        Db.Execute(File.ReadAllText("schema.sql") + File.ReadAllText("seed.sql"), null);
    }

    readonly SettingService setting = new();
    readonly CollectorService collector = new();

    [Fact]
    public void SavedSourcesListByNameAndActivity()
    {
        setting.SaveSource(new() { new() { SourceName = "On", IsActive = true }, new() { SourceName = "Off" } });
        Assert.Single(setting.ListSource("Off", true));
        // Off was saved with IsActive left at false, so only the active On joins the seeded S1.
        Assert.Equal(new[] { "S1", "On" }, collector.ListAvailableSource().Select(s => s.SourceName));
    }

    [Fact]
    public void DomainsAndCurrenciesOfSourceAndSite()
    {
        Assert.Equal(2, setting.ListSourceDomain(1).Count);
        Assert.Equal("USD", setting.ListDomainCurrency(1, true).Single().CurrencyCode);
        Assert.Equal(1, setting.ListSourceOfSite(1, false).Single().SourceId);
        Assert.Equal("USD", setting.ListDomainCurrencyOfSite(1, 1).Single().CurrencyCode);
    }

    [Fact]
    public void SavedPropertiesAndCompetitorsList()
    {
        setting.SaveProperty(new() { PropertyName = "Mine", SiteId = 9 }, "u");
        Assert.Equal("Mine", setting.ListProperty(null, true, false).Last().PropertyName);
        setting.SavePropertyCompetitors(new() { new() { PropertyId = 1, CompetitorId = 3 } }, "u");
        // The second save replaces the first pair for property 1, leaving only competitor 2.
        setting.SavePropertyCompetitors(new() { new() { PropertyId = 1, CompetitorId = 2 } }, "u");
        Assert.Equal(2, setting.ListProperty(1, false, true).Single().Competitors.Single().CompetitorId);
    }

    [Fact]
    public void SavedPropertySourceDomainsListByFilters()
    {
        collector.SavePropertySourceDomain(new() { new() { PropertyId = 3, SourceDomainId = 2, CurrencyCode = "EUR", Params = "id=7" } }, "u");
        Assert.Equal("id=7", setting.ListPropertySourceDomain(3, "S1", "s1.fr", "EUR", true).Single().Params);
        // An empty sourceName and null filters mean no filter, and loadParams false blanks Params.
        Assert.Null(collector.ListPropertySourceDomain(3, "", null, null, false).Single().Params);
        Assert.Empty(setting.ListPropertySourceDomain(3, null, "s1.com", null, true));
    }

    [Fact]
    public void CompetitorRatesAndChanges()
    {
        DateTime day = new(2027, 1, 1);
        RoomRate Rate(int domain, int stay, decimal rate) => new() { PropertySourceDomainId = domain, StayDate = day.AddDays(stay), Rate = rate, CollectedDate = day };
        collector.SaveRoomRates(new() { Rate(1, 0, 100), Rate(1, 1, 110.5m), Rate(1, 5, 1), Rate(2, 0, 90) });
        // Rate(1, 5, 1) lies outside the two-day window, which leaves the other three rows.
        Assert.Equal(3, collector.ListCompetitorRate(1, 1, "USD", null, day, day.AddDays(1), null).Count);
        Assert.Equal(90, collector.ListCompetitorRate(1, 1, "USD", "2", day, null, null).Single().Rate);
        Assert.Empty(collector.ListCompetitorRate(1, 1, "EUR", null, day, null, null));
        collector.CopyRoomRateToHistory(1, day, day.AddDays(1));
        collector.SaveRoomRates(new() { Rate(1, 0, 100), Rate(1, 1, 120) });
        // After the copy to history, only stay day 1 changed, from 110.5 to 120. Day 0 was saved
        // again at 100 and is left out.
        Assert.Equal(110.5m, collector.ListChangedCompetitorRate(1, day, day.AddDays(1)).Single().PreviousRate);
    }
}
