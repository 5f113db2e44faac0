/*
 * Profit and loss presets that add a previous-period range. Reset turns that range on and fills it
 * with the fiscal year that FiscalYear.GetPrevFiscalYear picks, based on the current year and the
 * list of fiscal years in the context.
 */
using System;
using Obbenix.Fa.BuildingBlocks.Presets;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.Base;

namespace Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.BalanceSheet
{
    internal class ProfitLossPresets : BalanceSheetPresetsBase
    {

        [StructuredJsonPath("previousPeriod.useCustom")]
        public bool UseForPreviousYear { get; set; }

        [StructuredJsonPath("previousPeriod.dateFrom")]
        public DateOnly PrevDateFrom { get; set; }

        [StructuredJsonPath("previousPeriod.dateTo")]
        public DateOnly PrevDateUntil { get; set; }

        protected override void OnReset(PresetsContext presetsContext)
        {
            // The base reset runs first, and the previous-period fields are then filled on top of
            // its result.
            base.OnReset(presetsContext);

            UseForPreviousYear = true;

            var prevYear = FiscalYear.GetPrevFiscalYear(presetsContext.CurrentFiscalYear, presetsContext.FiscalYears);

            PrevDateFrom = prevYear.DateFrom;
            PrevDateUntil = prevYear.DateUntil;
        }
    }
}
