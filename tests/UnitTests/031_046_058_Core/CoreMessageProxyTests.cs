using System.Text;
using FluentValidation;
using Microsoft.Data.SqlClient;
using Obbenix.Core.Common.DTO.Accounting.Syncronization;
using Obbenix.Core.Common.Reconciliation.CompareResults;
using Obbenix.Core.Domain.Invoices;
using Obbenix.Core.Domain.Shared.ValueObjects;
using Camt = Obbenix.Core.Messages.CamtReports;
using Dto = Obbenix.Core.Common.DTO.StandingOrders;
using Reports = Obbenix.Core.Messages.Reports;
using Sync = Obbenix.Core.Messages.Accounting.Synchronization;
using Orders = Obbenix.Core.Messages.StandingOrders;

namespace UnitTests.Core;

/// <summary>The core server's MediatR handlers, each reached through the message proxy.</summary>
public class CoreMessageProxyTests
{
    internal const string Statement = """
        <?xml version="1.0" encoding="UTF-8"?>
        <Document xmlns="urn:iso:std:iso:20022:tech:xsd:camt.053.001.04">
          <BkToCstmrStmt>
            <Stmt>
              <Id>STMT-1</Id>
              <FrToDt><FrDtTm>2024-03-01T00:00:00</FrDtTm><ToDtTm>2024-03-31T23:59:59</ToDtTm></FrToDt>
              <Acct><Id><IBAN>CH9300762011623852957</IBAN></Id><Ccy>CHF</Ccy></Acct>
              <Bal><Tp><CdOrPrtry><Cd>OPBD</Cd></CdOrPrtry></Tp><Amt Ccy="CHF">1000.00</Amt><CdtDbtInd>CRDT</CdtDbtInd></Bal>
              <Ntry>
                <Amt Ccy="CHF">300.00</Amt><CdtDbtInd>CRDT</CdtDbtInd><BookgDt><Dt>2024-03-05</Dt></BookgDt>
                <AcctSvcrRef>E1</AcctSvcrRef>
                <NtryDtls>
                  <TxDtls><Amt Ccy="CHF">100.00</Amt><CdtDbtInd>CRDT</CdtDbtInd><RltdPties><Dbtr><Nm>Muster AG</Nm></Dbtr></RltdPties>
                    <RmtInf><Strd><CdtrRefInf><Ref>210000000003139471430009017</Ref></CdtrRefInf></Strd></RmtInf></TxDtls>
                  <TxDtls><Amt Ccy="CHF">200.00</Amt><CdtDbtInd>CRDT</CdtDbtInd><RmtInf><Ustrd>Invoice 17</Ustrd></RmtInf></TxDtls>
                </NtryDtls>
              </Ntry>
              <Ntry>
                <Amt Ccy="CHF">50.00</Amt><CdtDbtInd>DBIT</CdtDbtInd><BookgDt><Dt>2024-03-07</Dt></BookgDt>
                <AcctSvcrRef>E2</AcctSvcrRef><AddtlNtryInf>Card fee</AddtlNtryInf>
              </Ntry>
            </Stmt>
          </BkToCstmrStmt>
        </Document>
        """;

    [Fact]
    public async Task CamtParseQuery_ReadsTheStatementAndFindsNothingBooked()
    {
        var result = await new CoreHost().Send<StatementCompareResult[]>(new Camt.ParseQuery { Statement = Statement });

        var statement = Assert.Single(result);
        Assert.Equal("CH9300762011623852957", statement.Source.IBAN);
        Assert.Equal(1000M, statement.Source.BalanceFrom);
        Assert.Equal(2, statement.TransactionCompareResults.Count);
        var received = statement.TransactionCompareResults[0];
        Assert.True(received.Source!.IsDebtorPayment);
        Assert.Equal(new[] { 100M, 200M }, received.PostingCompareResults.Select(p => p.Source!.Amount));
        Assert.Equal("Muster AG", received.PostingCompareResults[0].Source!.PartyName);
        Assert.Equal("Invoice 17", received.PostingCompareResults[1].Source!.Text);
        var fee = statement.TransactionCompareResults[1].PostingCompareResults.Single().Source!;
        Assert.False(fee.IsDebit);
        Assert.Equal("Card fee", fee.Text);
        Assert.All(statement.TransactionCompareResults.SelectMany(t => t.PostingCompareResults), p => Assert.Null(p.Target));
    }

    [Fact]
    public async Task CreateCommand_WithoutContent_FailsValidationBeforeTheHandler()
    {
        var error = await Assert.ThrowsAsync<ValidationException>(() => new CoreHost().Send<int[]>(new Camt.CreateCommand { Content = [] }));
        Assert.Contains(error.Errors, e => e.PropertyName == nameof(Camt.CreateCommand.Content));
    }

    [Fact]
    public async Task MessageType_NamingNoRequest_IsRefusedBeforeItsBodyIsRead()
    {
        var error = await Assert.ThrowsAsync<ArgumentException>(() => new CoreHost().Send<object>(new StringBuilder("x")));
        Assert.Equal("messageType", error.ParamName);
    }

    [Fact]
    public async Task FileParseQuery_ReadsPostingsWithTheGivenTemplate()
    {
        var template = new Template { Columns = { ["Date"] = "Datum", ["Text"] = "Text", ["Amount"] = "Betrag" } };
        var file = Encoding.UTF8.GetBytes("Datum;Text;Betrag\n01.03.2024;Miete;-1200.00\n02.03.2024;Zahlung Kunde;350,50\n");

        var result = await new CoreHost().Send<ParsingResult>(new Sync.ParseQuery { AccountCode = "1020", Template = template, FileName = "bank.csv", FileData = file });

        Assert.Equal(2, result.Postings.Count);
        Assert.Equal((new DateTime(2024, 3, 1), false, 1200M, "Miete"), (result.Postings[0].Date, result.Postings[0].IsDebit, result.Postings[0].Amount, result.Postings[0].Text));
        Assert.Equal((true, 350.50M), (result.Postings[1].IsDebit, result.Postings[1].Amount));
        Assert.Contains("Zahlung Kunde", result.Dataset);
        Assert.Equal("Betrag", result.Template.Columns["Amount"]);
    }

    [Fact]
    public async Task SyncPreviewQuery_WithoutPostings_AnswersEmpty()
    {
        var result = await new CoreHost().Send<IList<SynchronizationPosting>>(new Sync.SyncPreviewQuery { MoneyAccountCode = "1020" });
        Assert.Empty(result);
    }

    public static TheoryData<object> DatabaseRequests()
    {
        var posting = new ParsedPosting { Date = new DateTime(2024, 3, 1), Amount = 10M, Text = "x", AccountCode = "6000", IsValid = true };
        var order = new Dto.StandingOrder
        {
            Name = "Rent", Recurrences = 2, StartDate = new DateTime(2024, 2, 1), Amount = 100M, CurrencyCode = "CHF",
            Invoices = [new Dto.StandingOrderInvoice { InvoiceId = TemplateInvoiceId, Date = new DateTime(2024, 1, 1), Amount = 100M, CurrencyCode = "CHF" }],
        };
        return new TheoryData<object>
        {
            new Sync.ParseCamtReportQuery { ReportFilter = new() { IBAN = "CH9300762011623852957" } },
            new Sync.SaveTemplateCommand { AccountCode = "1020", Template = new Template() },
            new Sync.SyncCommand { MoneyAccountCode = "1020", Postings = new List<ParsedPosting> { posting } },
            new Sync.SyncPreviewQuery { MoneyAccountCode = "1020", Postings = new List<ParsedPosting> { posting } },
            new Camt.AutoResolveCommand { IBAN = "CH9300762011623852957", CamtTransactionId = "E1" },
            new Camt.ContentListQuery { ReportIds = [1] },
            new Camt.CreateCommand { Content = [Statement] },
            new Camt.DeleteCommand { ReportId = 1 },
            new Camt.ListQuery(),
            new Camt.MarkProcessedCommand { ReportId = 1 },
            new Camt.ReconciliationListQuery { IBAN = "CH9300762011623852957" },
            new Reports.DeleteCommand { ReportId = Guid.NewGuid() },
            new Reports.GetFile { ReportId = Guid.NewGuid() },
            new Reports.GetByIdQuery { ReportId = Guid.NewGuid() },
            new Reports.ListQuery(),
            new Reports.SaveCommand { Report = new() { Name = "Balance" } },
            new Reports.SaveFileCommand { ReportId = Guid.NewGuid(), Content = "<report/>" },
            new Orders.DeleteStandingOrderCommand { StandingOrderId = 1 },
            new Orders.GenerateStandingFromTemaplateOrderQuery { TemplateInvoiceId = TemplateInvoiceId, InvoiceCount = 3 },
            new Orders.GetStandingOrderListQuery(),
            new Orders.GetStandingOrderQuery { StandingOrderId = 1 },
            new Orders.RegenerateStadingOrderQuery { Amount = 100M, CurrencyCode = "CHF", InvoiceCount = 2, OrderType = Dto.OrderType.StandingOrder, Periodicity = Dto.Periodicity.Monthly, Invoices = order.Invoices },
            new Orders.SaveStandingOrderCommand { StandingOrder = order },
        };
    }

    private static readonly Guid TemplateInvoiceId = Guid.Parse("5b1d3f0e-0000-4000-8000-000000000001");

    /// <summary>Handlers whose work needs the client database run until they reach its connection.</summary>
    [Theory]
    [MemberData(nameof(DatabaseRequests))]
    public async Task DatabaseHandlers_ReachTheSqlServerConnection(object request)
    {
        var host = new CoreHost();
        host.Invoices.Add(Invoice.Load(TemplateInvoiceId, PersonRole.Debtor, 17, new PaymentMethod(1, new Account("1100", Currency.Of("CHF"))), "RF18",
            new DateTime(2024, 1, 1), "Rent [InvoiceNum]", AccountingAmountBuilder.Create().WithAmount(100M).OfCurrency("CHF").Build(),
            AccountingAmount.Zero(Currency.Of("CHF")), false, new PaymentTerm(1, "30", 30, []), false, false, []));

        await Assert.ThrowsAsync<SqlException>(() => host.Send<object>(request));
    }
}
