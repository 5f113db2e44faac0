/*
 * Preset for the receivables maximum-reminders report. Its only own setting is an additional
 * title, bound to the additionalTitle path and reset to an empty string after the base defaults
 * are applied.
 */
using Obbenix.Fa.BuildingBlocks.Presets;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.Base;


namespace Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.Invoices.Receivables;

internal class ReceivablesMaximumReminders : BaseReportPresets
{
    [StructuredJsonPath("additionalTitle")]
    public string AdditionalTitle { get; set; }

    protected override void OnReset(PresetsContext presetsContext)
    {
        base.OnReset(presetsContext);
        AdditionalTitle = string.Empty;
    }
}
