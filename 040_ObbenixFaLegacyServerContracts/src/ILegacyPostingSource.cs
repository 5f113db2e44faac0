/*
 * Declares an asynchronous contract that pulls one chunk of a tenant's postings, starting from an
 * integer position.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Obbenix.Fa.LegacyServer.Contracts;

public interface ILegacyPostingSource
{
    Task<LegacyPostingChunkDto> GetPostingsSince(Guid tenantId, int position, CancellationToken cancellationToken);
}
