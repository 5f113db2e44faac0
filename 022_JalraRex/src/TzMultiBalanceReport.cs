/*
 * Multi-column balance report that adds a per-slot cash-flow flag and a display name to the amount
 * report's filter. GetFilter runs the base first, which loads the client's fiscal years. It then
 * loads the client's budgets and names each slot after the fiscal year of a Balance slot or the
 * budget of a BudgetValue slot.
 */
using IxtaVik;
using System;
using System.Data;

namespace JalraRex
{
    internal class TzMultiBalanceReport : TzMultiAmountReport
    {
        internal override TzReportType Type
        {
            get { return TzReportType.GL_MultiBalanceReport; }
        }

        internal override TzCommandError CreateFilter(TzNetClient TZ_CI)
        {
            TzCommandError eCommand = base.CreateFilter(TZ_CI);
            if (eCommand != TzCommandError.None)
                return eCommand;

            // columnIsCFN is read by the Balance case of OnFillAmountFields to choose balanceCF
            // over balance.
            for (int index = 1; index <= ColumnCount; index++)
            {
                m_reportFilter.Columns.Add("columnIsCF" + index.ToString(), typeof(bool));
                m_reportFilter.Rows[0]["columnIsCF" + index.ToString()] = false;
            }

            for (int index = 1; index <= ColumnCount; index++)
            {
                m_reportFilter.Columns.Add("columnName" + index.ToString(), typeof(string));
                m_reportFilter.Rows[0]["columnName" + index.ToString()] = string.Empty;
            }
            return TzCommandError.None;
        }

        internal override TzCommandError GetFilter(TzNetClient TZ_CI, DataTable dtFilter)
        {
            TzCommandError eCommand = base.GetFilter(TZ_CI, dtFilter);
            if (eCommand != TzCommandError.None)
                return eCommand;

            // fix all coloumn budget names
            TzDBManager dbManager = new TzDBManager(TZ_CI);
            DataTable dtAllBudgets = null;
            dbManager.Table = TzTable.Budget;
            dbManager.SelFlt = dbManager.SelFlt.All;
            dbManager.Criteria.Add(TzBudgetFrnFilter.clientFID, TzSQLOperator.EqualTo, TZ_CI.ClientID);
            eCommand = dbManager.dbSelect(out dtAllBudgets);
            if (eCommand != TzCommandError.None)
                return eCommand;
            dtAllBudgets.TableName = "AllBudgets";

            for (int i = 1; i <= ColumnCount; i++)
            {
                // Each name is cleared first, so slots of other types, slots with a -1 id, and ids
                // with no matching row all end with an empty name.
                FilterRow["columnName" + i.ToString()] = string.Empty;
                TzAmountReportColumnType _cType = (TzAmountReportColumnType)FilterRow["columnType" + i.ToString()];
                switch (_cType)
                {
                    case TzAmountReportColumnType.Balance:
                        if ((int)FilterRow["fiscalYearFID" + i.ToString()] == -1)
                            continue;
                        // dtFiscalYear was filled by the base GetFilter just before, so it holds
                        // all of the client's fiscal years.
                        DataRow[] arFY = dtFiscalYear.Select("fiscalYearID = " + FilterRow["fiscalYearFID" + i.ToString()]?.ToString());
                        if (arFY.Length == 0)
                            continue;

                        FilterRow["columnName" + i.ToString()] = arFY[0]["name"];
                        break;
                    case TzAmountReportColumnType.BudgetValue:
                        // separated budget filter
                        if ((int)FilterRow["columnItemFID" + i.ToString()] == -1)
                            continue;

                        DataRow[] arBudget = dtAllBudgets.Select("budgetID = " + FilterRow["columnItemFID" + i.ToString()]?.ToString());
                        if (arBudget.Length != 0)
                            FilterRow["columnName" + i.ToString()] = arBudget[0]["name"];
                        break;
                    default:
                        continue;
                }
            }

            // The budget list goes to the filter output under the name AllBudgets.
            TzReportBase.AddOutReportFilterTable(TZ_CI, dtAllBudgets);
            return eCommand;
        }
    }
}
