/*
 * Holds two address-formatting flags for receivables reminders. OnReset runs the base reset and
 * then sets both flags to true.
 */
#nullable enable

using Obbenix.Fa.BuildingBlocks.Presets;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.Base;

namespace Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.Invoices.Receivables;

internal class ReceivablesReminders : BaseReportPresets
{
    [StructuredJsonPath("formatting.isAddressPositionLeft")] public bool IsLeftPosition { get; set; }
    [StructuredJsonPath("formatting.includeAddressInReport")] public bool InclAddressInReport { get; set; }

    protected override void OnReset(PresetsContext presetsContext)
    {
        base.OnReset(presetsContext);

        // The address starts positioned left and included in the report.
        IsLeftPosition = true;
        InclAddressInReport = true;
    }
}
