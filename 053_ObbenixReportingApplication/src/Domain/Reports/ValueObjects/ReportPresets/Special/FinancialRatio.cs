/*
 * Preset for the financial ratio report on the chart-of-accounts base. It holds a ratio tree ID
 * and two periods bound to structured JSON paths. OnReset sets the tree ID to -1, the period to
 * the current fiscal year and the previous period to the fiscal year that
 * FiscalYear.GetPrevFiscalYear returns before it.
 */
using System;
using Obbenix.Fa.BuildingBlocks.Presets;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.Base;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.Coas;


namespace Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.Special;

internal class FinancialRatio : BaseCoaReportPresets
{
    [StructuredJsonPath("financialRatioTreeId")]
    public int FrTreeFID { get; set; }

    [StructuredJsonPath("period.dateFrom")]
    public DateOnly DateFrom { get; set; }

    [StructuredJsonPath("period.dateTo")]
    public DateOnly DateUntil { get; set; }

    [StructuredJsonPath("previousPeriod.dateFrom")]
    public DateOnly PrevDateFrom { get; set; }

    [StructuredJsonPath("previousPeriod.dateTo")]
    public DateOnly PrevDateUntil { get; set; }

    protected override void OnReset(PresetsContext presetsContext)
    {
        base.OnReset(presetsContext);
        FrTreeFID = -1;
        DateFrom = presetsContext.CurrentFiscalYear.DateFrom;
        DateUntil = presetsContext.CurrentFiscalYear.DateUntil;
        // Both previous dates come from one lookup, so after a reset they always describe the same
        // fiscal year.
        var prevFiscalYear =
            FiscalYear.GetPrevFiscalYear(presetsContext.CurrentFiscalYear, presetsContext.FiscalYears);
        PrevDateFrom = prevFiscalYear.DateFrom;
        PrevDateUntil = prevFiscalYear.DateUntil;
    }
}
