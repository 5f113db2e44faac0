/*
 * Holds the shared settings for turnover reports that compare three periods, bound to structured
 * JSON paths. OnReset fills period 1 with the current fiscal year, then uses
 * FiscalYear.GetPrevFiscalYear to fill period 2 with the year before it and period 3 with the year
 * before that. OnPrepareSavedDictionary turns an older saved boolean, orderByRevenue, into the
 * OrderBy value before the base handles the saved presets.
 */
using System;
using System.Collections.Generic;
using Obbenix.Fa.BuildingBlocks.Presets;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.Base;


namespace Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.Invoices;

internal abstract class Turnover : BaseReportPresets
{
    [StructuredJsonPath("period1.dateFrom")]
    public DateOnly DateFrom1 { get; set; }

    [StructuredJsonPath("period1.dateTo")]
    public DateOnly DateUntil1 { get; set; }

    [StructuredJsonPath("period2.dateFrom")]
    public DateOnly DateFrom2 { get; set; }

    [StructuredJsonPath("period2.dateTo")]
    public DateOnly DateUntil2 { get; set; }

    [StructuredJsonPath("period3.dateFrom")]
    public DateOnly DateFrom3 { get; set; }

    [StructuredJsonPath("period3.dateTo")]
    public DateOnly DateUntil3 { get; set; }

    [StructuredJsonPath("display.withDetails")]
    public bool WithDetails { get; set; }

    [StructuredJsonPath("turnover.includeVAT")]
    public bool TurnoverIncludeVAT { get; set; }

    [StructuredJsonPath("filters.includeZeroTurnoverParties")]
    public bool IncludeZeroTurnoverParties { get; set; }

    [StructuredJsonPath("sorting.orderBy")]
    public int OrderBy { get; set; }

    [StructuredJsonPath("display.showRecap")]
    public bool ShowRecap { get; set; }

    protected override void OnReset(PresetsContext presetsContext)
    {
        base.OnReset(presetsContext);
        OrderBy = 3;
        DateFrom1 = presetsContext.CurrentFiscalYear.DateFrom;
        DateUntil1 = presetsContext.CurrentFiscalYear.DateUntil;
        var prevFiscalYear =
            FiscalYear.GetPrevFiscalYear(presetsContext.CurrentFiscalYear, presetsContext.FiscalYears);
        DateFrom2 = prevFiscalYear.DateFrom;
        DateUntil2 = prevFiscalYear.DateUntil;
        // This lookup starts from the previous year found above, not from the current year, so the
        // three periods cover three successive fiscal years.
        var prevFiscalYear3 = FiscalYear.GetPrevFiscalYear(prevFiscalYear, presetsContext.FiscalYears);
        DateFrom3 = prevFiscalYear3.DateFrom;
        DateUntil3 = prevFiscalYear3.DateUntil;
        WithDetails = false;
        TurnoverIncludeVAT = false;
        IncludeZeroTurnoverParties = false;
        ShowRecap = false;
    }

    protected override void OnPrepareSavedDictionary(IDictionary<string, object> savedPresets,
        PresetsContext presetsContext)
    {
        // Example: orderByRevenue true sets OrderBy to 2, while false or a non-bool value leaves
        // OrderBy as it is. In every case the key is removed before the base call, so the base
        // never receives it.
        if (savedPresets.TryGetValue("orderByRevenue", out var orderBy))
        {
            if (orderBy is bool && (bool)orderBy)
                OrderBy = 2;
            savedPresets.Remove("orderByRevenue");
        }

        base.OnPrepareSavedDictionary(savedPresets, presetsContext);
    }
}
