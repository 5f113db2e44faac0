using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Obbenix.Fa.Vats.Domain.Write.Entities;

namespace Obbenix.Fa.Vats.Application.Application.Features.Synchronization.Services;

/// <summary>
/// Applies a batch of input postings to the Vats write model - VAT posting cancellation, VAT
/// post creation and VAT summary updates. Shared by the recurring synchronizer job and the
/// outbox-delivered posting batches, so both paths run identical business rules.
/// </summary>
internal interface IPostingProcessor
{
    /// <summary>
    /// The sequence may be enumerated once or more by the implementation, so pass a materialised
    /// collection rather than a one-shot query.
    /// </summary>
    public Task ProcessPostings(IEnumerable<InputPosting> postings, CancellationToken cancellationToken);
}
