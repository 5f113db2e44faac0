/*
 * Contract for reading a tenant's postings as a chunk from a position.
 */
namespace Obbenix.Fa.BuildingBlocks.PostingsStream;

public interface IPostingsStream
{
    Task<PostingChunk> GetSince(Guid tenantId, int position, CancellationToken cancellationToken);
}
