using System.Collections.Generic;

namespace Obbenix.Fa.LegacyServer.Contracts;

/// <summary>
/// One chunk of the posting list.
/// </summary>
public record LegacyPostingChunkDto(
    int StartPosition,
    int LastPosition,
    IReadOnlyList<LegacyPostingDto> Postings);
