/*
 * Positional record for one Coa tree node; a null ParentId or AccountId means that link is absent,
 * and record equality compares all nine values.
 */
namespace Obbenix.Fa.Client.Framework.Framework.LegacyServices.Coas;

public record CoaTreeItem(
    int Id,
    string Code,
    string Name,
    CoaTreeItemType Type,
    int GroupId,
    bool IsInactive,
    int? AccountId,
    int? ParentId,
    bool Expanded);
