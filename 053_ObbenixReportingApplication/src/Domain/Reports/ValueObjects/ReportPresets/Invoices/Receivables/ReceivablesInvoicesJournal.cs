/*
 * Preset for the receivables invoices journal, holding an additional title, a details switch and a
 * recap switch bound to structured JSON paths. After the base defaults, OnReset turns details on
 * and the recap off.
 */
using Obbenix.Fa.BuildingBlocks.Presets;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.Base;


namespace Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.Invoices.Receivables;

internal class ReceivablesInvoicesJournal : BaseReportPresets
{
    [StructuredJsonPath("additionalTitle")]
    public string AdditionalTitle { get; set; }

    [StructuredJsonPath("display.withDetails")]
    public bool WithDetails { get; set; }

    [StructuredJsonPath("display.showRecap")]
    public bool ShowRecap { get; set; }

    protected override void OnReset(PresetsContext presetsContext)
    {
        base.OnReset(presetsContext);
        WithDetails = true;
        AdditionalTitle = string.Empty;
        ShowRecap = false;
    }
}
