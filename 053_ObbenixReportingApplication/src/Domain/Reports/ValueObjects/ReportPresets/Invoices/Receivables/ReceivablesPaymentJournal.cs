/*
 * Holds options for a receivables payment journal: an extra title, a details toggle, a period and
 * a recap toggle. OnReset runs the base reset, then sets the period to the current fiscal year,
 * turns details on and turns recap off.
 */
#nullable enable

using Obbenix.Fa.BuildingBlocks.Presets;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.Base;

namespace Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.Invoices.Receivables;

internal class ReceivablesPaymentJournal : BaseReportPresets
{
    [StructuredJsonPath("additionalTitle")] public string AdditionalTitle { get; set; } = default!;
    [StructuredJsonPath("display.withDetails")] public bool WithDetails { get; set; }
    [StructuredJsonPath("period.dateFrom")] public DateOnly DateFrom { get; set; }
    [StructuredJsonPath("period.dateTo")] public DateOnly DateUntil { get; set; }
    [StructuredJsonPath("display.showRecap")] public bool ShowRecap { get; set; }

    protected override void OnReset(PresetsContext presetsContext)
    {
        base.OnReset(presetsContext);

        // Details start on, while recap starts off.
        WithDetails = true;

        AdditionalTitle = String.Empty;
        DateFrom = presetsContext.CurrentFiscalYear.DateFrom;
        DateUntil = presetsContext.CurrentFiscalYear.DateUntil;
        ShowRecap = false;
    }
}
