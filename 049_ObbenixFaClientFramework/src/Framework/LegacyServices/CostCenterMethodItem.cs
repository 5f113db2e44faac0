namespace Obbenix.Fa.Client.Framework.Framework.LegacyServices;

/// <summary>
/// Method item with percentage
/// </summary>
public record CostCenterMethodItem(CostCenterTreeItem Item, decimal Percentage);
