/*
 * Returns a tenant's posting checkpoint from the given context and creates one when the lookup
 * finds none.
 */
using System.Threading.Tasks;
using Obbenix.Fa.Cockpits.Application.Infrastructure.Extensions;
using Obbenix.Fa.Cockpits.Application.Interfaces.Repositories;
using Obbenix.Fa.Cockpits.Domain.Entities;
using System.Threading;

namespace Obbenix.Fa.Cockpits.Application.Infrastructure.Persistence.Repositories
{
    internal class PostingCheckpointRepository : IPostingCheckpointRepository
    {
        private CockpitDbContext _context;

        public PostingCheckpointRepository(CockpitDbContext context)
        {
            _context = context;
        }

        public async Task<PostingCheckpoint> GetOrCreate(Guid tenantId, CancellationToken cancellationToken)
        {
            var checkpoint = await _context.PostingCheckpoints.LookupWithLocalAsync(x => x.TenantId == tenantId, cancellationToken);
            if (checkpoint is null)
            {
                checkpoint = PostingCheckpoint.Create(tenantId);
                // The new checkpoint is only added to the change tracker. It is written to the
                // database only when the caller saves this same context.
                _context.PostingCheckpoints.Add(checkpoint);
            }
            return checkpoint;
        }
    }
}
