/*
 * Flat input row for one tree item, where GroupId holds the owning item's Id and ParentId holds
 * the preceding sibling's Id.
 */
namespace Obbenix.Fa.LegacyServer.Module.Application.Features.Coas.CoaTree;

public record CoaTreeItemSource(
    int Id,
    string Code,
    string Name,
    byte Type,
    bool IsInactive,
    int AccountId,
    bool IsCredit,
    int ParentId,
    int GroupId,
    int AccountAreaId,
    string AccountAreaName,
    int AccountAreaType,
    bool IsExpanded);
