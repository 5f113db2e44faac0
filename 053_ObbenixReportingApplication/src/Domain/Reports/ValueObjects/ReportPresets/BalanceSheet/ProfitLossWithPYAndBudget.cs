/*
 * Profit and loss presets that add a budget range with a budget id and a previous-period range.
 * Reset sets the budget range to the current fiscal year and the previous range to the year chosen
 * by FiscalYear.GetPrevFiscalYear. It also sets the budget id to -1.
 */
using System;
using Obbenix.Fa.BuildingBlocks.Presets;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.Base;

namespace Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.BalanceSheet
{
    internal class ProfitLossWithPYAndBudget : BalanceSheetPresetsBase
    {
        [StructuredJsonPath("budget.dateFrom")]
        public DateOnly BudgetDateFrom { get; set; }

        [StructuredJsonPath("budget.dateTo")]
        public DateOnly BudgetDateUntil { get; set; }

        [StructuredJsonPath("previousPeriod.dateFrom")]
        public DateOnly PrevDateFrom { get; set; }

        [StructuredJsonPath("previousPeriod.dateTo")]
        public DateOnly PrevDateUntil { get; set; }

        [StructuredJsonPath("budget.budgetId")]
        public int BudgetFID { get; set; }

        protected override void OnReset(PresetsContext presetsContext)
        {
            base.OnReset(presetsContext);
            BudgetDateFrom = presetsContext.CurrentFiscalYear.DateFrom;
            BudgetDateUntil = presetsContext.CurrentFiscalYear.DateUntil;

            // The previous year comes from the context's list of fiscal years, in the same way as
            // in the profit and loss presets.
            var prevYear = FiscalYear.GetPrevFiscalYear(presetsContext.CurrentFiscalYear, presetsContext.FiscalYears);

            PrevDateFrom = prevYear.DateFrom;
            PrevDateUntil = prevYear.DateUntil;

            BudgetFID = -1;
        }
    }
}
