using System.Data;
using System.Linq;
using IxtaVik;

namespace UnitTests.IxtaVikTests;

/// <summary>The tables that the legacy server exports into its answers.</summary>
public class TzDataTableExportTests
{
    [Fact]
    public void Fields_of_one_name_are_exported_as_one_column()
    {
        // The server's answer of a login's clients names the client GUID of the user client and of its client.
        DataTable sent = new TzDataTable(TzTable.UserClient).Export(TzFilter.EmptyFilter | TzUserClientFilter.userClientID | TzUserClientFilter.clientGUID | TzUserClientFrnFilter.clientGUID);
        Assert.Equal(new[] { "userClientID", "clientGUID" }, sent.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
    }
}
