/*
 * Output tree node: one item's fields, with Type as an enum, its ordered child nodes and its
 * counter details.
 */
using System.Collections.Generic;

namespace Obbenix.Fa.LegacyServer.Module.Application.Features.Coas.CoaTree;

public record CoaTreeItemDto(
    int Id,
    string Code,
    string Name,
    CoaTreeItemType Type,
    bool IsInactive,
    int AccountId,
    bool IsCredit,
    bool IsExpanded,
    IReadOnlyList<CoaTreeItemDto> Children,
    IReadOnlyList<CounterDetail> CounterDetails);
