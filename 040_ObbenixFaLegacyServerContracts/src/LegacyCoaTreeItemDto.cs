/*
 * Recursive node whose Children hold further items, plus read-only counter details.
 */
using System.Collections.Generic;

namespace Obbenix.Fa.LegacyServer.Contracts;

/// <summary>
/// Generated record equality compares list references, not list contents.
/// </summary>
public record LegacyCoaTreeItemDto(
    int Id,
    string Code,
    string Name,
    int Type,
    bool IsInactive,
    int AccountId,
    bool IsCredit,
    bool IsExpanded,
    IReadOnlyList<LegacyCoaTreeItemDto> Children,
    IReadOnlyList<LegacyCoaCounterDetailDto> CounterDetails);
