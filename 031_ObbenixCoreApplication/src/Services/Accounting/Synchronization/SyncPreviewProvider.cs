using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Obbenix.Core.Application.Mapping;
using Obbenix.Core.Application.Providers.Postings;
using Obbenix.Core.Application.Providers.Vats;
using Obbenix.Core.Application.Repositories;
using Obbenix.Core.Application.Services.Accounting.Synchronization.Entities;
using Obbenix.Core.Common.DTO.Accounting.Syncronization;
using Obbenix.Core.Domain.Shared.ValueObjects;

namespace Obbenix.Core.Application.Services.Accounting.Synchronization
{
    /// <summary>Compares postings to be synchronized with what is booked on the money account.</summary>
    public interface ISyncPreviewProvider
    {
        /// <summary>
        /// The postings with their differences: NotRecognized when nothing booked matches, InvalidAccount
        /// or InvalidVat when the posting cannot be booked as it is. A matched posting carries the
        /// booked document number and no error.
        /// </summary>
        Task<IEnumerable<IResultPosting>> GetSyncPreview(string moneyAccountCode, bool autoResolveAccount, bool autoresolveVat,
            IEnumerable<SourcePosting> postings, CancellationToken cancellationToken);
    }

    /// <summary>
    /// Matches each posting with an unmatched booked posting of the money account on the same day, side
    /// and amount. For an unmatched posting without contra account, autoResolveAccount takes the contra
    /// account (and with autoresolveVat its VAT code) of the last booking with the same text.
    /// </summary>
    public class SyncPreviewProvider : ISyncPreviewProvider
    {
        private const int TextLookupCount = 100;

        private readonly IPostingsProvider _postingsProvider;
        private readonly IAccountRepository _accountRepository;
        private readonly IVatsProvider _vatsProvider;
        private readonly ISyncPreviewMapper _mapper;

        public SyncPreviewProvider(IPostingsProvider postingsProvider, IAccountRepository accountRepository, IVatsProvider vatsProvider, ISyncPreviewMapper mapper)
        {
            _postingsProvider = postingsProvider ?? throw new ArgumentNullException(nameof(postingsProvider));
            _accountRepository = accountRepository ?? throw new ArgumentNullException(nameof(accountRepository));
            _vatsProvider = vatsProvider ?? throw new ArgumentNullException(nameof(vatsProvider));
            _mapper = mapper ?? throw new ArgumentNullException(nameof(mapper));
        }

        public async Task<IEnumerable<IResultPosting>> GetSyncPreview(string moneyAccountCode, bool autoResolveAccount, bool autoresolveVat,
            IEnumerable<SourcePosting> postings, CancellationToken cancellationToken)
        {
            var result = postings.ToList();
            if (result.Count == 0)
                return result;

            var booked = _mapper.ToTargetPostings(await _postingsProvider.GetPostings(moneyAccountCode, result.Min(p => p.Date).Date,
                result.Max(p => p.Date).Date, false, cancellationToken)).ToList();
            var texts = autoResolveAccount
                ? (await _postingsProvider.GetPostingsText(moneyAccountCode, TextLookupCount, cancellationToken)).ToList()
                : [];

            foreach (var posting in result)
            {
                var match = booked.FirstOrDefault(b => b.Date.Date == posting.Date.Date && b.IsDebit == posting.IsDebit && b.Amount == posting.Amount);
                if (match != null)
                {
                    booked.Remove(match);
                    posting.DocNum = match.DocNum;
                    posting.AccountCode ??= match.ContraAccountCode;
                    posting.PostingErrors = [];
                    posting.IsValid = true;
                    continue;
                }

                if (string.IsNullOrWhiteSpace(posting.AccountCode) && autoResolveAccount)
                {
                    var known = texts.FirstOrDefault(t => string.Equals(t.Text?.Trim(), posting.Text?.Trim(), StringComparison.OrdinalIgnoreCase));
                    if (known != null)
                    {
                        posting.AccountCode = known.AccountCode;
                        if (autoresolveVat && string.IsNullOrWhiteSpace(posting.VatCode))
                            posting.VatCode = known.VatCode;
                    }
                }

                var errors = new List<IPostingError> { new NotRecognized() };
                if (string.IsNullOrWhiteSpace(posting.AccountCode)
                    || await _accountRepository.GetAccountDataByCode(posting.AccountCode, cancellationToken) == Account.Undefined)
                    errors.Add(new InvalidAccount { AccountCode = posting.AccountCode });
                if (!string.IsNullOrWhiteSpace(posting.VatCode) && !(await _vatsProvider.GetAllVatRatesByCode(posting.VatCode, cancellationToken)).Any())
                    errors.Add(new InvalidVat { VatCode = posting.VatCode });

                posting.PostingErrors = errors.ToArray();
                posting.IsValid = errors.GetPostingState() != Domain.Enums.PostingErrorState.Error;
            }

            return result;
        }
    }
}
