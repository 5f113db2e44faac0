/*
 * Returns the posting checkpoint for a tenant. If the tenant has none, it creates one stamped with
 * the current UTC time and adds it to the context. Nothing is written to the database here, so the
 * caller must save changes to persist a new checkpoint.
 */
using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore;
using Obbenix.Fa.Vats.Application.Application.Interfaces.Repositories;
using Obbenix.Fa.Vats.Domain.Common.ValueObjects;
using Obbenix.Fa.Vats.Domain.Write.Entities;

namespace Obbenix.Fa.Vats.Application.Infrastructure.Persistence.Repositories;

internal class PostingCheckpointRepository : IPostingCheckpointRepository
{
    private VatDbContext _context;

    public PostingCheckpointRepository(VatDbContext context)
    {
        _context = context;
    }
    public async Task<PostingCheckpoint> GetOrCreate(TenantId tenantId, CancellationToken cancellationToken)
    {
        var checkpoint = await _context.PostingCheckpoints.FirstOrDefaultAsync(x => x.TenantId == tenantId,
            cancellationToken);

        if (checkpoint is null)
        {
            checkpoint = PostingCheckpoint.Create(tenantId, new ModifyDate(DateTime.UtcNow));
            // The result is returned before any save, so calling this twice for the same new
            // tenant in one context can queue two checkpoints.
            await _context.PostingCheckpoints.AddAsync(checkpoint, cancellationToken);
        }

        return checkpoint;
    }
}
