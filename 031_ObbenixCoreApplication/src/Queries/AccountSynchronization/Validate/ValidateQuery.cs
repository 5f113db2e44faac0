/*
 * Validates parsed postings by turning them into a synchronization preview. An empty input returns
 * an empty list before any provider or mapper is called. Otherwise the postings are mapped to
 * source postings. A VAT auto-resolve flag is then decided from the client configuration, with
 * client info as the fallback. The preview provider's results are mapped back to
 * SynchronizationPosting objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Obbenix.Core.Application.Mapping;
using Obbenix.Core.Application.Providers;
using Obbenix.Core.Application.Providers.ClientInfos;
using Obbenix.Core.Application.Services.Accounting.Synchronization;
using Obbenix.Core.Application.Services.Accounting.Synchronization.Entities;
using Obbenix.Core.Common.DTO.Accounting.Syncronization;

namespace Obbenix.Core.Application.Queries.AccountSynchronization.Validate
{
  public class ValidateQuery : IValidateQuery
  {
    private readonly ISyncPreviewProvider _syncPreviewProvider;
    private readonly ISyncPreviewMapper _mapper;
    private IClientInfosProvider _clientInfosProvider;
    private IClientConfigProvider _clientConfigProvider;

    public ValidateQuery(ISyncPreviewProvider syncPreviewProvider, IClientInfosProvider clientInfosProvider, IClientConfigProvider clientConfigProvider, ISyncPreviewMapper mapper)
    {
      _syncPreviewProvider = syncPreviewProvider ?? throw new ArgumentNullException(nameof(syncPreviewProvider));
      _clientInfosProvider = clientInfosProvider;
      _clientConfigProvider = clientConfigProvider;
      _mapper = mapper ?? throw new ArgumentNullException(nameof(mapper));
    }

    public async Task<IList<SynchronizationPosting>> Validate(string moneyAccountCode, IEnumerable<ParsedPosting> postings, CancellationToken cancellationToken)
    {
      if (postings.Count() == 0)
      {
        return new List<SynchronizationPosting>();
      }

      IEnumerable<SourcePosting>? sourcePostings = _mapper.ToSourcePostings(postings);
      // The config's AutoresolveVat wins whenever it has a value. The client info is fetched, and
      // its IsVatRequired used, only when that value is null. For example, a null config setting
      // with IsVatRequired true gives true.
      bool autoresolveVat = ((await _clientConfigProvider.Get(cancellationToken)).AutoresolveVat) ?? (await _clientInfosProvider.Get(cancellationToken)).IsVatRequired;

      IEnumerable<IResultPosting> converted = await _syncPreviewProvider.GetSyncPreview(moneyAccountCode, true, autoresolveVat, sourcePostings, cancellationToken).ConfigureAwait(false);

      return _mapper.ToSynchronizationPostings(converted);
    }
  }
}
