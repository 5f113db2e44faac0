using System.Data;
using IxtaVik;
using JalraRex;
using JalraRex.Action.Reports.VAT.VatCalulators;
using JalraRex.Action.Reports.VAT.VatCalulators.Model;
using JalraRex.Action.Transaction;
using OBBENIX_ISO20022;

namespace UnitTests.JalraRex;

/// <summary>The legacy server's VAT rules: the rate of a posting's period, the official statement's groups, payment status reports.</summary>
public class VatStatementTests
{
    private static readonly Vat Normal = new(1, "UN");

    private sealed class Periods(params VatPeriod[] periods) : IVatPeriodFinder
    {
        public IReadOnlyCollection<VatPeriod> GetVatPeriods() => periods;
    }

    private sealed class Postings(params Posting[] postings) : IVatPostingSource
    {
        public IReadOnlyCollection<Posting> GetPostings(IEnumerable<Vat> vats, DateRange range) => postings;
    }

    /// <summary>
    /// Hands back every amount unchanged, so the sums stay in the postings' own figures.
    /// </summary>
    private sealed class KeyCurrency : ICurrencyConverter
    {
        public Amount Convert(Amount amount, Currency currency, DateTime date) => amount;
    }

    private sealed class Saved(params VatOfficialReport[] reports) : IVatOffcialSavedReportSource
    {
        public IReadOnlyCollection<VatOfficialReport> Get() => reports;
    }

    /// <summary>
    /// A period starting on 1 January of the year, with one rate of the "UN" VAT that sits in group
    /// "200".
    /// </summary>
    private static VatPeriod Period(int year, decimal rate)
    {
        var vatRate = new VatRate(Normal, new Rate(rate, 100m), 10, -1, false);
        return new VatPeriod(new DateTime(year, 1, 1), new[] { new VatGroup("200", new[] { vatRate }) }, new[] { vatRate });
    }

    /// <summary>
    /// Gross is net plus VAT, in CHF at an exchange rate of 1.
    /// </summary>
    private static Posting Posting(DateTime date, decimal net, decimal vat, decimal rate) =>
        new(new Account(10, "Sales", "3000"), new Amount(net, vat, new Rate(rate, 100m)), new Amount(net + vat, vat, new Rate(rate, 100m)),
            new Currency(1, "CHF", 1m), new ExchangeRate(1m), false, string.Empty, Normal, date, null, TzPostingType.Invoice, 1);

    [Fact]
    public void Rate_comes_from_the_period_of_the_invoice_date_for_purchase_details_else_of_the_document_date()
    {
        var periods = new VatPeriodsCollection(new Periods(Period(2023, 7.7m), Period(2024, 8.1m)));
        var docDate = new DateTime(2024, 2, 1);
        var invoiceDate = new DateTime(2023, 12, 20);

        // Purchase detail postings take the invoice's date. Its period is 2023, so the rate is 7.7
        // even though the document date falls in 2024.
        Assert.Equal(7.7m, PostingHelper.GetVatRate(periods, TzPostingType.PurchaseDebitorDetail, docDate, invoiceDate, 1, "UN").Rate.Value);
        Assert.Equal(8.1m, PostingHelper.GetVatRate(periods, TzPostingType.Invoice, docDate, invoiceDate, 1, "UN").Rate.Value);
        // A date before the first period finds no rate and gives Rate.Empty instead of failing.
        Assert.Equal(Rate.Empty, PostingHelper.GetVatRate(periods, TzPostingType.Invoice, new DateTime(2022, 5, 1), invoiceDate, 1, "UN").Rate);
    }

    [Fact]
    public void Official_statement_sums_the_groups_deducts_saved_statements_and_reports_rates_off_their_period()
    {
        var periods = new VatPeriodsCollection(new Periods(Period(2023, 7.7m), Period(2024, 8.1m)));
        // The 2024 posting at 7.7 carries a rate that is not its period's 8.1. It is still summed,
        // and the message names its VAT code.
        var postings = new Postings(
            Posting(new DateTime(2023, 6, 1), 100m, 7.7m, 7.7m),
            Posting(new DateTime(2024, 3, 1), 200m, 16.2m, 8.1m),
            Posting(new DateTime(2024, 4, 1), 100m, 7.7m, 7.7m));
        // A statement saved before: its group "200" amounts are deducted from the new totals.
        var saved = new Saved(new VatOfficialReport(new Currency(-1, "CHF", 1m),
            new[] { new VatGroupAmount(new VatGroup("200"), new Amount(50m, 3.85m, new Rate(7.7m, 100m))) }));
        var calculator = new VatOfficialReportCalculator(periods, postings, new KeyCurrency(), saved);
        var range = new DateRange(new DateTime(2023, 1, 1), new DateTime(2024, 12, 31));

        var report = calculator.Calculate(new[] { Normal }, range, new Currency(1, "CHF", 1m), deductPreviousReports: true);
        var group = Assert.Single(report.GroupAmounts);
        // Net 100 + 200 + 100 = 400, less the saved 50, gives 350. VAT 7.7 + 16.2 + 7.7 = 31.6,
        // less 3.85, gives 27.75.
        Assert.Equal(("200", 350m, 27.75m), (group.VatGroup.Code, group.Amount.NetAmount, group.Amount.VatAmount));
        Assert.Contains("UN", report.ErrorMessage);

        var undeducted = calculator.Calculate(new[] { Normal }, range, new Currency(1, "CHF", 1m), deductPreviousReports: false);
        // Without the deduction the net is the full 400.
        Assert.Equal(400m, Assert.Single(undeducted.GroupAmounts).Amount.NetAmount);
    }

    [Fact]
    public void Recap_keys_each_vat_row_by_its_vat_code_and_the_report()
    {
        var postings = new DataTable();
        foreach (string column in new[] { "postingTypeFID", "accountFID", "vatAccountFID", "vatAcquisitionAccountFID", "vatFID" })
            postings.Columns.Add(column, typeof(int));
        postings.Columns.Add("vatCode", typeof(string));
        foreach (string column in new[] { "amount", "vatAmount", "invoiceAmount" })
            postings.Columns.Add(column, typeof(decimal));
        // No account of its own (-1), so the recap needs no account lookup.
        postings.Rows.Add((int)TzPostingType.Invoice, -1, -1, -1, 5, "UN", 100m, 8.1m, 108.1m);

        Assert.Equal(TzCommandError.None, TzReportCalculator.CalculateRecapitualtion(null!, 7, postings, out _, out _, out DataTable vat));
        DataRow row = Assert.Single(vat.Rows.Cast<DataRow>());
        // vatID comes from the posting's vatFID of 5, and relID is the report id of 7 passed in.
        Assert.Equal((5, 7, 8.1m), ((int)row["vatID"], (int)row["relID"], (decimal)row["vatAmount"]));
    }

    [Fact]
    public void Status_report_is_read_and_a_later_one_merged_into_it()
    {
        // The first report has no group status. Its payment is PART: one transaction accepted, one
        // rejected with reason AC04.
        const string first = """
            <Document xmlns="urn:iso:std:iso:20022:tech:xsd:pain.002.001.10"><CstmrPmtStsRpt>
              <OrgnlGrpInfAndSts><OrgnlMsgId>17-20240301</OrgnlMsgId><OrgnlMsgNmId>pain.001.001.09</OrgnlMsgNmId></OrgnlGrpInfAndSts>
              <OrgnlPmtInfAndSts><OrgnlPmtInfId>17-20240301-1</OrgnlPmtInfId><PmtInfSts>PART</PmtInfSts>
                <TxInfAndSts><OrgnlEndToEndId>17-20240301-1-1</OrgnlEndToEndId><TxSts>ACCP</TxSts></TxInfAndSts>
                <TxInfAndSts><OrgnlEndToEndId>17-20240301-1-2</OrgnlEndToEndId><TxSts>RJCT</TxSts><StsRsnInf><Rsn><Cd>AC04</Cd></Rsn></StsRsnInf></TxInfAndSts>
              </OrgnlPmtInfAndSts>
            </CstmrPmtStsRpt></Document>
            """;
        // The later report sets the group and the payment to ACSC, and it names only the first
        // transaction.
        const string later = """
            <Document xmlns="urn:iso:std:iso:20022:tech:xsd:pain.002.001.10"><CstmrPmtStsRpt>
              <OrgnlGrpInfAndSts><OrgnlMsgId>17-20240301</OrgnlMsgId><GrpSts>ACSC</GrpSts></OrgnlGrpInfAndSts>
              <OrgnlPmtInfAndSts><OrgnlPmtInfId>17-20240301-1</OrgnlPmtInfId><PmtInfSts>ACSC</PmtInfSts>
                <TxInfAndSts><OrgnlEndToEndId>17-20240301-1-1</OrgnlEndToEndId><TxSts>ACSC</TxSts></TxInfAndSts>
              </OrgnlPmtInfAndSts>
            </CstmrPmtStsRpt></Document>
            """;

        var report = Assert.IsType<pain_002_001Manager>(XmlDocumentManager.CreateXmlDocumentManager(first));
        Assert.Equal(("17-20240301", null), (report.GroupInformation.OrgnlMsgId, report.GroupInformation.GlobalGrpSts));
        var payment = Assert.Single(report.PaymentsInformation);
        Assert.Equal("AC04", payment.TxInfAndSts.Single(t => t.TxSts == TransactionStatusCode.RJCT).StatusReason);

        // Merge matches payments and transactions by their original ids. A transaction the later
        // report leaves out keeps its RJCT.
        report.Merge((pain_002_001Manager)XmlDocumentManager.CreateXmlDocumentManager(later)!);
        Assert.Equal(TransactionStatusCode.ACSC, report.GroupInformation.GlobalGrpSts);
        Assert.Equal(TransactionStatusCode.ACSC, payment.PmtInfSts);
        Assert.Equal(
            new[] { ("17-20240301-1-1", TransactionStatusCode.ACSC), ("17-20240301-1-2", TransactionStatusCode.RJCT) },
            payment.TxInfAndSts.Select(t => (t.OrgnlEndToEndId, t.TxSts)).OrderBy(t => t.Item1));
    }
}
