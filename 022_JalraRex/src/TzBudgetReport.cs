/*
 * Sets up the budget form of the chart-of-accounts report by overriding settings of the base class
 * and then adjusting the filter row that the base builds. CreateFilter lets the base create the
 * filter first. It then switches off the four inclusion flags for empty items, zero accounts, zero
 * groups and zero counter results. While no account area is chosen (accAreaFID is -1), it fills in
 * a non-credit account area of the current client.
 */
using System;
using IxtaVik;

namespace JalraRex
{
	class TzBudgetReport : TzGLCOABaseReport
	{
		override internal TzReportType Type { get { return TzReportType.Budget; } }
        /// <summary>
        /// Twelve budget months, one cost-center field and previous-year cost-center data are
        /// switched on, while ResetBudget and RespectToBalance both return false.
        /// </summary>
        protected override int MaxBudgetMonthCount { get { return 12; } }
        protected override string Name2DependentFieldName { get { return "budget"; } }
        protected override int CostCenterFieldCount { get { return 1; } }
        protected override bool CostCenterWithPrevYear { get { return true; } }
        protected override bool ResetBudget { get { return false; } }
        protected override bool RespectToBalance { get { return false; } }

        internal override TzCommandError CreateFilter(TzNetClient TZ_CI)
		{
			// The base call must run first because it creates m_reportFilter and its first row,
			// which the lines below write into; any error from it is returned unchanged.
			TzCommandError err = base.CreateFilter(TZ_CI);
			if (err != TzCommandError.None)
				return err;

            m_reportFilter.Rows[0]["inclEmptyItem"] = false;
            m_reportFilter.Rows[0]["inclZeroAccount"] = false;
            m_reportFilter.Rows[0]["inclZeroGroup"] = false;
            m_reportFilter.Rows[0]["inclZeroCounterResult"] = false;

            // vorhandener Datensatz des Teilbilanzbereichs selektieren
            if ((int)FilterRow["accAreaFID"] == -1)
            {
              // This query runs only while accAreaFID is still -1 and reads just the ID column of
              // this client's account areas that are not credit areas.
              TzDBManager dbMan = new TzDBManager(TZ_CI, false);
              dbMan.Table = TzTable.AccountArea;
              dbMan.SelFlt = dbMan.SelFlt.Empty.AppendFlag(TzAccountAreaFilter.ID);
              dbMan.Criteria.Add(TzAccountAreaFilter.ClientFID, TzSQLOperator.Equal, TZ_CI.ClientID);
              dbMan.Criteria.Add(TzAccountAreaFilter.IsCreditArea, TzSQLOperator.Equal, false);
              TzDataTable dtAccountArea = null;
              err = dbMan.dbSelect(out dtAccountArea);
              if (err != TzCommandError.None)
                return err;
              // With no matching row the filter keeps -1; with several rows the first one returned
              // wins, in whatever order the query delivers them.
              if (dtAccountArea.Rows.Count > 0)
                  FilterRow["accAreaFID"] = dtAccountArea.Rows[0][TzAccountAreaFilter.ID].Value;
            }

			return TzCommandError.None;
		}
	}
}
