using System.Data;
using IxtaVik;

/// <summary>The formula engine of the financial reports: the ratio/cash-flow formulas over the chart's balances and the formula columns over a report row.</summary>
public class ReportFormulaTests
{
    private static DataTable Balances()
    {
        var table = new DataTable("COATreeView");
        table.Columns.Add("code", typeof(string));
        table.Columns.Add("balance", typeof(decimal));
        table.Columns.Add("average", typeof(decimal));
        table.Columns.Add("2025.1", typeof(decimal));
        table.Rows.Add("1020", 300m, 250m, 10m);
        table.Rows.Add("2000", -120m, -100m, 0m);
        // The same account shown a second time in the chart counts once.
        table.Rows.Add("1020", 300m, 250m, 10m);
        return table;
    }

    /// <summary>
    /// Ratio formulas look up accounts in the chart balances.
    /// </summary>
    private static TzScriptManagerPolish Ratios() => new() { MethodsProvider = new MethodsProvider_FCR(Balances()) };

    private static (object Result, string Error) Run(TzScriptManagerPolish manager, string formula)
    {
        string error = null;
        object result = manager.Execute(formula, ref error);
        return (result, error);
    }

    [Fact]
    public void RatioFormulaAddsTheBalancesOfTheNamedAccounts()
    {
        // The balance of 1020 and 2000 is 300 + (-120) = 180, with the repeated 1020 row counted
        // once. average(1020) is 250, and 180 / 250 * 100 = 72. Quoted and bare codes both name an
        // account.
        var (result, error) = Run(Ratios(), "balance('1020', 2000) / average(1020) * 100");
        Assert.Equal(string.Empty, error);
        Assert.Equal(72m, result);

        string convertError = null;
        // The postfix form gives each function its argument count in parentheses.
        Assert.Equal("'1020' 2000 balance(2) 1020 average(1) / 100 *", Ratios().Convert("balance('1020', 2000) / average(1020) * 100", ref convertError));
        Assert.Equal(string.Empty, convertError);
    }

    [Theory]
    [InlineData("1 + 2 * 3 - 4 / 2", 5)]
    [InlineData("(1 + 2) * 3", 9)]
    [InlineData("10 - 4 - 3", 3)]
    [InlineData("-2 * -(3 + 1)", 8)]
    [InlineData("2.5 * 4", 10)]
    public void OperatorsFollowPrecedenceAndWorkFromLeftToRight(string formula, int expected)
    {
        var (result, error) = Run(new TzScriptManagerPolish(), formula);
        Assert.Equal(string.Empty, error);
        Assert.Equal((decimal)expected, result);
    }

    [Theory]
    [InlineData("balance(1020) / (balance(2000) + 120)", "Division by zero")]
    [InlineData("saldo(1020)", "Unknown name 'saldo'")]
    [InlineData("balance(9999)", "balance: unknown account '9999'")]
    [InlineData("balance", "balance: an account code is expected")]
    [InlineData("(1 + 2", "')' expected at position 7")]
    [InlineData("1 +", "The formula ends where a value is expected")]
    [InlineData("", "The formula is empty")]
    [InlineData("'1020' * 2", "The text '1020' cannot be calculated with")]
    public void AWrongFormulaGivesNoResultAndSaysWhy(string formula, string expectedError)
    {
        var (result, error) = Run(Ratios(), formula);
        Assert.Null(result);
        Assert.Equal(expectedError, error);
    }

    [Fact]
    public void FormulaColumnReckonsWithTheOtherAmountsOfItsRow()
    {
        var table = new DataTable();
        table.Columns.Add("name", typeof(string));
        table.Columns.Add("amount1", typeof(decimal));
        table.Columns.Add("amount2", typeof(decimal));
        table.Columns.Add("amount3", typeof(decimal));
        DataRow row = table.Rows.Add("Sales", 150m, 100m, DBNull.Value);
        var manager = new TzScriptManagerPolish_CoaAmount();

        string error = null;
        // Column names match regardless of case, and a DBNull amount counts as 0: (150 - 100) /
        // 100 * 100 + 0 = 50.
        Assert.Equal(50m, manager.GetAmount(row, "(Amount1 - amount2) / amount2 * 100 + amount3", ref error));
        Assert.Equal(string.Empty, error);

        // A text column is no name of the formula; a wrong formula gives 0 and its error.
        Assert.Equal(0m, manager.GetAmount(row, "name * 2", ref error));
        Assert.Equal("Unknown name 'name'", error);
    }
}
