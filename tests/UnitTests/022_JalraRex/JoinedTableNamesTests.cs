using IxtaVik;
using JalraRex.Action.Reports.VAT;
using JalraRex.Action.Reports.VAT.VatCalulators.Model;
using Moq;
using RenvaVex;

namespace UnitTests.JalraRex;

/// <summary>The other names that the legacy server's code gives a table: each reads the declared table's settings, so its statements and input names are those of that table.</summary>
public class JoinedTableNamesTests
{
    [Fact]
    public void A_handler_on_another_name_of_a_table_selects_from_the_declared_table_and_its_columns()
    {
        var session = new Mock<IDBInfo>();
        session.SetupGet(s => s.Login).Returns(string.Empty);
        var dbm = new TzDBManager(session.Object);

        // The VAT statement's converter loads the rates through its names dbCurrencies and dbCurrencyRate.
        new CurrencyConverter(dbm, 7, 1).Convert(new Amount(10m, 0.81m, new Rate(8.1m, 100m)), new Currency(2, "EUR", 1m), DateTime.Today);

        Assert.Equal(TzTable.CurrencyRate, dbm.Table);
        Assert.Matches(@"^SELECT \[CurrencyRate\]\.\[\w+\](, \[CurrencyRate\]\.\[\w+\])* FROM \[CurrencyRate\] ", dbm.CommandText);

        // The rate synchronisation reads the action's rates table under the currency table's name
        // and the client by the GUID column that the action sends.
        Assert.Equal(CurrencyTableRetreiver.CurrencyTableName, TzTableProvider.Instance.GetTableName(TzTable.vwdwGet_Currency));
        Assert.Equal("GUID", TzAttributProvider.GetName(TzClientFilter.DW_Database));
    }
}
