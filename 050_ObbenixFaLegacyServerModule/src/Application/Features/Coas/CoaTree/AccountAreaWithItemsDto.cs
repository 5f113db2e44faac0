/*
 * Carries an account area's id, name and type together with its read-only list of CoaTreeItemDto
 * items.
 */
namespace Obbenix.Fa.LegacyServer.Module.Application.Features.Coas.CoaTree;

public record AccountAreaWithItemsDto(
    int                            Id,
    string                         Name,
    AccountAreaType                Type,
    IReadOnlyList<CoaTreeItemDto>  Items);
