/*
 * Holds options for a receivables reminder run: an extra title, a recap toggle and a not-confirmed
 * filter. OnReset clears the title, turns recap off and turns the filter on.
 */
#nullable enable

using Obbenix.Fa.BuildingBlocks.Presets;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.Base;

namespace Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.Invoices.Receivables;

internal class ReceivablesReminderRun : BaseReportPresets
{
    [StructuredJsonPath("additionalTitle")] public string AdditionalTitle { get; set; } = default!;
    [StructuredJsonPath("display.showRecap")] public bool ShowRecap { get; set; }
    [StructuredJsonPath("filters.showOnlyNotConfirmed")] public bool ShowOnlyNotConfirmed { get; set; }

    protected override void OnReset(PresetsContext presetsContext)
    {
        base.OnReset(presetsContext);

        AdditionalTitle = String.Empty;
        ShowRecap = false;
        // The not-confirmed filter starts on, unlike the recap.
        ShowOnlyNotConfirmed = true;
    }
}
