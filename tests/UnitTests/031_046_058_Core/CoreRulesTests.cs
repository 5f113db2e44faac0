using Obbenix.Core.Application.Commands.AccountSynchronization.Synchronize;
using Obbenix.Core.Application.Mapping;
using Obbenix.Core.Application.Providers.Postings;
using Obbenix.Core.Application.Providers.Postings.DTO;
using Obbenix.Core.Application.Providers.Vats;
using Obbenix.Core.Application.Repositories;
using Obbenix.Core.Application.Services.Accounting.Synchronization;
using Obbenix.Core.Application.Services.Accounting.Synchronization.Entities;
using Obbenix.Core.Application.Services.Accounting.Synchronization.PostingParsing;
using Obbenix.Core.Application.Services.CamtReports.Reconciliation;
using Obbenix.Core.Common.DTO.Accounting.Syncronization;
using Obbenix.Core.Common.Reconciliation.Entities;
using Obbenix.Core.Domain.Shared.ValueObjects;
using Obbenix.Core.Domain.StandingOrders;
using Obbenix.Core.Domain.Transactions;
using Posting = Obbenix.Core.Application.Providers.Postings.DTO.Posting;

namespace UnitTests.Core;

/// <summary>The rules the core's jobs rest on: booking, matching, reading files and standing orders.</summary>
public class CoreRulesTests
{
    /// <summary>
    /// Every amount the fake books know is in this one currency, so the sync rules are never asked
    /// to convert.
    /// </summary>
    private static readonly Currency Chf = Currency.Of("CHF");

    /// <summary>The books as the sync rules see them: accounts, VAT rates, booked and known postings.</summary>
    private sealed class Books : IAccountRepository, IVatsProvider, IPostingsProvider, ISyncPreviewProvider
    {
        /// <summary>
        /// The fake ignores its query arguments: GetSyncPreview always answers with Preview, and
        /// both posting queries answer with Booked whatever the account or dates.
        /// </summary>
        public List<IResultPosting> Preview { get; } = new();
        public List<Posting> Booked { get; } = new();
        public List<PostingText> Texts { get; } = new();
        public List<Vat> Vats { get; } = new();

        /// <summary>
        /// Only these three codes are known accounts. Any other code resolves to Account.Undefined.
        /// </summary>
        public Task<Account> GetAccountDataByCode(string code, CancellationToken cancellationToken) =>
            Task.FromResult(code is "1020" or "6000" or "3200" ? new Account(code, Chf) : Account.Undefined);

        /// <summary>
        /// No account has a stored template, and saving one keeps nothing.
        /// </summary>
        public Task<Template?> GetTemplate(string accountCode, CancellationToken cancellationToken) => Task.FromResult<Template?>(null);
        public Task SaveTemplate(string accountCode, Template template, CancellationToken cancellationToken) => Task.CompletedTask;

        public Task<IEnumerable<Vat>> GetAllVatRatesByCode(string code, CancellationToken cancellationToken) =>
            Task.FromResult(Vats.Where(v => v.Code == code));

        public Task<IEnumerable<Posting>> GetPostings(string accountCode, DateTime dateFrom, DateTime dateUntil, bool onlyConfirmed, CancellationToken cancellationToken) =>
            Task.FromResult<IEnumerable<Posting>>(Booked);

        public Task<IEnumerable<PostingText>> GetPostingsText(string contraAccountCode, int maxCount, CancellationToken cancellationToken) =>
            Task.FromResult<IEnumerable<PostingText>>(Texts);

        public Task<IEnumerable<Posting>> GetPostingsByDatesAndAccountCode(DateTime dateFrom, DateTime dateUntil, string accountCode, CancellationToken cancellationToken) =>
            Task.FromResult<IEnumerable<Posting>>(Booked);

        /// <summary>
        /// This throws, so a test fails loudly if the path under test starts looking postings up by
        /// transaction.
        /// </summary>
        public Task<IEnumerable<Posting>> GetByTransactionId(Guid id, CancellationToken cancellationToken) => throw new NotSupportedException();

        public Task<IEnumerable<IResultPosting>> GetSyncPreview(string moneyAccountCode, bool autoResolveAccount, bool autoresolveVat, IEnumerable<SourcePosting> postings, CancellationToken cancellationToken) =>
            Task.FromResult<IEnumerable<IResultPosting>>(Preview);
    }

    /// <summary>
    /// Each posting carries a NotRecognized error yet stays valid. Per the first test, a posting
    /// with no errors counts as already matched and is not booked.
    /// </summary>
    private static SourcePosting Unbooked(Guid? transactionId, decimal amount, string account = "6000", string? vat = null, DateTime? date = null) => new()
    {
        TransactionId = transactionId, Amount = amount, AccountCode = account, VatCode = vat, Date = date ?? new DateTime(2024, 3, 1),
        CurrencyCode = "CHF", Text = "t", IsValid = true, PostingErrors = [new NotRecognized()],
    };

    /// <summary>
    /// CoreHost fills two of the use case's dependencies and records every transaction the sync
    /// books.
    /// </summary>
    private static async Task<List<Transaction>> Sync(Books books, bool ignoreErrors = false)
    {
        var host = new CoreHost();
        var useCase = new SyncronizeUseCase(books, host, books, books, new SyncPreviewMapper(), host);
        // The empty list does not matter here, because the fake preview answers with its own
        // postings.
        await useCase.Execute("1020", false, true, [], ignoreErrors, CancellationToken.None);
        return host.Booked;
    }

    [Fact]
    public async Task Sync_GroupsPostingsByTransactionIdAndSkipsMatchedOnes()
    {
        var id = Guid.NewGuid();
        var books = new Books();
        // The two postings sharing an id become one compound transaction. The one without an id
        // becomes a simple transaction. The last has no errors, so it is skipped.
        books.Preview.AddRange([Unbooked(id, 100M), Unbooked(id, 30M), Unbooked(null, 5M), new SourcePosting { Amount = 7M, IsValid = true }]);

        var booked = await Sync(books);

        Assert.Equal(2, booked.Count);
        var compound = Assert.IsType<CompoundTransaction>(booked[0]);
        Assert.Equal(3, compound.GetPostings().Count);
        // The compound's first posting is a single credit for the sum of its parts: 100 + 30 =
        // 130.
        Assert.Equal(AccountingSide.Credit, compound.GetPostings()[0].AccountingSide);
        Assert.Equal(130M, compound.GetPostings()[0].PostingAmount.NetAmount.Value);
        var simple = Assert.IsType<SimpleTransaction>(booked[1]);
        // A positive amount debits the posting's account and credits the money account 1020.
        Assert.Equal((5M, "6000", "1020"), (simple.Amount.Value, simple.DebitAccount.Code, simple.CreditAccount.Code));
        Assert.All(booked, t => Assert.True(t.Confirmed));
    }

    [Fact]
    public async Task Sync_StopsOnAnInvalidPostingUnlessErrorsAreIgnored()
    {
        var books = new Books();
        var invalid = Unbooked(null, 9M);
        invalid.IsValid = false;
        books.Preview.AddRange([Unbooked(null, 5M), invalid]);

        // One invalid posting makes the whole sync throw.
        await Assert.ThrowsAsync<Exception>(() => Sync(books));

        books.Preview.Clear();
        books.Preview.AddRange([Unbooked(null, 5M), invalid]);
        // With errors ignored, the invalid 9 is dropped and only the 5 is booked.
        Assert.Single(await Sync(books, ignoreErrors: true));
    }

    [Fact]
    public async Task Sync_TakesTheVatRateInForceOnThePostingDate()
    {
        var books = new Books();
        // Each rate applies from 1 January of the given year.
        Vat Rate(decimal rate, int year) => new("V", Account.Undefined, Account.Undefined, rate, 100M, true, false, false, new DateTime(year, 1, 1));
        books.Vats.AddRange([Rate(7.7M, 2018), Rate(8.1M, 2024)]);
        // 2024-02 falls under the 2024 rate and 2023-06 under the 2018 rate. 2010 predates both,
        // yet the assertion below expects the 2018 rate.
        books.Preview.AddRange([Unbooked(null, 108.1M, vat: "V", date: new DateTime(2024, 2, 1)), Unbooked(null, 107.7M, vat: "V", date: new DateTime(2023, 6, 1)), Unbooked(null, 1M, vat: "V", date: new DateTime(2010, 1, 1))]);

        var booked = (await Sync(books)).Cast<SimpleTransaction>().ToList();

        Assert.Equal(new[] { 8.1M, 7.7M, 7.7M }, booked.Select(t => t.Vat.Rate));
        // A gross 108.1 at 8.1% splits into net 100 and VAT 8.1.
        Assert.Equal(8.1M, booked[0].GetPostings().Single(p => p.AccountingSide == AccountingSide.Debit).PostingAmount.VatAmount.Value);
    }

    [Fact]
    public async Task SyncPreview_MatchesBookedPostingsOnceAndResolvesAccountsFromEarlierTexts()
    {
        var books = new Books();
        books.Booked.Add(new Posting { Date = new DateTime(2024, 3, 1), Amount = 50M, IsDebit = true, DocNum = 42, ContraAccountCode = "3200" });
        books.Texts.Add(new PostingText { Text = "Rent", AccountCode = "6000", VatCode = null });
        var provider = new SyncPreviewProvider(books, books, books, new SyncPreviewMapper());
        SourcePosting Bank(decimal amount, string text) => new() { Date = new DateTime(2024, 3, 1), Amount = amount, IsDebit = true, Text = text };

        var result = (await provider.GetSyncPreview("1020", true, false, [Bank(50M, "Sale"), Bank(50M, "Rent"), Bank(9M, "Unknown")], CancellationToken.None)).ToList();

        // The one booked posting of 50 on that day is matched only once. The second 50 finds no
        // booking and gets its account 6000 from the earlier text "Rent".
        Assert.Equal((42, 0), (result[0].DocNum, result[0].PostingErrors.Length));
        Assert.Equal("6000", result[1].AccountCode);
        Assert.IsType<NotRecognized>(Assert.Single(result[1].PostingErrors));
        Assert.True(result[1].IsValid);
        // A text seen in no earlier posting leaves the account unresolved, which makes the posting
        // invalid.
        Assert.Contains(result[2].PostingErrors, e => e is InvalidAccount);
        Assert.False(result[2].IsValid);
    }

    [Fact]
    public async Task Reconciliation_PairsEachBookedPostingOnceAndListsTheRest()
    {
        var statement = new CamtStatement
        {
            Transactions =
            [
                new CamtTransaction { Date = new DateTime(2024, 3, 5), Postings = [new CamtPosting { Amount = 10M, IsDebit = true }, new CamtPosting { Amount = 10M, IsDebit = true }] },
            ],
        };
        // One booked 10 fits the two identical statement postings, and the 99 on the next day fits
        // nothing.
        var booked = new TargetStatement { Postings = [new BookedPosting { Date = new DateTime(2024, 3, 5), Amount = 10M, IsDebit = true, DocNum = 1 }, new BookedPosting { Date = new DateTime(2024, 3, 6), Amount = 99M, DocNum = 2 }] };

        var result = (await new ReportReconciliator().Reconcile([statement], new FixedTarget(booked), CancellationToken.None)).Single();

        // The first statement posting takes doc 1, and the second stays unpaired instead of
        // reusing it.
        Assert.Equal(new int?[] { 1, null }, result.TransactionCompareResults[0].PostingCompareResults.Select(p => p.Target?.DocNum));
        // A booked posting left over is listed as an extra transaction with no statement side.
        Assert.Null(result.TransactionCompareResults[1].Source);
        Assert.Equal(2, result.TransactionCompareResults[1].PostingCompareResults.Single().Target!.DocNum);
    }

    /// <summary>
    /// Every statement gets the same booked postings.
    /// </summary>
    private sealed class FixedTarget(TargetStatement statement) : ITargetStatementSource
    {
        public Task<TargetStatement> Get(CamtStatement s, CancellationToken cancellationToken) => Task.FromResult(statement);
    }

    [Fact]
    public void PostingParser_ReadsDebitAndCreditColumnsAndKeepsUnreadableRowsAsInvalid()
    {
        var template = new Template { FirstRow = 1, DateFormat = "yyyyMMdd", Columns = { ["Date"] = "D", ["Debit"] = "In", ["Credit"] = "Out", ["Text"] = "T" } };
        // Per the assertion, the 20240101 row is not read, and only the Fee and Refund rows come
        // back. Amounts may carry an apostrophe thousands separator: "1'250.00" reads as 1250.
        var csv = "D,T,In,Out\n20240101,skipped,1,\n20240301,Fee,,\"1'250.00\"\nbad,Refund,5,\n";

        var postings = new PostingParser(new DataReaderSelector()).Parse("x.csv", template, new MemoryStream(System.Text.Encoding.UTF8.GetBytes(csv))).ToList();

        Assert.Equal(2, postings.Count);
        Assert.Equal((new DateTime(2024, 3, 1), false, 1250M, true), (postings[0].Date, postings[0].IsDebit, postings[0].Amount, postings[0].IsValid));
        // An unparseable date keeps the row, but marks it invalid. The amount from the "In" column
        // still makes it a debit of 5.
        Assert.Equal((true, 5M, false), (postings[1].IsDebit, postings[1].Amount, postings[1].IsValid));
    }

    private static StandingOrderInvoice Invoice(DateTime date, decimal amount, bool paid = false, Guid? id = null) =>
        new(id ?? Guid.Empty, PersonRole.Debtor, "RF18", date, InvoiceText.Of("Rent"), AccountingAmountBuilder.Create().WithAmount(amount).OfCurrency("CHF").Build(), paid);

    [Fact]
    public void StandingOrder_InstalmentsSplitTheAmountWithinTheFiscalYears()
    {
        var range = new DateRange(new DateTime(2024, 1, 1), new DateTime(2024, 12, 31));

        // Here the items come six months apart. Of three instalments, only the July one falls
        // inside 2024, and it carries the full 100.
        var order = StandingOrder.GenerateFromTemplate(range, Invoice(new DateTime(2024, 1, 15), 100M), OrderType.Installment, Periodicity.OfId(2), Recurrences.Of(3));

        var items = order.GetInvoiceItems().ToList();
        Assert.Equal(new[] { new DateTime(2024, 1, 15), new DateTime(2024, 7, 15) }, items.Select(i => i.Date.Value));
        Assert.Equal(100M, items[1].Amount.Value);

        var quarterly = StandingOrder.GenerateFromTemplate(range, Invoice(new DateTime(2024, 1, 15), 100M), OrderType.Installment, Periodicity.OfId(1), Recurrences.Of(3));
        // 100 / 3 gives 33.33 twice, and the last instalment takes the remainder, 33.34. Skip(1)
        // leaves out the first item, the template.
        Assert.Equal(new[] { 33.33M, 33.33M, 33.34M }, quarterly.GetInvoiceItems().Skip(1).Select(i => i.Amount.Value));
    }

    [Fact]
    public void StandingOrder_RegenerateKeepsPaidInvoicesAndReusesTheOthersIds()
    {
        var range = new DateRange(new DateTime(2024, 1, 1), new DateTime(2025, 12, 31));
        var unpaid = Guid.NewGuid();
        var template = Invoice(new DateTime(2024, 1, 1), 90M, id: Guid.NewGuid());
        var existing = new[] { template, Invoice(new DateTime(2024, 2, 1), 30M, paid: true, id: Guid.NewGuid()), Invoice(new DateTime(2024, 3, 1), 30M, id: unpaid) };

        // The 90 splits into three monthly instalments of 30. Paid invoices are kept as they are.
        var order = StandingOrder.Regenerate(range, OrderType.Installment, Periodicity.OfId(0), Recurrences.Of(3), null,
            AccountingAmountBuilder.Create().WithAmount(90M).OfCurrency("CHF").Build(), existing);

        var items = order.GetInvoiceItems().ToList();
        Assert.Equal(existing[..2], items.Take(2));
        // The unpaid invoice keeps its id and date. The instalment added after it has no id yet.
        Assert.Equal(new[] { unpaid, Guid.Empty }, items.Skip(2).Select(i => i.InvoiceId));
        Assert.Equal(new[] { new DateTime(2024, 3, 1), new DateTime(2024, 4, 1) }, items.Skip(2).Select(i => i.Date.Value));
        Assert.Equal(new[] { 30M, 30M }, items.Skip(2).Select(i => i.Amount.Value));
    }
}
