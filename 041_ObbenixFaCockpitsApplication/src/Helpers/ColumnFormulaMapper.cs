/*
 * Maps custom column entities to DTOs and rewrites formula text so that bracketed column titles
 * become bracketed column IDs. The two helpers share no state, and either can be called alone.
 */
using System.Text.RegularExpressions;
using Obbenix.Fa.Cockpits.Application.Features;

namespace Obbenix.Fa.Cockpits.Application.Helpers;

public static class ColumnFormulaMapper
{
    /// <summary>
    /// Replaces column titles in formula with column IDs
    /// </summary>
    public static string ReplaceTitlesWithIds(string expression, IList<CustomColumnDto> columns)
    {
        // The lazy pattern stops each match at the first closing bracket, so "[A] + [B]" yields
        // two matches, "A" and "B", rather than one spanning both.
        return Regex.Replace(expression, @"\[(.*?)\]", match =>
        {
            var title = match.Groups[1].Value.Trim();
            // Matching is exact and case-sensitive after trimming. When titles repeat, the first
            // column in list order wins.
            var column = columns.FirstOrDefault(c => c.Title == title);
            // Unknown titles keep their original bracketed text, so "[Costs]" with no such column
            // stays "[Costs]" and no error is raised.
            return column == null ? match.Value : $"[{column.ColumnId}]";
        });
    }

    public static List<CustomColumnDto> MapToDto(List<Domain.Entities.CustomColumn> columns)
    {
        // Title is filled from the English localized name only, so formulas written with titles
        // must use the English names.
        return columns.Select(column => new CustomColumnDto()
        {
            Id = column.Id,
            CockpitId = column.CockpitId,
            Title = column.Name.EnValue,
            Name = Utilities.Localization.LocalizedStringDto.Of(column.Name),
            BudgetId = column.BudgetId,
            CostCenterId = column.CostCenterId,
            ColumnType = column.ColumnType,
            IsDefault = column.IsDefault,
            DisplayOrder = column.DisplayOrder,
            FiscalYear = column.FiscalYear,
            FromDate = column.FromDate,
            ToDate = column.ToDate,
            IsStatic = column.IsStatic,
            Formula = column.Formula,
            IsSelected = column.IsSelected,
            ColumnId = column.ColumnId
        }).ToList();
    }
}
