/*
 * Holds options for a general-ledger valuation report: a valuation date, an extra title and a
 * daily-rates switch. OnReset runs the base reset before setting its own defaults.
 */
#nullable enable

using Obbenix.Fa.BuildingBlocks.Presets;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.Base;

namespace Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.Gl;

internal class GlValuation : BaseReportPresets
{
    [StructuredJsonPath("valuationDate")] public DateOnly ValuationDate { get; set; }
    [StructuredJsonPath("additionalTitle")] public string AdditionalTitle { get; set; } = default!;
    [StructuredJsonPath("rates.useDailyRates")] public Boolean UsedailyRates { get; set; }

    protected override void OnReset(PresetsContext presetsContext)
    {
        base.OnReset(presetsContext);

        // Defaults to the start date of the current fiscal year, not its end date.
        ValuationDate = presetsContext.CurrentFiscalYear.DateFrom;
        AdditionalTitle = String.Empty;
        UsedailyRates = false;
    }
}
