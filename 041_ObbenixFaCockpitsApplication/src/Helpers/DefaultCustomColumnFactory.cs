/*
 * Builds the three default columns for a balance cockpit: one balance column for the given fiscal
 * year, one for the year before, and one formula column that subtracts the second from the first.
 * The two balance ColumnIds are generated first so that the formula text can embed them before any
 * column exists. Column labels come from localized resources for each of the four supported
 * cultures.
 */
using System;
using System.Collections.Generic;
using Obbenix.Fa.Cockpits.Application.Features;
using Obbenix.Fa.Cockpits.Application.Interfaces;
using Obbenix.Fa.Cockpits.Application.Resources.Localization;
using Obbenix.Fa.Cockpits.Domain.Entities;
using Obbenix.Fa.Rest.Client.Services.Cockpits;
using Obbenix.Fa.Cockpits.Utilities.Localization;

namespace Obbenix.Fa.Cockpits.Application.Helpers;

public static class DefaultCustomColumnFactory
{
    public static IList<CustomColumn> CreateDefaultColumns(Guid balanceCockpitId, FiscalYear lastFiscalYear)
    {
        // These are ColumnIds, not entity Ids, and the formula refers to columns by ColumnId, in
        // the same bracketed form that ReplaceTitlesWithIds produces.
        Guid currentColumnId = Guid.NewGuid();
        Guid prevYearColumnId = Guid.NewGuid();

        // If these IDs changed after this line, the formula would point at no column, so each one
        // must be passed as the matching column's ColumnId below.
        string formula = $"[{currentColumnId}] - [{prevYearColumnId}]";

        // The previous-year column uses the fiscal year's start and end dates, each moved back one
        // year with AddYears(-1), so the span keeps the same length.
        return new List<CustomColumn>
        {
            CustomColumn.Create(
                Guid.NewGuid(),
                ReadAllLanguages("DefaultCustomColumnBalance"),
                balanceCockpitId,
                null,
                null,
                ColumnTypes.Balance,
                true,
                1,
                0,
                false,
                lastFiscalYear.DateFrom,
                lastFiscalYear.DateUntil,
                "",
                true,
                currentColumnId),

            CustomColumn.Create(
                Guid.NewGuid(),
                ReadAllLanguages("DefaultCustomColumnPrevBalance"),
                balanceCockpitId,
                null,
                null,
                ColumnTypes.Balance,
                true,
                2,
                -1,
                false,
                lastFiscalYear.DateFrom.AddYears(-1),
                lastFiscalYear.DateUntil.AddYears(-1),
                "",
                true,
                prevYearColumnId),

            CustomColumn.Create(
                Guid.NewGuid(),
                ReadAllLanguages("DefaultCustomColumnFormula"),
                balanceCockpitId,
                null,
                null,
                ColumnTypes.Formula,
                true,
                3,
                null,
                false,
                null,
                null,
                formula,
                true,
                Guid.NewGuid())
        };
    }

    /// <summary>
    /// Each lookup asks for the resource in a specific culture. A missing translation becomes an
    /// empty string rather than null, so LocalizedString never receives null values.
    /// </summary>
    private static LocalizedString ReadAllLanguages(string resourceKey)
    {
        var rm = Localization.ResourceManager;
        string de = rm.GetString(resourceKey, new System.Globalization.CultureInfo("de")) ?? string.Empty;
        string en = rm.GetString(resourceKey, new System.Globalization.CultureInfo("en")) ?? string.Empty;
        string fr = rm.GetString(resourceKey, new System.Globalization.CultureInfo("fr")) ?? string.Empty;
        string it = rm.GetString(resourceKey, new System.Globalization.CultureInfo("it")) ?? string.Empty;
        return new LocalizedString(de, en, fr, it);
    }
}
