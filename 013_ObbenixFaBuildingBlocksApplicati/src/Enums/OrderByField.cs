namespace Obbenix.Fa.BuildingBlocks.Application.Enums;

/// <summary>
/// The field a list query is ordered by; None keeps the order the list comes in.
/// </summary>
public enum OrderByField
{
    None,
    Title
}
