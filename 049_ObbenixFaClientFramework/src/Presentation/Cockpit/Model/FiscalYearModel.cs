/*
 * Immutable record of a fiscal year's id, year, name, date range and default budget id.
 */
using System;

namespace Obbenix.Fa.Client.Framework.Presentation.Cockpit.Model;

public record FiscalYearModel(
    int Id,
    int Year,
    string Name,
    DateTime DateFrom,
    DateTime DateUntil,
    int DefaultBudgetId);
