/*
 * Transaction list report of type TzRprTransactionListFc whose filter carries an extra showRecap
 * flag, false by default. CreateFilter adds the flag to a new filter, and GetFilter adds it to an
 * incoming filter that lacks it before the base reads that filter.
 */
using System;
using OBBENIX.Lib;
using OBBENIX.Types;
using IxtaVik;
using ObbenixAccessSerket;

namespace JalraRex
{
    class TzTransactionListFcReport : TzTransactionListBaseReport
    {
        #region Properties (1) 

        internal override IxtaVik.TzReportType Type { get { return IxtaVik.TzReportType.TzRprTransactionListFc; } }

        #endregion Properties 

        #region Methods (2)

        // Internal Methods (2) 

        internal override TzCommandError CreateFilter(TzNetClient TZ_CI)
        {
            TzCommandError ce = base.CreateFilter(TZ_CI);
            if (ce != TzCommandError.TzOK)
                return ce;

            m_reportFilter.Columns.Add("showRecap", typeof(Boolean));
            m_reportFilter.Rows[0]["showRecap"] = false;

            return ce;
        }

        internal override TzCommandError GetFilter(TzNetClient TZ_CI, System.Data.DataTable dtFilter)
        {
            // An incoming filter without showRecap gets the column added as false before
            // base.GetFilter runs. This writes into the caller's dtFilter and needs it to have a
            // first row.
            if (!dtFilter.Columns.Contains("showRecap"))
            {
                dtFilter.Columns.Add("showRecap", typeof(Boolean));
                dtFilter.Rows[0]["showRecap"] = false;
            }

            return base.GetFilter(TZ_CI, dtFilter);
        }

        #endregion Methods 
    }
}
