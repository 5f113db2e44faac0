namespace Obbenix.Fa.BuildingBlocks.Application.Filters;

/// <summary>
/// The page of a list query: Page counts from 1; a PageSize of 0 or less returns the whole list.
/// </summary>
public class ModifiedQuery
{
    public int Page { get; set; } = 1;
    public int PageSize { get; set; }
}
