/*
 * An immutable cost-center tree node whose type and label are derived from its flags and code.
 */
namespace Obbenix.Fa.Client.Framework.Common.Model;

public record CostCenterTreeItemModel(int Id, string? Code, string Name, string? Comment, bool IsMethod, bool IsGroup, int GroupId, int? ParentId, int? AccountId)
{
    /// <summary>
    /// IsGroup takes precedence over IsMethod, so a node with both set is a Group.
    /// </summary>
    public CostCenterItemType Type => this is { IsGroup: true } ? CostCenterItemType.Group : this is { IsMethod: true } ? CostCenterItemType.Method : CostCenterItemType.CostCenter;
    public string Label => string.IsNullOrWhiteSpace(Code) ? Name : Code + " - " + Name;
}
