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

        cache.Reset(Client(alpha, "Alpha AG", "DB2"));

        Assert.Equal("DB2", Assert.Single(cache.Clients)[TzClientFrnFilter.Database].StringTrimValue);
        Assert.True(cache.Add(Client(Guid.NewGuid(), "Beta GmbH", "DB1")));
    }
}
