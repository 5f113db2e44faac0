/*
 * Single-cost-center variants of the chart-of-accounts base report that differ only in overridden
 * settings: one cost-center field, previous-year data and no budget reset. One subclass forces
 * useForPreviousYear to true in the incoming filter table before the base GetFilter reads it.
 * Another sets UseCCIsEmpty and takes Name2DependentFieldName from GetCostCenterFieldName(1,
 * false).
 */
using System;
using System.Data;
using IxtaVik;

namespace JalraRex
{
	class TzCostCenterSingleReport : TzGLCOABaseReport
	{
		override internal TzReportType Type { get { return TzReportType.CostCenterWithPrevYear; } }
        protected override int CostCenterFieldCount { get { return 1; } }
        protected override bool CostCenterWithPrevYear { get { return true; } }
        protected override bool ResetBudget { get { return false; } }
	}

	//FR72-3B begin
	class TzCostCenterSinglePYandBudgetReport : TzCostCenterSingleReport
	{
		override internal TzReportType Type { get { return TzReportType.CostCenterWithPrevYearAndBudget; } }
		protected override bool RespectToBalance { get { return false; } }

		internal override TzCommandError GetFilter(TzNetClient TZ_CI, DataTable dtFilter)
		{
			// The column is added only if it is missing, but its value is always set to true in
			// Rows[0], so the filter table must already hold a row.
			if (!dtFilter.Columns.Contains("useForPreviousYear"))
				dtFilter.Columns.Add("useForPreviousYear", typeof(bool));
			dtFilter.Rows[0]["useForPreviousYear"] = true;

			return base.GetFilter(TZ_CI, dtFilter);
		}
	}
	//FR72-3B end

	//H20B
	class TzCostCenterSingleOnlyCCReport : TzCostCenterSingleReport
	{
		override internal TzReportType Type { get { return TzReportType.CostCenterWithYearCCOnly; } }

		protected override bool UseCCIsEmpty { get { return true; } }

		protected override string Name2DependentFieldName { get { return GetCostCenterFieldName(1, false); } }

		protected override bool RespectToBalance { get { return false; } } //FR72-3B
	}
}
