/*
 * Extends the capital statement preset with an additional title and a previous-year period.
 * OnReset applies the base defaults first. It then sets the previous period to the start and end
 * dates of the fiscal year that FiscalYear.GetPrevFiscalYear returns for the context's current
 * fiscal year.
 */
using System;
using Obbenix.Fa.BuildingBlocks.Presets;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.Base;


namespace Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.Special;

internal class CapitalStatementWithPY : BaseCapitalStatement
{
    [StructuredJsonPath("additionalTitle")]
    public string AdditionalTitle { get; set; }

    [StructuredJsonPath("previousPeriod.dateFrom")]
    public DateOnly PrevDateFrom { get; set; }

    [StructuredJsonPath("previousPeriod.dateTo")]
    public DateOnly PrevDateUntil { get; set; }

    protected override void OnReset(PresetsContext presetsContext)
    {
        base.OnReset(presetsContext);
        AdditionalTitle = string.Empty;
        var prevFiscalYear =
            FiscalYear.GetPrevFiscalYear(presetsContext.CurrentFiscalYear, presetsContext.FiscalYears);
        PrevDateFrom = prevFiscalYear.DateFrom;
        PrevDateUntil = prevFiscalYear.DateUntil;
    }
}
