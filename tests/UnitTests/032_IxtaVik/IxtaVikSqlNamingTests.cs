using System.Linq;
using IxtaVik;

namespace UnitTests.IxtaVikTests;

/// <summary>The SQL names that the server's database manager builds its statements from.</summary>
public class IxtaVikSqlNamingTests
{
    [Fact]
    public void A_reference_reads_the_joined_table_through_the_local_key_and_nested_references_join_in_order()
    {
        Assert.Equal("IsNull([Transaction].[fiscalYearFID], -1)", TzAttributProvider.GetFullName(TzInvoiceFrnFilter.fiscalYearFID));
        Assert.Equal("IsNull([Transaction].[fiscalYearFID], -1) AS [fiscalYearFID]", TzAttributProvider.GetLongName(TzInvoiceFrnFilter.fiscalYearFID));

        var joins = TzAttributProvider.GetJoinStrings(TzInvoiceFrnFilter.fiscalYearName).Select(j => j.ToString().Trim()).ToArray();
        Assert.Equal(new[]
        {
            "LEFT JOIN [Transaction] [Transaction] ON [Invoice].[invoiceID] = [Transaction].[transactionID]",
            "LEFT JOIN [FiscalYear] [FiscalYear] ON [Transaction].[fiscalYearFID] = [FiscalYear].[fiscalYearID]",
        }, joins);
        Assert.Equal("[FiscalYear].[name]", TzAttributProvider.GetFullName(TzInvoiceFrnFilter.fiscalYearName));
    }

    [Fact]
    public void A_join_with_a_table_alias_reads_the_joined_fields_under_the_alias()
    {
        Assert.Equal("IsNull([Contra].[code], 'Div.')", TzAttributProvider.GetFullName(TzPostingFrnFilter.contraAccount));
        Assert.Equal(" LEFT JOIN [Account] [Contra] ON [Posting].[contraAccountFID] = [Contra].[accountID]",
            TzAttributProvider.GetJoinStrings(TzPostingFrnFilter.contraAccount).Single().ToString());
        Assert.Equal("[Posting].[accountFID]", TzAttributProvider.GetLongName(TzPostingFilter.accountFID));
    }

    [Fact]
    public void A_computed_field_reads_its_query_on_its_table_and_names_its_parameters()
    {
        string name = TzAttributProvider.GetFullName(TzInvoiceFrnFilter.customBalance);
        Assert.DoesNotContain("[%", name);
        Assert.Contains("[Post].invoiceFID = [Invoice].invoiceID", name);
        Assert.Equal(name.Count(c => c == '?'), TzAttributProvider.GetParameters(TzInvoiceFrnFilter.customBalance).Count);
        Assert.Equal(TzFieldParam.discountDate, TzAttributProvider.GetParameters(TzInvoiceFrnFilter.customBalance)[0]);
    }

    [Fact]
    public void Operators_have_their_sql_and_a_field_number_is_a_field_of_the_table()
    {
        Assert.Equal("<>", TzAttributProvider.GetName(TzSQLOperator.NOT_EQUAL));
        Assert.Equal("LIKE", TzAttributProvider.GetName(TzSQLOperator.IS_START_WITH));
        Assert.Equal("IS NOT NULL", TzAttributProvider.GetName(TzSQLOperator.NOT_NULL));

        var criteria = new TzCriteria(typeof(TzPostingFilter), typeof(TzPostingFrnFilter));
        criteria.Add((int)TzPostingFilter.accountFID, TzSQLOperator.EQUAL, 5);
        Assert.Equal(TzPostingFilter.accountFID, criteria[0].Field);
        Assert.Throws<System.ArgumentException>(() => new TzCriteria().Add(3, TzSQLOperator.EQUAL, 5));
    }

    // The WHERE text the server's database manager builds from the criteria, with its parameter names.
    private static string WhereText(TzCriteria c)
    {
        var session = new Moq.Mock<IDBInfo>();
        session.SetupGet(s => s.Login).Returns(string.Empty);
        var dbm = new TzDBManager(session.Object) { Table = TzTable.Payment };
        dbm.SelFlt = dbm.SelFlt.All;
        dbm.Criteria = c;
        dbm.dbSelect(out TzDataTable _);
        return System.Text.RegularExpressions.Regex.Replace(dbm.CommandText[(dbm.CommandText.IndexOf(" WHERE ") + 7)..], @"\s+", " ").Trim();
    }

    private static TzCriteria FilterAfterRole(TzPayablesManualPaymentDataView item, string values)
    {
        var view = new TzDataView(typeof(TzPayablesManualPaymentDataView));
        TzCriteriaFieldAttribute filter = view[item].CriteriaField;
        filter.SingleValue = values;
        filter.Enabled = true;
        var criteria = new TzCriteria(TzPaymentFilter.personRoleFID, TzSQLOperator.EQUAL, 5);
        filter.SetCriteriaField(criteria);
        return criteria;
    }

    [Fact]
    public void A_date_filter_of_several_days_keeps_the_rows_of_any_of_those_days()
    {
        Assert.Equal("[Payment].[personRoleFID] = @P0 AND (([Payment].[docDate] >= @P1 AND [Payment].[docDate] < @P2) OR ([Payment].[docDate] >= @P3 AND [Payment].[docDate] < @P4))",
            WhereText(FilterAfterRole(TzPayablesManualPaymentDataView.TransactionDate, "01.06.2025;03.06.2025")));
    }

    [Fact]
    public void A_filter_of_several_values_keeps_the_conditions_before_it()
    {
        Assert.Equal("[Payment].[personRoleFID] = @P0 AND ([Payment].[PaymentType] = @P1 OR [Payment].[PaymentType] = @P2)",
            WhereText(FilterAfterRole(TzPayablesManualPaymentDataView.BankPayType, "1;2")));
    }
}
