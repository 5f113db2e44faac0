/*
 * Bundles a read-only list of postings with two integer positions, a start and a last.
 */
namespace Obbenix.Fa.BuildingBlocks.PostingsStream;

public record PostingChunk(
    int StartPosition,
    int LastPosition,
    IReadOnlyList<PostingDto> Postings);
