/*
 * Describes one cockpit column: its cockpit, localized name, type, display order, selection flags,
 * and optional fiscal year, date range, formula, budget and cost center.
 */
using Obbenix.Fa.Rest.Client.Common;

namespace Obbenix.Fa.Rest.Client.Services.Cockpits.Column;

public record CustomColumnDto(
    Guid Id,
    Guid CockpitId,
    string Title,
    LocalizedStringDto Name,
    ColumnTypes ColumnType,
    bool IsDefault,
    int DisplayOrder,
    int? FiscalYear,
    bool IsStatic,
    DateTime? FromDate,
    DateTime? ToDate,
    string? Formula,
    int? BudgetId,
    int? CostCenterId,
    bool IsSelected,
    Guid ColumnId
);
