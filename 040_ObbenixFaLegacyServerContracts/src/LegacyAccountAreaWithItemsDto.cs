/*
 * Account area record bundled with its read-only list of tree items.
 */
using System.Collections.Generic;

namespace Obbenix.Fa.LegacyServer.Contracts;

public record LegacyAccountAreaWithItemsDto(
    int Id,
    string Name,
    int Type,
    IReadOnlyList<LegacyCoaTreeItemDto> Items);
