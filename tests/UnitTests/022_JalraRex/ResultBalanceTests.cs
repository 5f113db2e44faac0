using IxtaVik;
using JalraRex;
using JalraRex.SqlQueries;
using Moq;

namespace UnitTests.JalraRex;

/// <summary>The result carry-forward that the balance changes of a fiscal year write into the later years.</summary>
public class ResultBalanceTests
{
    [Fact]
    public void A_change_adds_its_debit_to_the_carried_forward_debit_and_its_credit_to_the_carried_forward_credit()
    {
        var session = new Mock<IDBInfo>();
        session.SetupGet(s => s.Login).Returns(string.Empty);
        var dbm = new TzDBManager(session.Object);

        // With no database the statement is built and its execution then fails.
        var change = new TzResultItem { FiscalYearFID = 7, AmountDebit = 100m, AmountCredit = 40m };
        Assert.IsType<InvalidOperationException>(Record.Exception(() => ResultBalance.dbUpdateResultBalance(dbm, change)));

        Assert.StartsWith("UPDATE Balance SET resultCFDebitAmount = resultCFDebitAmount +@amountDebit, resultCFCreditAmount = resultCFCreditAmount + @amountCredit", dbm.CommandText);
        Assert.Equal(100m, dbm.CommandParameters["@amountDebit"].Value);
        Assert.Equal(40m, dbm.CommandParameters["@amountCredit"].Value);
    }
}
