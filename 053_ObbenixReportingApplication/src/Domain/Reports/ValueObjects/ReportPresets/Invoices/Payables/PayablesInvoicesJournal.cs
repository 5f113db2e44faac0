/*
 * Holds options for a payables invoices journal: a details toggle, an extra title and a recap
 * toggle. OnReset turns details on and recap off.
 */
#nullable enable

using Obbenix.Fa.BuildingBlocks.Presets;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.Base;

namespace Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.Invoices.Payables;

internal class PayablesInvoicesJournal : BaseReportPresets
{
    [StructuredJsonPath("display.withDetails")] public bool WithDetails { get; set; }
    [StructuredJsonPath("additionalTitle")] public string AdditionalTitle { get; set; } = default!;
    [StructuredJsonPath("display.showRecap")] public bool ShowRecap { get; set; }


    protected override void OnReset(PresetsContext presetsContext)
    {
        base.OnReset(presetsContext);

        // Details start switched on, unlike the recap.
        WithDetails = true;

        AdditionalTitle = String.Empty;
        ShowRecap = false;
    }
}
