/*
 * Holds options for the Fc variant of the general-ledger transaction list: the same period, title
 * and transaction-type fields as the plain list, plus a recap toggle under display.showRecap.
 * OnReset runs the base reset and then applies this class's defaults.
 */
#nullable enable

using Obbenix.Fa.BuildingBlocks.Presets;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.Base;

namespace Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.Gl;

internal class GlTransactionListFc : BaseReportPresets
{
    [StructuredJsonPath("period.dateFrom")] public DateOnly DateFrom { get; set; }
    [StructuredJsonPath("period.dateTo")] public DateOnly DateUntil { get; set; }
    [StructuredJsonPath("additionalTitle")] public string AdditionalTitle { get; set; } = default!;
    [StructuredJsonPath("filters.transactionTypeId")] public int TransactionTypeFID { get; set; }
    [StructuredJsonPath("display.showRecap")] public bool ShowRecap { get; set; }

    protected override void OnReset(PresetsContext presetsContext)
    {
        base.OnReset(presetsContext);

        // The period spans the current fiscal year; the transaction type resets to -1 and the
        // recap to false, matching the plain list's defaults.
        DateFrom = presetsContext.CurrentFiscalYear.DateFrom;
        DateUntil = presetsContext.CurrentFiscalYear.DateUntil;
        AdditionalTitle = String.Empty;
        TransactionTypeFID = -1;
        ShowRecap = false;
    }
}
