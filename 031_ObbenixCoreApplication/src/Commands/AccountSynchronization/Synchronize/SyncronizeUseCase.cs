/*
 * Turns parsed bank postings into accounting transactions and stores them. Execute gets result
 * postings from the preview provider, checks them and loads the money account. It then repeatedly
 * takes the head of the remaining list and groups it with postings that share its transaction id.
 * One posting becomes a simple transaction and several become a compound one, which is confirmed
 * or unconfirmed and added to the transaction repository. Contra accounts and VAT rates come
 * through GetContraAccount and GetVat, which cache lookups in instance dictionaries, so later
 * Execute calls on the same instance reuse them.
 */
namespace Obbenix.Core.Application.Commands.AccountSynchronization.Synchronize
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Threading;
    using System.Threading.Tasks;
    using Obbenix.Core.Application.Repositories;
    using Obbenix.Core.Application.Mapping;
    using Obbenix.Core.Application.Providers.Vats;
    using Obbenix.Core.Application.Services.Accounting.Synchronization;
    using Obbenix.Core.Application.Services.Accounting.Synchronization.Entities;
    using Obbenix.Core.Common.DTO.Accounting.Syncronization;
    using Obbenix.Core.Domain.Enums;
    using Obbenix.Core.Domain.Shared.Amounts;
    using Obbenix.Core.Domain.Shared.ValueObjects;
    using Obbenix.Core.Domain.Transactions;
    using Obbenix.Core.Common.Localization;

    /// <summary>
    /// Provides functionality to synchronize postings with the Obbenix system.
    /// </summary>
    public class SyncronizeUseCase : ISyncronizeUseCase
    {
        private readonly ISyncPreviewProvider _syncPreviewProvider;
        private readonly IAccountRepository _accountRepository;
        private readonly IVatsProvider _vatProvider;
        private readonly ISyncPreviewMapper _mapper;
        private readonly ITextLocalizer _localizer;
        /// <summary>
        /// Cache of contra accounts filled lazily by GetContraAccount, with keys compared
        /// case-insensitively; nothing here clears it, so it lasts as long as the instance.
        /// </summary>
        private readonly IDictionary<string, Account> _accounts = new Dictionary<string, Account>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Cache of VAT rates per VAT code, stored newest first by GetVat; codes that differ only
        /// in case share one entry.
        /// </summary>
        private readonly IDictionary<string, IEnumerable<Vat>> _vats = new Dictionary<string, IEnumerable<Vat>>(StringComparer.OrdinalIgnoreCase);
        private readonly ITransactionRepository _transactionRepository;

        /// <summary>
        /// Initializes a new instance of the <see cref="SyncronizeUseCase"/> class.
        /// </summary>
        /// <param name="syncPreviewProvider">The provider used to get the synchronization preview.</param>
        /// <param name="transactionRepository">The transaction repository.</param>
        /// <param name="accountRepository">The account repository.</param>
        /// <param name="vatProvider">The VAT provider</param>
        /// <param name="mapper">The synchronization posting mapper.</param>
        /// <param name="localizer">The localizer.</param>
        /// <exception cref="System.ArgumentNullException">
        /// syncPreviewProvider
        /// or
        /// transactionRepository
        /// or
        /// accountRepository
        /// or
        /// vatProvider
        /// or
        /// mapper
        /// or
        /// localizer
        /// </exception>
        public SyncronizeUseCase(
            ISyncPreviewProvider syncPreviewProvider,
            ITransactionRepository transactionRepository,
            IAccountRepository accountRepository,
            IVatsProvider vatProvider,
            ISyncPreviewMapper mapper,
            ITextLocalizer localizer)
        {
            // Every dependency is required; a null one throws ArgumentNullException naming that
            // parameter, checked in parameter order.
            _syncPreviewProvider = syncPreviewProvider ?? throw new ArgumentNullException(nameof(syncPreviewProvider));
            _transactionRepository = transactionRepository ?? throw new ArgumentNullException(nameof(transactionRepository));
            _accountRepository = accountRepository ?? throw new ArgumentNullException(nameof(accountRepository));
            _vatProvider = vatProvider ?? throw new ArgumentNullException(nameof(vatProvider));
            _mapper = mapper ?? throw new ArgumentNullException(nameof(mapper));
            _localizer = localizer ?? throw new ArgumentNullException(nameof(localizer));
        }

        /// <summary>
        /// Synchronizes postings with the Obbenix system.
        /// </summary>
        /// <param name="moneyAccountCode">The money account code.</param>
        /// <param name="autoResolveAccount">if <c>true</c> contra accounts will be resolved based on postings text.</param>
        /// <param name="confirmTransaction">if set to <c>true</c> confirm transaction.</param>
        /// <param name="postings">The postings.</param>
        /// <param name="ignoreErrors">if <c>true</c> ignore errors and synchronize only valid data.</param>
        /// <param name="cancellationToken">Notifies if the operation was cancelled. If not provided, default cancellation token will be used.</param>
        /// <exception cref="Exception">
        /// Cannot create transaction with invalid data.
        /// or
        /// Cannot create transaction with invalid postings.
        /// or
        /// Cannot find account with code
        /// </exception>
        public async Task<bool> Execute(
            string moneyAccountCode,
            bool autoResolveAccount,
            bool confirmTransaction,
            IEnumerable<ParsedPosting> postings,
            bool ignoreErrors,
            CancellationToken cancellationToken)
        {
            // The preview works on source postings, so the parsed postings are mapped first;
            // ToList materializes the preview because the loop below removes entries as it handles
            // them.
            var sourcePostings = _mapper.ToSourcePostings(postings);
            var transactionPostings = (await _syncPreviewProvider.GetSyncPreview(moneyAccountCode, autoResolveAccount, false, sourcePostings, cancellationToken).ConfigureAwait(false)).ToList();

            // The data counts as valid when every result posting either has no error state or has
            // exactly one error that is a NotRecognized; any other error blocks the whole run
            // unless ignoreErrors is set.
            var hasValidData = transactionPostings.All(p => p.PostingErrors.GetPostingState() == PostingErrorState.NoError || (p.PostingErrors.Length == 1 && p.PostingErrors[0] is NotRecognized));
            if (!ignoreErrors && !hasValidData)
            {
                throw new Exception(_localizer.Localize("ID_CANT_CREATE_TRANSACTION"));
            }

            // The money account is looked up only after the validity check, so invalid data is
            // reported before a missing account; Account.Undefined means no account has the code.
            var account = await _accountRepository.GetAccountDataByCode(moneyAccountCode, cancellationToken);
            if (account == Account.Undefined)
            {
                throw new Exception(string.Format(_localizer.Localize("ID_CANT_FIND_ACCOUNT"), moneyAccountCode));
            }

            // Each pass removes the head and any postings grouped with it, so the loop ends once
            // every entry has been dropped or written.
            while (transactionPostings.Any())
            {
                var firstPosting = transactionPostings.First();
                // A posting with an empty error array is dropped without creating a transaction;
                // only postings that carry errors go on.
                if (firstPosting.PostingErrors.Length == 0)
                {
                    transactionPostings.RemoveAt(0);
                    continue;
                }

                // Invalid postings stop the run when ignoreErrors is false and are skipped
                // otherwise; transactions added in earlier passes stay stored when this throws.
                if (!firstPosting.IsValid)
                {
                    if (!ignoreErrors)
                    {
                        throw new Exception(_localizer.Localize("ID_CANT_CREATE_TRANSACTION_INVALID_POSTING"));
                    }

                    transactionPostings.RemoveAt(0);
                    continue;
                }

                // Postings sharing a non-empty transaction id form one group, whatever their own
                // error state; a null or empty id takes only the head. With A (id g), B (no id)
                // and C (id g), the first pass makes a compound transaction from A and C, and the
                // second a simple one from B.
                var postingTransactionId = firstPosting.TransactionId;
                var t = transactionPostings
                    .Where(p => p.TransactionId == postingTransactionId)
                    .Take((postingTransactionId ?? Guid.Empty) == Guid.Empty ? 1 : Int32.MaxValue)
                    .Select(x =>
                    {
                        // Non-zero calculated values replace amount, foreign amount and exchange
                        // rate, while null or zero keeps the original; the postings change in
                        // place, so entries still in the list see it too.
                        if (x.CalculatedAmount.GetValueOrDefault() != 0)
                        {
                            x.Amount = x.CalculatedAmount.Value;
                        }
                        if (x.CalculatedFcAmount.GetValueOrDefault() != 0)
                        {
                            x.FcAmount = x.CalculatedFcAmount.Value;
                        }
                        if (x.CalculatedRate.GetValueOrDefault() != 0)
                        {
                            x.ExchangeRate = x.CalculatedRate.Value;
                        }
                        return x;
                    })
                    .ToList();

                // Confirmation state is set after the transaction is built and before it is
                // stored.
                var transaction = await CreateTransaction(account, t, cancellationToken).ConfigureAwait(false);
                if (confirmTransaction)
                {
                    transaction.Confirm();
                }
                else
                {
                    transaction.Unconfirm();
                }

                await _transactionRepository.Add(transaction, cancellationToken).ConfigureAwait(false);

                // Removal mirrors the grouping: every posting with the same non-empty id, or just
                // the head when the id is null or empty.
                if ((postingTransactionId ?? Guid.Empty) != Guid.Empty)
                {
                    transactionPostings.RemoveAll(p => p.TransactionId == postingTransactionId);
                }
                else
                {
                    transactionPostings.RemoveAt(0);
                }
            }

            // Finishing always returns true; failures are thrown instead.
            return true;
        }

        private async Task<Transaction> CreateTransaction(
            Account account,
            IList<IResultPosting> transactionPostings,
            CancellationToken cancellationToken)
        {
            // The group holds at least its head posting, so First cannot fail; more than one
            // posting yields a compound transaction.
            return transactionPostings.Count > 1 ? await CreateCompoundTransaction(account, transactionPostings, cancellationToken)
                : await CreateSimpleTransaction(account, transactionPostings.First(), cancellationToken);
        }

        private async Task<CompoundTransaction> CreateCompoundTransaction(
            Account account,
            IEnumerable<IResultPosting> transactionPostings,
            CancellationToken cancellationToken)
        {
            var transaction = new CompoundTransaction();
            // Debits count positive and credits negative. For a debit of 100 and a credit of 30
            // the net is 70, so the money-account line is a debit of 70 and the per-posting lines
            // are credit 100 and debit 30, balancing both sides at 100.
            var totalAmount = transactionPostings.Sum(p => p.IsDebit ? p.Amount : -p.Amount);
            // The foreign total is summed only when some posting has a foreign amount; otherwise
            // it stays null and the local total is used. Currency and exchange rate of the total
            // come from the first posting.
            var fcAmount = transactionPostings.Any(p => p.FcAmount.HasValue) ? transactionPostings.Sum(p => p.IsDebit ? p.FcAmount : -p.FcAmount) : null;
            var firstPosting = transactionPostings.First();
            var totalPostingAmount = PostingAmountBuilder.Create()
                .WithAmount(Math.Abs(totalAmount))
                .WithForeignAmount(Math.Abs(fcAmount.GetValueOrDefault(totalAmount)))
                .OfCurrency(firstPosting.CurrencyCode)
                .WithExchangeRate(firstPosting.ExchangeRate.GetValueOrDefault())
                .Build();

            // A positive net picks the debit side and the ID_DIV_DEBIT_NOTE text; zero or a
            // negative net picks the credit side and ID_DIV_CREDIT_NOTE, each formatted with the
            // number of postings.
            var isCreditNote = totalAmount > 0;
            var containerKey = isCreditNote ? "ID_DIV_DEBIT_NOTE" : "ID_DIV_CREDIT_NOTE";
            var exchRateText = string.Format(_localizer.Localize(containerKey), transactionPostings.Count());

            transaction.AddPosting(
                isCreditNote ? AccountingSide.Debit : AccountingSide.Credit,
                account,
                totalPostingAmount,
                exchRateText);

            // The whole transaction takes the first posting's date.
            transaction.SetDate(firstPosting.Date);

            foreach (var posting in transactionPostings)
            {
                var postingAccount = await GetContraAccount(posting, cancellationToken);
                var vat = await GetVat(posting, cancellationToken);

                // Each line is a gross amount split by the posting's VAT rate; its currency is the
                // contra account's, not the posting's, and a missing foreign amount falls back to
                // the local amount.
                var postingAmount = PostingAmount.OfGrossAmount(
                    AccountingAmountBuilder.Create()
                        .WithAmount(posting.Amount)
                        .WithForeignAmount(posting.FcAmount ?? posting.Amount)
                        .OfCurrency(postingAccount.Currency.Code)
                        .WithExchangeRate(posting.ExchangeRate)
                        .Build(),
                    vat);

                // Lines go on the side opposite the posting, mirroring the money-account line.
                transaction.AddPosting(
                    posting.IsDebit ? AccountingSide.Credit : AccountingSide.Debit,
                    postingAccount,
                    postingAmount,
                    posting.Text);
            }

            return transaction;
        }

        private async Task<SimpleTransaction> CreateSimpleTransaction(
            Account account,
            IResultPosting posting,
            CancellationToken cancellationToken)
        {
            // The contra account is resolved first, so an unknown account code throws before any
            // transaction state is set.
            var contraAccount = await GetContraAccount(posting, cancellationToken);
            var transaction = new SimpleTransaction();
            if (posting.DocNum != null)
            {
                transaction.SetDocumentNumber((int)posting.DocNum);
            }

            transaction.SetDate(posting.Date);
            // A debit posting books the money account as debit and the contra account as credit; a
            // credit posting swaps them.
            if (posting.IsDebit)
            {
                transaction.SetDebitAccount(account);
                transaction.SetCreditAccount(contraAccount);
            }
            else
            {
                transaction.SetDebitAccount(contraAccount);
                transaction.SetCreditAccount(account);
            }

            var vat = await GetVat(posting, cancellationToken);
            // VAT is applied only when GetVat finds a rate, and on the contra-account side,
            // opposite the posting.
            if (vat != Vat.Undefined)
            {
                transaction.SetVat(vat, posting.IsDebit ? AccountingSide.Credit : AccountingSide.Debit);
            }

            // Unlike compound lines, this amount uses the posting's own currency and passes its
            // foreign amount as is, even when null.
            var amount = AccountingAmountBuilder.Create()
                .WithAmount(posting.Amount)
                .WithForeignAmount(posting.FcAmount)
                .WithExchangeRate(posting.ExchangeRate, 1)
                .OfCurrency(posting.CurrencyCode)
                .Build();

            transaction.SetAmount(amount);
            transaction.SetText(posting.Text);

            return transaction;
        }

        private async Task<Vat> GetVat(
            IResultPosting posting,
            CancellationToken cancellationToken)
        {
            // A blank or whitespace VAT code means no VAT and returns Vat.Undefined without a
            // lookup.
            if (!string.IsNullOrWhiteSpace(posting.VatCode))
            {
                if (!_vats.TryGetValue(posting.VatCode, out var vats))
                {
                    // On a cache miss all rates for the code are fetched; an empty result throws,
                    // so only codes with at least one rate are cached.
                    vats = await _vatProvider.GetAllVatRatesByCode(posting.VatCode, cancellationToken);
                    if (!vats.Any())
                    {
                        throw new Exception(string.Format(_localizer.Localize("ID_CANT_FIND_VAT"), posting.VatCode));
                    }

                    vats = vats.OrderByDescending(x => x.DateFrom);
                    _vats.Add(posting.VatCode, vats);
                }

                // Picks the newest rate starting on or before the posting date, else the oldest
                // rate. With rates from D1 and a later D2, a posting before D1 or between them
                // gets D1, and one on or after D2 gets D2.
                return vats.FirstOrDefault(rate => rate.DateFrom <= posting.Date) ?? vats.LastOrDefault() ?? Vat.Undefined;
            }

            return Vat.Undefined;
        }

        private async Task<Account> GetContraAccount(
            IResultPosting posting,
            CancellationToken cancellationToken)
        {
            // The lookup uses the posting's account code, case-insensitively; only a miss reaches
            // the repository.
            if (!_accounts.TryGetValue(posting.AccountCode, out var account))
            {
                account = await _accountRepository.GetAccountDataByCode(posting.AccountCode, cancellationToken);
                // An unknown contra account stops the whole run with the localized message
                // formatted with the code.
                if (account == Account.Undefined)
                {
                    throw new Exception(string.Format(_localizer.Localize("ID_CANT_FIND_ACCOUNT"), posting.AccountCode));
                }

                // The entry is keyed by the code of the returned account.
                _accounts.Add(account.Code, account);
            }

            return account;
        }
    }
}
