/*
 * Configures the general ledger base report for a single project. It uses one cost center field
 * taken from project cost centers, with no previous-year cost center comparison and no balance
 * handling. CreateFilter adds the wholeProject flag, false by default, which IsProjectWhole reads
 * back from the filter row.
 */
using System;
using OBBENIX.Lib;
using OBBENIX.Types;
using IxtaVik;
using ObbenixAccessSerket;

namespace JalraRex
{
    class TzProjectSingleReport : TzGLCOABaseReport
    {
        internal override IxtaVik.TzReportType Type { get { return IxtaVik.TzReportType.TzRprSingleProject; } }
        protected override int CostCenterFieldCount { get { return 1; } }
        protected override bool IsProjectCostCenters { get { return true; } }
        /// <summary>
        /// The cast needs a bool in wholeProject. The value is therefore only readable after
        /// CreateFilter has added the column, or when a supplied filter carries it.
        /// </summary>
        protected override bool IsProjectWhole { get { return (bool)FilterRow["wholeProject"]; } }

        internal override TzCommandError CreateFilter(TzNetClient TZ_CI)
        {
            TzCommandError ce = base.CreateFilter(TZ_CI);
            if (ce != TzCommandError.TzOK)
                return ce;
            m_reportFilter.Columns.Add("wholeProject", typeof(bool));
            FilterRow["wholeProject"] = false;
            return TzCommandError.TzOK;
        }

        /// <value>
        /// <c>true</c> if [cost center with previous year]; otherwise, <c>false</c>.
        /// </value>
        protected override bool CostCenterWithPrevYear { get { return false; } }

        protected override bool RespectToBalance { get { return false; } }
    }
}
