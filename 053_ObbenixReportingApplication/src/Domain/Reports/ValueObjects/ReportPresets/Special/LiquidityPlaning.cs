/*
 * Preset for liquidity planning on the chart-of-accounts base. It holds six due periods, a switch
 * for entries that are not authorized, and a value date. OnReset includes the non-authorized
 * entries, sets the value date to the context's current date and fills the six day counts.
 */
using System;
using Obbenix.Fa.BuildingBlocks.Presets;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.Base;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.Coas;


namespace Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.Special;

internal class LiquidityPlaning : BaseCoaReportPresets
{
    [StructuredJsonPath("duePeriods.period0.daysWithin")]
    public int DueWithnDays0 { get; set; }

    [StructuredJsonPath("duePeriods.period1.daysWithin")]
    public int DueWithnDays1 { get; set; }

    [StructuredJsonPath("duePeriods.period2.daysWithin")]
    public int DueWithnDays2 { get; set; }

    [StructuredJsonPath("duePeriods.period3.daysWithin")]
    public int DueWithnDays3 { get; set; }

    [StructuredJsonPath("duePeriods.period4.daysWithin")]
    public int DueWithnDays4 { get; set; }

    [StructuredJsonPath("duePeriods.period5.daysWithin")]
    public int DueWithnDays5 { get; set; }

    [StructuredJsonPath("filters.includeNotAuthorized")]
    public bool InclNotAuthorized { get; set; }

    [StructuredJsonPath("valueDate")]
    public DateOnly ValueDate { get; set; }

    protected override void OnReset(PresetsContext presetsContext)
    {
        base.OnReset(presetsContext);
        InclNotAuthorized = true;
        ValueDate = presetsContext.DateTime.NowDateOnly;
        // The day limits rise in steps of 10, from 10 for period0 to 60 for period5, and each one
        // sits under its own duePeriods.periodN.daysWithin path.
        DueWithnDays0 = 10;
        DueWithnDays1 = 20;
        DueWithnDays2 = 30;
        DueWithnDays3 = 40;
        DueWithnDays4 = 50;
        DueWithnDays5 = 60;
    }
}
