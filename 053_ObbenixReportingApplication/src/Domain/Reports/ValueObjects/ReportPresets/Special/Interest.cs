/*
 * Preset for the interest report on the chart-of-accounts base. It holds an account ID, a
 * foreign-currency amount switch and a period, all bound to structured JSON paths. OnReset sets
 * the account ID to -1, hides foreign-currency amounts and spans the period over the current
 * fiscal year.
 */
using System;
using Obbenix.Fa.BuildingBlocks.Presets;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.Base;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.Coas;


namespace Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.Special;

internal class Interest : BaseCoaReportPresets
{
    [StructuredJsonPath("accountId")]
    public int AccountFID { get; set; }

    [StructuredJsonPath("display.showForeignCurrencyAmount")]
    public bool ShowFCAmount { get; set; }

    [StructuredJsonPath("period.dateFrom")]
    public DateOnly DateFrom { get; set; }

    [StructuredJsonPath("period.dateTo")]
    public DateOnly DateUntil { get; set; }

    protected override void OnReset(PresetsContext presetsContext)
    {
        base.OnReset(presetsContext);
        AccountFID = -1;
        ShowFCAmount = false;
        DateFrom = presetsContext.CurrentFiscalYear.DateFrom;
        DateUntil = presetsContext.CurrentFiscalYear.DateUntil;
    }
}
