namespace Obbenix.Fa.Client.Framework.Framework.LegacyServices;

/// <summary>
/// Item in a cost center tree structure
/// </summary>
public record CostCenterTreeItem(int Id, string Code, string Name, string Comment, bool IsMethod, bool IsGroup, int GroupId, int? ParentId, int? AccountId);
