// The base of the other reports over the chart of accounts (the balance sheet beside the previous
// year, with or without the difference): the chart's items with both balances and their difference.
using System.Collections;
using System.Collections.Generic;
using System.Data;
using IxtaVik;

namespace JalraRex
{
    internal abstract class TzOtherCOABasedReport : TzOtherBaseReport
    {
        internal override TzCommandError CreateFilter(TzNetClient TZ_CI)
        {
            TzCommandError err = base.CreateFilter(TZ_CI);
            if (err != TzCommandError.None)
                return err;
            err = TzGLCOABaseReport.CreateCOAFilter(TZ_CI, m_reportFilter);
            if (err != TzCommandError.None)
                return err;
            return SetPreviousYearFilter(TZ_CI);
        }

        /// <summary>
        /// Every item of the chart with its balance in the period, in the previous period and the
        /// difference (balance - prevBalance), without the rows the filter hides.
        /// </summary>
        internal override TzCommandError GetDataMember(TzNetClient TZ_CI)
        {
            TzCommandError err = base.GetDataMember(TZ_CI);
            if (err != TzCommandError.None)
                return err;
            IList accountIDs;
            DataTable dtAccount, dtPrevAccount, dtTree;
            err = TzGLCOABaseReport.ReadAccountBalances(TZ_CI, FilterRow, out accountIDs, out dtAccount, out dtPrevAccount);
            if (err != TzCommandError.None)
                return err;
            err = TzGLCOABaseReport.BuildCOATree(TZ_CI, FilterRow, dtAccount, dtPrevAccount, new List<string>(), out dtTree);
            if (err != TzCommandError.None)
                return err;

            dtTree.Columns.Add("difference", typeof(decimal));
            foreach (DataRow row in dtTree.Rows)
                row["difference"] = (decimal)row["balance"] - (decimal)row["prevBalance"];
            TzGLCOABaseReport.SetReportNames(dtTree, "balance");
            TzGLCOABaseReport.RemoveEmptyRows(dtTree, FilterRow, new[] { "balance", "prevBalance" });

            m_dataMember = dtTree;
            return TzCommandError.None;
        }
    }
}
