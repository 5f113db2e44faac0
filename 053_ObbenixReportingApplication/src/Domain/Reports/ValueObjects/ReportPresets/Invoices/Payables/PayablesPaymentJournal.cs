/*
 * Holds options for a payables payment journal: an extra title, a period, a details toggle and a
 * recap toggle. OnReset runs the base reset, then sets the period to the current fiscal year,
 * turns details on and turns recap off.
 */
#nullable enable

using Obbenix.Fa.BuildingBlocks.Presets;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.Base;

namespace Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.Invoices.Payables;

internal class PayablesPaymentJournal : BaseReportPresets
{
    [StructuredJsonPath("additionalTitle")] public string AdditionalTitle { get; set; } = default!;
    [StructuredJsonPath("period.dateFrom")] public DateOnly DateFrom { get; set; }
    [StructuredJsonPath("period.dateTo")] public DateOnly DateUntil { get; set; }
    [StructuredJsonPath("display.withDetails")] public Boolean WithDetails { get; set; }
    [StructuredJsonPath("display.showRecap")] public Boolean ShowRecap { get; set; }

    protected override void OnReset(PresetsContext presetsContext)
    {
        base.OnReset(presetsContext);

        AdditionalTitle = String.Empty;
        DateFrom = presetsContext.CurrentFiscalYear.DateFrom;
        DateUntil = presetsContext.CurrentFiscalYear.DateUntil;
        // Details start on and recap starts off, the same defaults as the receivables payment
        // journal.
        WithDetails = true;
        ShowRecap = false;
    }
}
