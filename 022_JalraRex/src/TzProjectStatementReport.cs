/*
 * Turns the cost center statement into a project statement by setting IsProject. It also adds a
 * wholeProject flag to the filter, false by default, which IsProjectWhole reads back.
 */
using System;
using OBBENIX.Lib;
using OBBENIX.Types;
using IxtaVik;
using ObbenixAccessSerket;

namespace JalraRex
{
    class TzProjectStatementReport : JalraRex.TzCostCenterStatementReport
    {
        internal override IxtaVik.TzReportType Type { get { return IxtaVik.TzReportType.TzRprProjectStatement; } }
        protected override bool IsProject { get { return true; } }
        protected override bool IsProjectWhole { get { return (bool)FilterRow["wholeProject"]; } }

        internal override TzCommandError CreateFilter(TzNetClient TZ_CI)
        {
            TzCommandError ce = base.CreateFilter(TZ_CI);
            if (ce != TzCommandError.TzOK)
                return ce;
            // The flag is added only after the base filter succeeds, because its value is written
            // into the existing filter row.
            m_reportFilter.Columns.Add("wholeProject", typeof(bool));
            FilterRow["wholeProject"] = false;
            
            return TzCommandError.TzOK;
        }
    }
}
