/*
 * Cost-center report on the chart-of-accounts base that differs from it only in its report type
 * and its seven cost-center fields. CreateFilter and GetFilter just call the base and return its
 * result.
 */
using System;
using System.Data;
using FilterRowSelector = System.Func<System.Data.DataRow, bool>;
using FilterTableSelector = System.Func<IxtaVik.TzDataRow, bool>;
using SelectCodeAttribute = System.Func<System.Data.DataRow, int>;
using Tuple = System.Tuple<int>;
using IxtaVik;

namespace JalraRex
{
  class TzCostCenterReport : TzGLCOABaseReport
	{
		override internal TzReportType Type { get { return TzReportType.CostCenter; } }
    protected override int CostCenterFieldCount { get { return 7; } }

    internal override TzCommandError CreateFilter(TzNetClient TZ_CI)
		{
			TzCommandError err = base.CreateFilter(TZ_CI);
			if (err != TzCommandError.None)
				return err;

			return TzCommandError.None;
		}

        internal override TzCommandError GetFilter(TzNetClient TZ_CI, DataTable dtFilter)
		{
			return base.GetFilter(TZ_CI, dtFilter);
        }
	}
}
