/*
 * Extends the multi-amount report filter with a from/to cost center range for each column and
 * fills in display names for those ranges. CreateFilter must run first. It adds five empty string
 * fields per column to the filter row, and GetFilter later reads them back. GetFilter resolves the
 * codes against the cost center table and the budget ids against the client's budget categories.
 * It then attaches both lookup tables to the outgoing filter.
 */
using System;
using OBBENIX.Lib;
using OBBENIX.Types;
using IxtaVik;
using ObbenixAccessSerket;
using System.Data;
using OBBENIX.Services;

namespace JalraRex
{
    class TzMultiCostCenterReport : TzMultiAmountReport
    {
        #region Properties (1) 

        internal override TzReportType Type { get { return TzReportType.TzRprMultiCostCenterFromTo; } }

        #endregion Properties 

        #region Methods (2) 

        // Internal Methods (2) 

        internal override TzCommandError CreateFilter(TzNetClient TZ_CI)
        {
            // The base filter must exist first, because every write below targets Rows[0] of
            // m_reportFilter. A base failure is passed through before any column is added.
            TzCommandError ce = base.CreateFilter(TZ_CI);
            if (ce != TzCommandError.TzOK)
                return ce;

            // Columns are numbered from 1 through ColumnCount inclusive, so with ColumnCount 3
            // this adds fifteen fields, columnFrom1 to columnNameTo3. DataColumnCollection.Add
            // throws on a name that already exists, so this may run only once per filter.
            for (int i = 1; i <= ColumnCount; i++)
            {
                m_reportFilter.Columns.Add("columnFrom" + i.ToString(), typeof(string));
                m_reportFilter.Rows[0]["columnFrom" + i.ToString()] = string.Empty;

                m_reportFilter.Columns.Add("columnTo" + i.ToString(), typeof(string));
                m_reportFilter.Rows[0]["columnTo" + i.ToString()] = string.Empty;

                m_reportFilter.Columns.Add("columns" + i.ToString(), typeof(string));
                m_reportFilter.Rows[0]["columns" + i.ToString()] = string.Empty;

                m_reportFilter.Columns.Add("columnNameFrom" + i.ToString(), typeof(string));
                m_reportFilter.Rows[0]["columnNameFrom" + i.ToString()] = string.Empty;

                m_reportFilter.Columns.Add("columnNameTo" + i.ToString(), typeof(string));
                m_reportFilter.Rows[0]["columnNameTo" + i.ToString()] = string.Empty;
            }
            return TzCommandError.TzOK;
        }

        internal override TzCommandError GetFilter(TzNetClient TZ_CI, DataTable dtFilter)
        {
            TzCommandError ce = base.GetFilter(TZ_CI, dtFilter);
            if (ce != TzCommandError.TzOK)
                return ce;

            TzDBManager DBMgr = new TzDBManager(TZ_CI);
            DataTable dtCccTable = null;
            // Loads the cost center table that is searched by code below to turn the from/to codes
            // into names.
            ce = TZ_CI.GetCostCenterTable(true, false, true, true, ref dtCccTable);
            if (ce != TzCommandError.TzOK)
                return ce;

            DataTable dtBudgetTable = null;

            // Reads every field of the budget categories defined for the current client. The
            // result is searched by budgetID below and is also sent out with the filter.
            DBMgr.Table = TzTable.CameralisticCategory;
            DBMgr.SelFlt = DBMgr.SelFlt.All;
            DBMgr.Criteria.Add(TzBudgetFrnFilter.BeDefby0, TzSQLOperator.EqualTo, TZ_CI.ClientID, true);
            ce = DBMgr.dbSelect(out dtBudgetTable);
            if (ce != TzCommandError.TzOK)
                return ce;

            // The table is renamed before it is attached, so it goes out under the name
            // AllBudgets.
            dtBudgetTable.TableName = "AllBudgets";

            for (int i = 1; i <= ColumnCount; i++)
            {
                string sColFrom = (string)(m_reportFilter.Rows[0]["columnFrom" + i.ToString()]);
                string sColTo = (string)(m_reportFilter.Rows[0]["columnTo" + i.ToString()]);
                if (!m_reportFilter.Columns.Contains("columns" + i.ToString()))
                    m_reportFilter.Rows[0]["columns" + i.ToString()] = string.Empty;

                // Only columns whose columnType is 2 and whose columnItemFID is set (not -1) take
                // their columnName from the budget table. If no budget has that id, the existing
                // columnName stays.
                if ((int)this.FilterRow["columnType" + i.ToString()] == 2 && ((int)this.FilterRow["columnItemFID" + i.ToString()] != -1))
                {
                    DataRow[] rows = dtBudgetTable.Select("budgetID = " + this.FilterRow["columnItemFID" + i.ToString()]?.ToString());
                    if (rows.Length > 0)
                    {
                        this.FilterRow["columnName" + i.ToString()] = rows[0]["name"];
                    }
                }

                if (sColFrom.Trim() != string.Empty)
                {
                    // Single quotes are doubled to fit DataTable.Select string syntax, so a code
                    // written O'B becomes the literal 'O''B'. Only an exact match on the trimmed
                    // code gives a name; an unknown code leaves columnNameFrom empty.
                    DataRow[] rows = dtCccTable.Select("code = '" + sColFrom.Trim().Replace("'", "''") + "'");
                    if (rows.Length > 0)
                    {
                        m_reportFilter.Rows[0]["columnNameFrom" + i.ToString()] = rows[0]["name"];
                    }
                }

                if (sColTo.Trim() != string.Empty)
                {
                    // The upper bound of the range uses the same lookup. From and to are resolved
                    // independently, so either one may get a name while the other stays empty.
                    DataRow[] rows = dtCccTable.Select("code = '" + sColTo.Trim().Replace("'", "''") + "'");
                    if (rows.Length > 0)
                    {
                        m_reportFilter.Rows[0]["columnNameTo" + i.ToString()] = rows[0]["name"];
                    }
                }
            }
            // Both lookup tables go out with the filter only after all names have been set.
            AddOutReportFilterTable(TZ_CI, dtCccTable);
            AddOutReportFilterTable(TZ_CI, dtBudgetTable);

            // At this point ce still holds TzOK from the last checked select.
            return ce;
        }

        #endregion Methods 
    }
}
