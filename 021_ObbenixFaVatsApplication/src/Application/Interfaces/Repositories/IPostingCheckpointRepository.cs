/*
 * Persistence contract for PostingCheckpoint entities, one looked up per tenant through the
 * TenantId value object.
 */
using System.Threading;
using System.Threading.Tasks;
using Obbenix.Fa.Vats.Domain.Common.ValueObjects;
using Obbenix.Fa.Vats.Domain.Write.Entities;

namespace Obbenix.Fa.Vats.Application.Application.Interfaces.Repositories;

/// <summary>
/// Repository for managing <see cref="PostingCheckpoint"/> entities.
/// </summary>
internal interface IPostingCheckpointRepository
{
    /// <summary>
    /// Returns the tenant's checkpoint and, as the name says, creates one when none exists yet.
    /// </summary>
    public Task<PostingCheckpoint> GetOrCreate(TenantId tenantId, CancellationToken cancellationToken);
}
