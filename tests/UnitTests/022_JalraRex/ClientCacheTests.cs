using IxtaVik;
using JalraRex;

namespace UnitTests.JalraRex;

/// <summary>The server's cache of the clients of all databases and of their fiscal years and VAT periods.</summary>
public class ClientCacheTests
{
    private static TzDataRow Client(Guid guid, string name, string database)
    {
        var row = new TzDataRow(TzTable.Client);
        row[TzClientFilter.ClientGUID].Value = guid;
        row[TzClientFilter.Client].Value = name;
        row[TzClientFrnFilter.Database].Value = database;
        return row;
    }

    [Fact]
    public void A_client_moved_to_another_database_is_listed_once_and_other_clients_can_still_be_added()
    {
        var cache = new ClientCache();
        Guid alpha = Guid.NewGuid();
        Assert.True(cache.Add(Client(alpha, "Alpha AG", "DB1")));

        // The same GUID in another database replaces the entry instead of adding a second one.
        cache.Reset(Client(alpha, "Alpha AG", "DB2"));

        Assert.Equal("DB2", Assert.Single(cache.Clients)[TzClientFrnFilter.Database].StringTrimValue);
        // The cache still accepts new clients after a reset.
        Assert.True(cache.Add(Client(Guid.NewGuid(), "Beta GmbH", "DB1")));
    }

    [Fact]
    public void Each_VAT_period_keeps_its_start_and_ends_the_day_before_the_next_one_starts()
    {
        var cache = new ClientCache();
        Guid alpha = Guid.NewGuid();
        cache.Add(Client(alpha, "Alpha AG", "DB1"));
        // Starts on 1 January, 1 April and 1 July, so the ends are 31 March and 30 June.
        var periods = new TzDataTable(TzTable.VATPeriod);
        foreach (var (id, start) in new[] { (1, new DateTime(2024, 1, 1)), (2, new DateTime(2024, 4, 1)), (3, new DateTime(2024, 7, 1)) })
        {
            var row = periods.NewRow();
            row.ID = id;
            row[TzVATPeriodFilter.dateFrom].Value = start;
            row[TzVATPeriodFrnFilter.ClientGUID].Value = alpha;
            periods.Rows.Add(row);
        }

        // As the server loads a database's periods, ordered by year and period.
        cache.AddVATPeriods("DB1", periods);

        var cached = cache.VATPeriods;
        Assert.Equal(new[] { new DateTime(2024, 1, 1), new DateTime(2024, 4, 1), new DateTime(2024, 7, 1) },
            cached.Select(p => p[TzVATPeriodFilter.dateFrom].DateValue));
        // The last period has no successor, so only the first two end dates are checked.
        Assert.Equal(new[] { new DateTime(2024, 3, 31), new DateTime(2024, 6, 30) },
            cached.Take(2).Select(p => p[TzVATPeriodFrnFilter.dateUntil].DateValue));
    }
}
