using System.Data;
using IxtaVik;
using JalraRex;

namespace UnitTests.JalraRex;

/// <summary>The bank synchronization: how the bank master's rows are matched with a client's banks.</summary>
public class BankSynchronizerTests
{
    /// <summary>
    /// Column names come from TzAttributProvider, so the tables carry the names the synchronizer
    /// reads.
    /// </summary>
    private static readonly string Number = TzAttributProvider.GetName(TzBankFilter.F_BA_CLEARING_NO);
    private static readonly string Swift = TzAttributProvider.GetName(TzBankFilter.SWIFT);
    private static readonly string Id = TzAttributProvider.GetName(TzBankFilter.F_BA_ID);
    private static readonly string Client = TzAttributProvider.GetName(TzBankFilter.F_BA_CLIENTID);

    /// <summary>
    /// Every master row carries ID 999. A result ID of 2 therefore shows that the client's own ID
    /// was kept.
    /// </summary>
    private static DataTable Master(params (string number, string swift)[] banks)
    {
        var table = new DataTable(TzBankSynchronizer.BankTableName);
        table.Columns.Add(Number, typeof(string));
        table.Columns.Add(Swift, typeof(string));
        table.Columns.Add(Id, typeof(int));
        foreach (var (number, swift) in banks)
            table.Rows.Add(number, swift, 999);
        return table;
    }

    /// <summary>
    /// Every client bank belongs to client 7.
    /// </summary>
    private static DataTable ClientBanks(params (int id, string number, string swift)[] banks)
    {
        var table = new DataTable("Bank");
        table.Columns.Add(Id, typeof(int));
        table.Columns.Add(Client, typeof(int));
        table.Columns.Add(Number, typeof(string));
        table.Columns.Add(Swift, typeof(string));
        foreach (var (id, number, swift) in banks)
            table.Rows.Add(id, 7, number, swift);
        return table;
    }

    [Fact]
    public void NewBankIsAddedChangedBankUpdatedAndUnchangedBankLeftAlone()
    {
        // 9000 is identical, 230 has a different SWIFT, and 700 is missing.
        DataTable existing = ClientBanks((1, "9000", "POFICHBEXXX"), (2, "230", "OLDSWIFT"));
        var synchronizer = new TzBankSynchronizer(null, Master(("9000", "POFICHBEXXX"), ("230", "UBSWCHZH80A"), ("700", "ZKBKCHZZ80A")));

        var (added, updated) = synchronizer.Match(existing);

        Assert.Equal("700", Assert.Single(added)[Number]);
        DataRow changed = Assert.Single(updated);
        // The client's row takes the master's data but keeps its own ID and client.
        Assert.Equal(2, changed[Id]);
        Assert.Equal(7, changed[Client]);
        Assert.Equal("UBSWCHZH80A", changed[Swift]);
        // An unchanged client row is not touched.
        Assert.Equal("POFICHBEXXX", existing.Rows[0][Swift]);
    }

    [Fact]
    public void NumbersMatchTrimmedAndEachNewNumberIsAddedOnce()
    {
        // Numbers and SWIFT codes match after trimming, so nothing is updated. The row without a
        // number is skipped, and of the two 700 rows only the first is added.
        DataTable existing = ClientBanks((1, " 9000 ", "POFICHBEXXX"));
        var synchronizer = new TzBankSynchronizer(null, Master(("9000", "POFICHBEXXX "), ("", "NONUMBER"), ("700", "A"), ("700", "B")));

        var (added, updated) = synchronizer.Match(existing);

        Assert.Empty(updated);
        Assert.Equal("A", Assert.Single(added)[Swift]);
    }

    [Fact]
    public void RequestWithoutClearingNumbersIsRefused()
    {
        var request = new DataSet();
        // The table name is checked first, then the clearing number column. The request's own
        // table is returned.
        Assert.Equal(TzCommandError.InvalidDataSetTableName, TzBankSynchronizer.GetBankTable(request, out _));
        request.Tables.Add(TzBankSynchronizer.BankTableName).Columns.Add(Swift);
        Assert.Equal(TzCommandError.InvalidDataSetFieldName, TzBankSynchronizer.GetBankTable(request, out _));
        request.Tables[0].Columns.Add(Number);
        Assert.Equal(TzCommandError.NoError, TzBankSynchronizer.GetBankTable(request, out DataTable table));
        Assert.Same(request.Tables[0], table);
    }
}
