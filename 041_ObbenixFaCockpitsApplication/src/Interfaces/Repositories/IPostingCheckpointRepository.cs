/*
 * Internal contract that returns a tenant's PostingCheckpoint, creating one when none exists.
 */
using Obbenix.Fa.Cockpits.Domain.Entities;

namespace Obbenix.Fa.Cockpits.Application.Interfaces.Repositories;

internal interface IPostingCheckpointRepository
{
    Task<PostingCheckpoint> GetOrCreate(Guid tenantId, CancellationToken cancellationToken);
}
