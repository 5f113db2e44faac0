/*
 * Account area with its type and its top-level chart-of-accounts tree items.
 */
using Obbenix.Fa.Shared;

namespace Obbenix.Fa.Rest.Client.Services.Coas;

public record AccountAreaWithItemsDto(int Id, string Name, AccountAreaType Type, IReadOnlyList<CoaTreeItemDto> Items);
