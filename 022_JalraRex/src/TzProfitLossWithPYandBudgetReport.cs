using System;
using OBBENIX.Lib;
using OBBENIX.Types;
using IxtaVik;
using ObbenixAccessSerket;

namespace JalraRex
{
    /// <summary>
    /// Profit and loss report showing the prior year and the budget next to the current figures.
    /// </summary>
    class TzProfitLossWithPYandBudgetReport : TzGLCOABaseReport
    {
        #region Properties (2) 

        internal override TzReportType Type { get { return TzReportType.TzRprProfitLossWithPYandBudget; } }
        /// <summary>
        /// We disable the budget-reset for the profit and loss reports, because
        /// the report shows three different years and a budget next to
        /// each other. The error which had to be solved was, that the budget
        /// of single entities in the hierarchy had been overwritten. 
        /// Therefore we disable the inheritance of the budget for this report.
        /// </summary>
        protected override bool ResetBudget { get { return false; } }

        #endregion Properties 
    }
}
