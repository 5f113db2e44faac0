/*
 * Builds the data behind a chart-of-accounts grid. GetCOAGrid loads the chart, the account area,
 * the accounts for the current and previous fiscal year, the fiscal-year ranges and the client's
 * grid column definitions. It then computes one decimal "amountN" column per grid column and hands
 * the account tables to FillCOABalance, which turns them into sorted tree rows. A final pass fills
 * the columns of type 4. GetColumnName and GetCOAStringBuilder both number columns by their
 * 1-based row position, so captions such as [dateFrom2] and the column "amount2" refer to the same
 * grid column. AddCOAGridColumn stores one column definition and renumbers the positions of the
 * others.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using IxtaVik;

namespace JalraRex
{
    /// <summary>
	/// sql transactions for central tables
    /// </summary>
    internal partial class OnAT : SQLTransaction
    {
        #region "Kontorahmenkonfigurator"

        /// <summary>
        /// Replaces both ref tables: dtGridSchema holds one metadata row per grid column, and
        /// dtCOATreeView holds the chart tree with an amount column per grid column. Returns the
        /// first non-Ok error of any query or helper, and eCOADatabaseEmpty when no chart matches.
        /// A single dbManager is reconfigured for every query below.
        /// </summary>
        public static TzCommandError GetCOAGrid(TzNetClient TZ_CI,
            int coaFID, int coaViewFID, int accAreaFID,
            ref DataTable dtCOATreeView, ref DataTable dtGridSchema)
        {
            TzCommandError TZError = TzCommandError.Ok;
            TzDBManager dbManager = new TzDBManager(TZ_CI);
            TzDataTable dtCOA;
            dbManager.Table = TzTable.eCOA;
            dbManager.SelFlt = dbManager.SelFlt.All;
            dbManager.Criteria.Add(TzCOAFilter.eClientFID, TzSQLOperator.eEqual,
                TZ_CI.ClientID, true);
            // A coaFID of -1 selects the client's default chart instead of a chart with that ID.
            if (coaFID == -1)
                dbManager.Criteria.Add(TzCOAFilter.eIsDefault, TzSQLOperator.eEqual, true, true);
            else
                dbManager.Criteria.Add(TzCOAFilter.eID, TzSQLOperator.eEqual, coaFID, true);
            TZError = dbManager.dbSelect(out dtCOA);
            if (TZError != TzCommandError.Ok) return TZError;

            TzDataTable dtAccArea;
            dbManager.Table = TzTable.eAccountArea;
            dbManager.SelFlt = dbManager.SelFlt.All;
            dbManager.Criteria.Add(TzAccountAreaFilter.eID, TzSQLOperator.eEqual,
                accAreaFID, true);
            TZError = dbManager.dbSelect(out dtAccArea);
            if (TZError != TzCommandError.Ok) return TZError;

            // When no chart row matched, the method stops here, before any account data is loaded.
            if (dtCOA.Rows.Count == 0) return TzCommandError.eCOADatabaseEmpty;

            DataTable dtAccounts;
            dbManager.Table = TzTable.eAccount;
            dbManager.SelFlt = dbManager.SelFlt.All;
            dbManager.FrnFlt = dbManager.FrnFlt.Empty |
                TzAccountFrnFilter.eClientAccountNo |
                TzAccountFrnFilter.eAccountProp;
            dbManager.Criteria.Add(TzAccountFrnFilter.eClientFID, TzSQLOperator.eEqual,
                TZ_CI.ClientID, true);
            // The same account query runs twice, once for the current fiscal year and once for the
            // previous one. This gives two tables of the same shape, and both later receive the
            // same amount columns.
            dbManager.SetParam(TzFieldParam.eFiscalYear, TZ_CI.FiscalYearID);
            TZError = dbManager.dbSelect(out dtAccounts);
            if (TZError != TzCommandError.Ok) return TZError;

            DataTable dtPrevAccounts;
            dbManager.Table = TzTable.eAccount;
            dbManager.SelFlt = dbManager.SelFlt.All;
            dbManager.FrnFlt = dbManager.FrnFlt.Empty |
                TzAccountFrnFilter.eClientAccountNo |
                TzAccountFrnFilter.eAccountProp;
            dbManager.Criteria.Add(TzAccountFrnFilter.eClientFID, TzSQLOperator.eEqual,
                TZ_CI.ClientID, true);
            dbManager.SetParam(TzFieldParam.eFiscalYear, TZ_CI.PreviousFiscalYearID);
            TZError = dbManager.dbSelect(out dtPrevAccounts);
            if (TZError != TzCommandError.Ok) return TZError;

            TzDataTable dtFiscalYears;
            dbManager.Table = TzTable.eFiscalYear;
            dbManager.SelFlt = dbManager.SelFlt.Empty
                | TzFiscalYearFilter.eStart
                | TzFiscalYearFilter.eEnd;
            dbManager.Criteria.Add(TzFiscalYearFilter.eClientFID,
                TzSQLOperator.eEqual, TZ_CI.ClientID, true);
            // Ordering by start lists the fiscal ranges chronologically. Each FiscalDates entry is
            // a two-element array {start, end} that is handed to TzUtils.GetCorrectedDates for
            // every grid column.
            dbManager.Order.Add(TzFiscalYearFilter.eStart);
            TZError = dbManager.dbSelect(out dtFiscalYears);
            if (TZError != TzCommandError.Ok) return TZError;
            List<DateTime[]> FiscalDates = new List<DateTime[]>();
            foreach (TzDataRow row in dtFiscalYears)
                FiscalDates.Add(new DateTime[] {
                    row[TzFiscalYearFilter.eStart].DateValue,
                    row[TzFiscalYearFilter.eEnd].DateValue });
            DateTime dtFromDate, dtToDate;
            dtFromDate = DateTime.Now;
            dtToDate = DateTime.Now;
            // Resolves the current fiscal year's start and end through the ref parameters. These
            // need definite assignment before the call, which is why they get initial values
            // first.
            TZError = GetDates(TZ_CI, ref dtFromDate, ref dtToDate, TZ_CI.FiscalYearID);
            if (TZError != TzCommandError.Ok) return TZError;
            DateTime dtPrevFromDate, dtPrevToDate;
            dtPrevFromDate = DateTime.Now;
            dtPrevToDate = DateTime.Now;
            // The previous year's range is used later to choose captions and to bound the periods
            // of previous-year budgets.
            TZError = GetDates(TZ_CI, ref dtPrevFromDate, ref dtPrevToDate,
                TZ_CI.PreviousFiscalYearID);
            if (TZError != TzCommandError.Ok) return TZError;

            TzDataTable dtCOAGridColumns;
            dbManager.Table = TzTable.eCOAGridColumn;
            dbManager.SelFlt = dbManager.SelFlt.All;
            dbManager.Criteria.Add(TzCOAGridColumnFilter.eClientFID, TzSQLOperator.eEqual,
                TZ_CI.ClientID, true);
            // Position order matters because GetColumnName derives "amountN" from the row index.
            // That index must stay the same through every loop below and match the
            // dateFromN/dateUntilN keys built by GetCOAStringBuilder.
            dbManager.Order.Add(TzCOAGridColumnFilter.eColumnPosition);
            TZError = dbManager.dbSelect(out dtCOAGridColumns);
            if (TZError != TzCommandError.Ok) return TZError;

            // Runs before any column date is read, with the current fiscal year's range;
            // GetCOAStringBuilder calls it again with the same range.
            FillCOAColumnDateByJoker(dtCOAGridColumns, dtFromDate, dtToDate);

            //Alle im Konto enthaltenen Spaltenbezeichnung sammeln.
            //Die Summe passiert nur für Konten die über dieses Feld verfügen.
            IList accColumns = TableColumnToArray(dtAccounts,
                TzAccountFilter.eReportingColumns);
            // Collects the "amountN" names in grid order; FillCOABalance adds the same names to
            // the tree view table.
            List<string> amountColumns = new List<string>();

            // Keyed by grid column ID, it holds the raw result table per column: balances, budget
            // periods, or null. dictColValues keeps the trimmed value text of eComment columns,
            // which the last pass reads by ID for columns of type 4.
            Dictionary<int, DataTable> dictCurrentResults =
                new Dictionary<int, DataTable>();
            Dictionary<int, string> dictColValues =
                new Dictionary<int, string>();
            TzScriptManagerPolish_CoaAmount scriptManager =
                new TzScriptManagerPolish_CoaAmount();

            // The columns of the schema returned to the caller: internal name, caption, configured
            // value text, grid column ID and column type.
            dtGridSchema = new DataTable("COAGridSchema");
            dtGridSchema.Columns.Add("columnName", typeof(string));
            dtGridSchema.Columns.Add("columnText", typeof(string));
            dtGridSchema.Columns.Add("value", typeof(string));
            dtGridSchema.Columns.Add("columnID", typeof(int));
            dtGridSchema.Columns.Add("columnType", typeof(int));

            TzDSStringBuilder stringBuilder;
            // The builder gets a DataSet with the client row and a one-row ReportFilter table, so
            // captions can contain references such as [dateFrom3].
            TZError = GetCOAStringBuilder(TZ_CI, dtCOAGridColumns, out stringBuilder);
            if (TZError != TzCommandError.Ok) return TZError;

            string localizedCurrentYear = TZ_CI.LocalizeString(36203);
            string localizedPreviousYear = TZ_CI.LocalizeString(36204);
            string localizedBudgetComment = TZ_CI.LocalizeString(36206);
            string localizedCurrBudget = TZ_CI.LocalizeString((int)GlobalNumbers.eCOAEmptyBudgetTitleCur);
            string localizedPrevBudget = TZ_CI.LocalizeString((int)GlobalNumbers.eCOAEmptyBudgetTitlePrev);

            // Budgets are ordered by their foreign budget state, descending, and the first row's
            // ID becomes the year's default budget. It stays -1 when the year has no budget.
            int currBudgetID = -1;
            TzDataTable dtBudgets = null;
            dbManager.Table = TzTable.eBudget;
            dbManager.SelFlt = dbManager.SelFlt.Empty | TzBudgetFilter.eName;
            dbManager.FrnFlt = dbManager.FrnFlt.Empty |
                TzBudgetFrnFilter.eBudgetState;
            dbManager.Criteria.Add(TzBudgetFilter.eFiscalYearFID,
                TzSQLOperator.eEqual, TZ_CI.FiscalYearID, true);
            dbManager.Order.Add(TzBudgetFrnFilter.eBudgetState, SortOrder.eDescending);
            dbManager.dbSelect(out dtBudgets);
            if (TZError != TzCommandError.Ok) return TZError;
            if (dtBudgets.Rows.Count > 0)
                currBudgetID = dtBudgets.Rows[0].ID;


            // The same lookup for the previous fiscal year; budget columns flagged eIsPrevYear
            // that name no budget use this result.
            int prevBudgetID = -1;
            TzDataTable dtPrevBudgets = null;
            dbManager.Table = TzTable.eBudget;
            dbManager.SelFlt = dbManager.SelFlt.Empty | TzBudgetFilter.eName;
            dbManager.FrnFlt = dbManager.FrnFlt.Empty |
                TzBudgetFrnFilter.eBudgetState;
            dbManager.Criteria.Add(TzBudgetFilter.eFiscalYearFID,
                TzSQLOperator.eEqual, TZ_CI.PreviousFiscalYearID, true);
            dbManager.Order.Add(TzBudgetFrnFilter.eBudgetState, SortOrder.eDescending);
            dbManager.dbSelect(out dtPrevBudgets);
            if (TZError != TzCommandError.Ok) return TZError;
            if (dtPrevBudgets.Rows.Count > 0)
                prevBudgetID = dtPrevBudgets.Rows[0].ID;


            // First pass over the grid columns. For each one it adds the amount column to both
            // account tables, writes the schema row, corrects the dates and fetches that column's
            // raw data.
            foreach (TzDataRow currentColumn in dtCOAGridColumns)
            {
                string columnName = GetColumnName(dtCOAGridColumns, currentColumn);
                amountColumns.Add(columnName);
                dtAccounts.Columns.Add(columnName, typeof(decimal));
                dtPrevAccounts.Columns.Add(columnName, typeof(decimal));

                DataRow drColumnMeta = dtGridSchema.NewRow();
                // The row is added before its fields are set, so columnText starts as DBNull.
                // DBNull.ToString() yields an empty string, which the emptiness checks below treat
                // as a missing caption.
                dtGridSchema.Rows.Add(drColumnMeta);
                drColumnMeta["columnName"] = columnName;
                if (dtAccArea.Rows.Count > 0)
                {
                    // Complete-balance areas take the CB variant of the report text. Without an
                    // account area row, columnText stays empty and the fallback below applies.
                    if (dtAccArea.Rows[0][TzAccountAreaFilter.eIsCompleteBalance].BooleanValue)
                        drColumnMeta["columnText"] = stringBuilder.ParseLocalizedText(
                            currentColumn[TzCOAGridColumnFilter.eFromReportTextCB].StringTrimValue);
                    else
                        drColumnMeta["columnText"] = stringBuilder.ParseLocalizedText(
                            currentColumn[TzCOAGridColumnFilter.eFromReportText].StringTrimValue);
                }

                // An empty report text falls back to the column's position name.
                if (drColumnMeta["columnText"].ToString().Trim() == string.Empty)
                {
                    drColumnMeta["columnText"] =
                        currentColumn[TzCOAGridColumnFilter.eColumnPositionName].StringTrimValue;
                }
                drColumnMeta["columnID"] = currentColumn.ID;
                drColumnMeta["value"] = currentColumn[TzCOAGridColumnFilter.eColumnValue].StringTrimValue;
                drColumnMeta["columnType"] = currentColumn[TzCOAGridColumnFilter.eColumnType].IntValue;

                DateTime dtCorrFromDate = DateTime.MinValue;
                DateTime dtCorrToDate = DateTime.MinValue;
                // Corrects the column's date range against the fiscal-year list. The corrected
                // dates are written back into the column row as well as into the local variables.
                TzUtils.GetCorrectedDates(FiscalDates,
                    currentColumn[TzCOAGridColumnFilter.eDateFrom].DateValue,
                    currentColumn[TzCOAGridColumnFilter.eDateUntil].DateValue,
                    ref dtCorrFromDate, ref dtCorrToDate);
                currentColumn[TzCOAGridColumnFilter.eDateFrom].Value = dtCorrFromDate;
                currentColumn[TzCOAGridColumnFilter.eDateUntil].Value = dtCorrToDate;

                DataTable dtResult = null;
                switch ((TzAmountReportColumnType)currentColumn[TzCOAGridColumnFilter.eColumnType].IntValue)
                {
                    case TzAmountReportColumnType.eAccountBalance:
                        // Returns per-account balances for the corrected range. The second pass
                        // reads "balance" or "balanceCF" from it by accountID.
                        TZError = TzReportCalculator.GetAccountsBalancesWithDataView(
                            TZ_CI, true,
                            accColumns,
                            dtCorrFromDate, dtCorrToDate, ref dtResult);
                        if (TZError != TzCommandError.Ok) return TZError;
                        // This is reached only when the position name was empty too. A range equal
                        // to the current year gets the current-year caption. A range equal to the
                        // previous year gets the previous-year caption, and so does a range lying
                        // wholly before it when both fiscal IDs are equal. Any other range, for
                        // the third column say, gets "[dateFrom3] - [dateUntil3]" resolved by the
                        // string builder.
                        if (drColumnMeta["columnText"].ToString().Trim() == string.Empty)
                        {
                            if (dtCorrFromDate == dtFromDate && dtCorrToDate == dtToDate)
                                drColumnMeta["columnText"] = localizedCurrentYear;
                            else if ((dtCorrFromDate == dtPrevFromDate && dtCorrToDate == dtPrevToDate) ||
                                (dtCorrFromDate < dtPrevFromDate && dtCorrToDate < dtPrevToDate &&
                                TZ_CI.FiscalYearID == TZ_CI.PreviousFiscalYearID))
                                drColumnMeta["columnText"] = localizedPreviousYear;
                            else drColumnMeta["columnText"] = stringBuilder.ParseLocalizedText(
                                string.Format("[dateFrom{0}] - [dateUntil{0}]", dtCOAGridColumns.Rows.IndexOf(currentColumn) + 1));
                        }
                        break;
                    case TzAmountReportColumnType.eBudget:
                        // A budget ID of -1 means the column uses the default budget of the
                        // current or previous year, chosen by eIsPrevYear. That budget's periods
                        // span the whole fiscal year rather than the column's corrected dates. An
                        // explicit budget ID keeps the corrected dates.
                        int currentBudgetID = currentColumn[TzCOAGridColumnFilter.eBudgetFID].IntValue;
                        DateTime dtBudgetAmountsFrom = dtCorrFromDate;
                        DateTime dtBudgetAmountsUntil = dtCorrToDate;
                        if (currentBudgetID == -1)
                        {
                            if (currentColumn[TzCOAGridColumnFilter.eIsPrevYear].BooleanValue == false)
                            {
                                currentBudgetID = currBudgetID;
                                dtBudgetAmountsFrom = dtFromDate;
                                dtBudgetAmountsUntil = dtToDate;
                                if (drColumnMeta["columnText"].ToString().Trim() == string.Empty)
                                    drColumnMeta["columnText"] = localizedCurrBudget;
                            }
                            else
                            {
                                currentBudgetID = prevBudgetID;
                                dtBudgetAmountsFrom = dtPrevFromDate;
                                dtBudgetAmountsUntil = dtPrevToDate;
                                if (drColumnMeta["columnText"].ToString().Trim() == string.Empty)
                                    drColumnMeta["columnText"] = localizedPrevBudget;
                            }
                        }

                        // Selects the budget's periods whose date lies in the inclusive range; the
                        // second pass sums them per account.
                        dbManager.Table = TzTable.eBudgetPeriods;
                        dbManager.SelFlt = dbManager.SelFlt.All;
                        dbManager.Criteria.Add(TzBudgetPeriodFilter.eBudgetFID,
                            TzSQLOperator.eEqual, currentBudgetID, true);
                        dbManager.Criteria.Add(TzBudgetPeriodFilter.eDate,
                            TzSQLOperator.eGreaterOrEqual, dtBudgetAmountsFrom, true);
                        dbManager.Criteria.Add(TzBudgetPeriodFilter.eDate,
                            TzSQLOperator.eLessOrEqual, dtBudgetAmountsUntil, true);
                        TZError = dbManager.dbSelect(out dtResult);
                        if (TZError != TzCommandError.Ok) return TZError;
                        break;
                    // Comment columns load no data. Their value text is kept for the script
                    // evaluation in the last pass, and Add throws if a column ID repeats.
                    case TzAmountReportColumnType.eComment:
                        if (drColumnMeta["columnText"].ToString().Trim() == string.Empty)
                        {
                            drColumnMeta["columnText"] = localizedBudgetComment;
                        }
                        dictColValues.Add(currentColumn.ID,
                            currentColumn[TzCOAGridColumnFilter.eColumnValue].StringTrimValue);
                        dtResult = null;
                        break;
                    default:
                        dtResult = null;
                        break;
                }
                // Every column ID gets an entry, null for types without data, because the second
                // pass indexes this dictionary directly.
                dictCurrentResults.Add(currentColumn.ID, dtResult);
            }

            // Second pass, which writes values only into dtAccounts. This method leaves the amount
            // columns of dtPrevAccounts unfilled.
            foreach (TzDataRow currentColumn in dtCOAGridColumns)
            {
                string colName = GetColumnName(dtCOAGridColumns, currentColumn);
                foreach (DataRow row in dtAccounts.Rows)
                {
                    // Each account starts at 0 in each column, so budget amounts can accumulate
                    // and columns of other types stay at 0.
                    row[colName] = 0;
                    DataTable dtCurResult = dictCurrentResults[currentColumn.ID];
                    int accId = (int)row["accountID"];
                    switch ((TzAmountReportColumnType)currentColumn[TzCOAGridColumnFilter.eColumnType].IntValue)
                    {
                        case TzAmountReportColumnType.eAccountBalance:
                            if (dtCurResult != null)
                            {
                                // Cumulated columns take "balanceCF" and the others take
                                // "balance", from the first result row for the account. This
                                // expects the result to hold a row for every account in
                                // dtAccounts.
                                if (currentColumn[TzCOAGridColumnFilter.eIsCumuledBalance].BooleanValue)
                                    row[colName] = dtCurResult.Select("accountID = " + accId)[0]["balanceCF"];
                                else
                                    row[colName] = dtCurResult.Select("accountID = " + accId)[0]["balance"];
                            }
                            break;
                        case TzAmountReportColumnType.eBudget:
                            if (dtCurResult != null)
                            {
                                // Adds every period amount of the account: periods of 100 and 250
                                // give 350.
                                foreach (DataRow subRow in dtCurResult.Select("accountFID = " + accId))
                                    row[colName] = (decimal)row[colName] + (decimal)subRow["amount"];
                            }
                            break;
                    }
                }
            }


            // Builds the tree for this single chart ID with setPlainAmount and withoutMirrors both
            // false.
            TZError = FillCOABalance(TZ_CI, false, false, coaViewFID, accAreaFID, new int[] { coaFID },
                dtAccounts, dtPrevAccounts, amountColumns, ref dtCOATreeView);
            
            if (TZError != TzCommandError.Ok) return TZError;

            // Last pass, over each tree row from left to right. Columns not of type 4 fold into
            // lastAmount: the first value is taken as is and each later value is subtracted. A
            // type 4 column with an empty value takes that difference and resets it. With amount1
            // = 500 and amount2 = 200, an empty type 4 amount3 gets 300, and the next group starts
            // fresh.
            foreach (DataRow row in dtCOATreeView.Rows)
            {
                decimal? lastAmount = null;
                foreach (TzDataRow currentColumn in dtCOAGridColumns)
                {
                    string colName = GetColumnName(dtCOAGridColumns, currentColumn);
                    if (currentColumn[TzCOAGridColumnFilter.eColumnType].IntValue == 4)
                    {
                        row[colName] = 0;
                        if (currentColumn[TzCOAGridColumnFilter.eColumnValue].StringTrimValue != string.Empty)
                        {
                            string errVariable = string.Empty;
                            // A type 4 column with value text evaluates the stored text against
                            // the tree row. A non-empty errVariable means evaluation failed, and
                            // the cell stays 0. This branch leaves lastAmount unchanged.
                            decimal tempAmount = scriptManager.GetAmount(row,
                                dictColValues[currentColumn.ID], ref errVariable);
                            if (errVariable == string.Empty)
                                row[colName] = tempAmount;
                            else row[colName] = 0;
                        }
                        else
                        {
                            if (currentColumn[TzCOAGridColumnFilter.eColumnValue].StringTrimValue == string.Empty)
                                row[colName] = lastAmount == null ? (decimal)0 : (decimal)lastAmount;
                            lastAmount = null;
                        }
                    }
                    else
                    {
                        if (lastAmount == null)
                            lastAmount = row.IsNull(colName) ? (decimal)0 : (decimal)row[colName];
                        else lastAmount = lastAmount - (row.IsNull(colName) ? (decimal)0 : (decimal)row[colName]);
                    }
                }
            }
            



            return TzCommandError.Ok;
        }

        /// <summary>
        /// Builds chart items from the account tables, then loads, sorts and completes the tree
        /// view rows for the given charts. The area filter applies unless accAreaFID is -1. It also
        /// reads the saved row state for the view and writes amounts through AddItem, and returns
        /// the first failing step's error.
        /// </summary>
        internal static TzCommandError FillCOABalance(TzNetClient TZ_CI,
            bool setPlainAmount, bool withoutMirrors,
            int coaViewFID, int accAreaFID, int[] coaIds,
            System.Data.DataTable dtAccount,
            System.Data.DataTable dtPrevAccount,
            List<string> columns,
            ref System.Data.DataTable dtCOATreeView)
        {
            // The manager receives the amount column names, so the items it builds carry values
            // for exactly these columns.
            TzNetClient.COAItemManager coaManager = new TzNetClient.COAItemManager(TZ_CI, columns.ToArray(), withoutMirrors);
            TzCommandError TZError = coaManager.BuildCOA(coaIds, dtAccount, dtPrevAccount);
            if (TZError != TzCommandError.Ok) return TZError;

            TzDBManager dbOut = new TzDBManager(TZ_CI);


            dbOut.Table = TzTable.eCOATreeView;
            dbOut.SelFlt = dbOut.SelFlt.All;

            dbOut.FrnFlt = dbOut.FrnFlt.Empty
                | TzCOATreeViewFrnFilter.eHandleAsAccountBalance
                | TzCOATreeViewFrnFilter.eIsEditable
                | TzCOATreeViewFrnFilter.eIncludeInTotal
                | TzCOATreeViewFrnFilter.eExactBorder
                | TzCOATreeViewFrnFilter.eReverseAssets
                | TzCOATreeViewFrnFilter.eReversePassives
                | TzCOATreeViewFrnFilter.eDoNotLocalize
                | TzCOATreeViewFrnFilter.eNoAccountBalance;

            // Restricts the tree rows to the given chart IDs with an IN criterion.
            dbOut.Criteria.Add(TzCOATreeViewFilter.eCOAFID, TzSQLOperator.eIn, coaIds, true);
            if (accAreaFID != -1)
            {
                dbOut.Criteria.Add(TzCOATreeViewFilter.eAccountAreaFID, TzSQLOperator.eEqual, accAreaFID, true);
            }
            dbOut.Order.Add(TzCOATreeViewFilter.eAccountAreaFID);
            dbOut.Order.Add(TzCOATreeViewFilter.eItemNumber);
            dbOut.SetParam(TzFieldParam.eFiscalYear, TZ_CI.FiscalYearID);

            TZError = dbOut.dbSelect(out dtCOATreeView);

            if (TZError != TzCommandError.Ok) return TZError;

            bool errHappened;
            // The sorted TzDataTable replaces dtCOATreeView through Export, so the rows read below
            // are the sorted copy.
            TzDataTable dtSortedCOA = CoaTreeBuilder.Sort(dtCOATreeView, null, out errHappened);
            dtCOATreeView = dtSortedCOA.Export();

            DataTable dtState;
            dbOut.Table = TzTable.eCOATreeViewState;
            dbOut.SelFlt = dbOut.SelFlt.All;
            // State rows are matched on coaViewFID in the user field. Unlike the tree query, the
            // area criterion is added unconditionally, so an accAreaFID of -1 is compared as a
            // value.
            dbOut.Criteria.Add(TzCOATreeViewStateFilter.eUserFID, TzSQLOperator.eEqual, coaViewFID, true);
            dbOut.Criteria.Add(TzCOATreeViewStateFrnFilter.eCOAFID, TzSQLOperator.eIn, coaIds, true);
            dbOut.Criteria.Add(TzCOATreeViewStateFrnFilter.eAccountAreaFID, TzSQLOperator.eEqual, accAreaFID, true);

            TZError = dbOut.dbSelect(out dtState);

            if (TZError != TzCommandError.Ok) return TZError;

            // "balance" is added only when missing, but prevBalance, accessed and state are added
            // unconditionally. The selected view must not already contain those three, since
            // DataColumnCollection.Add throws on a duplicate name.
            if (!dtCOATreeView.Columns.Contains("balance"))
                dtCOATreeView.Columns.Add("balance", typeof(decimal));
            dtCOATreeView.Columns.Add("prevBalance", typeof(decimal));
            dtCOATreeView.Columns.Add("accessed", typeof(bool));
            dtCOATreeView.Columns.Add("state", typeof(bool));

            // Shared by every AddItem call below, for both the top-level items and the extra
            // roots.
            Dictionary<int, int> itemIndexes = new Dictionary<int, int>();
            foreach (string columnName in columns)
                if (!dtCOATreeView.Columns.Contains(columnName))
                    dtCOATreeView.Columns.Add(columnName, typeof(decimal));

            // Resets every row before AddItem runs. unsignedBalance and unsignedPrevBalance must
            // already exist in the selected view. accessed = false marks rows that no item has
            // written yet, and state defaults to true.
            foreach (DataRow dr in dtCOATreeView.Rows)
            {
                dr["balance"] = 0;
                dr["prevBalance"] = 0;
                dr["unsignedBalance"] = 0;
                dr["unsignedPrevBalance"] = 0;
                dr["accessed"] = false;
                dr["state"] = true;
            }

            foreach (TzNetClient.COAItem item in coaManager.TopLevelItems)
                AddItem(item, dtCOATreeView, dtState, itemIndexes, columns, setPlainAmount);

            // Grouping rows that no top-level item reached become roots of their own through
            // SetRootItem and are added the same way. Rows of other types that were never reached
            // keep their zero balances.
            foreach (DataRow row in dtCOATreeView.Rows)
            {
                if (!(bool)row["accessed"])
                {
                    TzDataRow currentRow = new TzDataRow(row);
                    if (currentRow[TzCOATreeViewFilter.eItemType].IntValue == (int)TzCOATreeViewItemType.eGrouping)
                    {
                        TZError = coaManager.SetRootItem(currentRow.ID);
                        if (TZError != TzCommandError.Ok) return TZError;
                        AddItem(coaManager.RootItem, dtCOATreeView, dtState, itemIndexes, columns, setPlainAmount);
                    }
                }
            }

            foreach (DataRow drRecord in dtCOATreeView.Rows)
            {
                // noAccBalance stays true only for users without read access to transactions; for
                // users with that access it is always false.
                drRecord["noAccBalance"] = (bool)drRecord["noAccBalance"] && !TZ_CI.Access(
                    TzAccessArea.TRANSACTION, TzAccessMethod.eRead);
            }
            return TzCommandError.Ok;
        }
        #endregion

        #region Helper
        /// <summary>
        /// Creates a TzCOAAmountDSStringBuilder whose DS holds a "CurrentClient" table and a
        /// one-row "ReportFilter" table. That row has dateFromN, dateUntilN and columnNameN for
        /// each grid column, with N the 1-based row position. Returns the first failing lookup's
        /// error, and the builder is created before any lookup.
        /// </summary>
        private static TzCommandError GetCOAStringBuilder(TzNetClient TZ_CI,
        TzDataTable dtCOAGridColumns, out TzDSStringBuilder stringBuilder)
        {
            TzCommandError TZError = TzCommandError.Ok;

            stringBuilder = new TzCOAAmountDSStringBuilder();

            DateTime dtFrom = DateTime.Now;
            DateTime dtUntil = DateTime.Now;
            TZError = GetDates(TZ_CI, ref dtFrom, ref dtUntil, TZ_CI.FiscalYearID);
            if (TZError != TzCommandError.Ok) return TZError;
            DateTime dtPrevFrom = DateTime.Now;
            DateTime dtPrevUntil = DateTime.Now;
            TZError = GetDates(TZ_CI, ref dtPrevFrom, ref dtPrevUntil, TZ_CI.PreviousFiscalYearID);
            if (TZError != TzCommandError.Ok) return TZError;

            DataTable dtClient;
            TzDBManager dbManager = new TzDBManager(TZ_CI);
            dbManager.Table = TzTable.eClient;
            dbManager.SelFlt = dbManager.SelFlt.All;
            // Selects all foreign fields of the client except the six document-store connection
            // fields, which are toggled out of the set with XOR.
            dbManager.FrnFlt = dbManager.FrnFlt.All ^
                TzClientFrnFilter.eDocStoreCmpConnStr ^
                TzClientFrnFilter.eDocStoreCmpUser ^
                TzClientFrnFilter.eDocStoreCmpPass ^
                TzClientFrnFilter.eDocStoreImmoConnStr ^
                TzClientFrnFilter.eDocStoreImmoUser ^
                TzClientFrnFilter.eDocStoreImmoPass;
            dbManager.Criteria.Add(TzClientFilter.eID, TzSQLOperator.eEqual, TZ_CI.ClientID, true);
            TZError = dbManager.dbSelect(out dtClient);
            if (TZError != TzCommandError.Ok) return TZError;
            dtClient.TableName = "CurrentClient";
            DataTable dtReportFilter = new DataTable("ReportFilter");
            dtReportFilter.Rows.Add(dtReportFilter.NewRow());

            // Column dates are resolved with the current year's range before they are copied into
            // ReportFilter.
            FillCOAColumnDateByJoker(dtCOAGridColumns, dtFrom, dtUntil);
            foreach (TzDataRow COAGridColumn in dtCOAGridColumns.Rows)
            {
                // Numbering matches GetColumnName: the third row yields dateFrom3, dateUntil3 and
                // columnName3, belonging to "amount3".
                int pos = dtCOAGridColumns.Rows.IndexOf(COAGridColumn) + 1;
                dtReportFilter.Columns.Add("dateFrom" + pos, typeof(DateTime));
                dtReportFilter.Rows[0]["dateFrom" + pos] =
                    COAGridColumn[TzCOAGridColumnFilter.eDateFrom].DateValue;
                dtReportFilter.Columns.Add("dateUntil" + pos, typeof(DateTime));
                dtReportFilter.Rows[0]["dateUntil" + pos] =
                    COAGridColumn[TzCOAGridColumnFilter.eDateUntil].DateValue;
                dtReportFilter.Columns.Add("columnName" + pos, typeof(string));
                dtReportFilter.Rows[0]["columnName" + pos] =
                    COAGridColumn[TzCOAGridColumnFilter.eColumnPositionName].StringTrimValue;
            }

            DataSet dsSource = new DataSet();
            dsSource.Tables.Add(dtClient);
            dsSource.Tables.Add(dtReportFilter);
            stringBuilder.DS = dsSource;
            return TzCommandError.Ok;
        }

        /// <summary>
        /// Returns "amount" plus the 1-based row position, so the first column is "amount1".
        /// Callers must pass the same table, in the same order, every time.
        /// </summary>
        private static string GetColumnName(TzDataTable dtAllColumns,
            TzDataRow drCurrentColumn)
        {
            return "amount" + (dtAllColumns.Rows.IndexOf(drCurrentColumn) + 1).ToString();
        }
        #endregion

        #region "Custom DATA RECORD Write Methods" Only !QuickTest
        /// <summary>
        /// Validates the incoming row from the client input table, checking every field except
        /// ClientFID. It frees the requested position by renumbering the client's other columns,
        /// then updates the row when it has an ID and inserts it otherwise. Returns the first
        /// failing step's error.
        /// </summary>
        public static TzCommandError AddCOAGridColumn(TzNetClient TZ_CI)
        {
            TzCommandError TZError = TzCommandError.Ok;
            TzTable dbTable = TzTable.eCOAGridColumn;
            TZError = TzDataManager.CheckInputValues(TZ_CI, dbTable,
                1,
                new TzFilter(typeof(TzCOAGridColumnFilter)).All ^ TzCOAGridColumnFilter.eClientFID);

            if (TZError != TzCommandError.Ok) return TZError;

            TzDataRow drToAdd = new TzDataRow(TZ_CI.GetDataTableIn(dbTable).Rows[0]);
            // The checked row replaces the input row before its position or ID is read.
            drToAdd = CheckCOAGridColumnJoker(drToAdd);

            TzDataTable dtWdh;
            TzDBManager dbWrk = new TzDBManager(TZ_CI);
            dbWrk.Table = TzTable.eCOAGridColumn;
            dbWrk.SelFlt = dbWrk.SelFlt.Empty
                | TzCOAGridColumnFilter.eID
                | TzCOAGridColumnFilter.eColumnPosition;
            dbWrk.Criteria.Add(TzCOAGridColumnFilter.eClientFID, TzSQLOperator.eEqual, TZ_CI.ClientID, true);
            dbWrk.Criteria.Add(TzCOAGridColumnFilter.eID, TzSQLOperator.eNotEqual,
                drToAdd.ID, true);

            dbWrk.Order.Add(TzCOAGridColumnFilter.eColumnPosition);
            TZError = dbWrk.dbSelect(out dtWdh);
            if (TZError != TzCommandError.Ok) return TZError;

            // The counter assigns consecutive positions to the other columns and skips the
            // requested one. With others at 1, 2 and 5 and position 2 requested: 1 stays, 2
            // becomes 3 and 5 becomes 4. The counter ends at 5 and the new row takes position 2.
            int dtWdhCount = 1;
            foreach (TzDataRow dtRow in dtWdh.Rows)
            {
                if (dtWdhCount == drToAdd[TzCOAGridColumnFilter.eColumnPosition].IntValue)
                    dtWdhCount++;
                if (dtRow[TzCOAGridColumnFilter.eColumnPosition].IntValue != dtWdhCount)
                {
                    // Only the position field is written to the matched row, because UpdFlt holds
                    // eColumnPosition alone.
                    dbWrk.Table = TzTable.eCOAGridColumn;
                    dbWrk.DataRow[TzCOAGridColumnFilter.eColumnPosition].Value = dtWdhCount;
                    dbWrk.UpdFlt = dbWrk.UpdFlt.Empty | TzCOAGridColumnFilter.eColumnPosition;
                    dbWrk.Criteria.Add(TzCOAGridColumnFilter.eID, TzSQLOperator.eEqual, dtRow.ID, true);

                    TZError = dbWrk.dbUpdate();
                    if (TZError != TzCommandError.Ok) return TZError;
                }
                dtWdhCount++;
            }

            // The client ID is set here, since the input check excluded it.
            drToAdd[TzCOAGridColumnFilter.eClientFID].Value = TZ_CI.ClientID;
            dbWrk.DataRow = drToAdd;
            // An existing row is updated with every field except its ID. Its requested position is
            // written unchanged, without the range check applied to new rows.
            if (drToAdd.ID != -1)
            {
                dbWrk.UpdFlt = dbWrk.UpdFlt.All ^ TzCOAGridColumnFilter.eID;
                dbWrk.Criteria.Add(TzCOAGridColumnFilter.eID, TzSQLOperator.eEqual, drToAdd.ID, true);
                TZError = dbWrk.dbUpdate();
                if (TZError != TzCommandError.Ok) return TZError;
            }
            else
            {
                // A new row keeps the requested position when the loop left it free; otherwise it
                // gets the counter value left after the loop, one past the last renumbered position.
                int requestedPos = drToAdd[TzCOAGridColumnFilter.eColumnPosition].IntValue;
                if (requestedPos < 1 || requestedPos > dtWdhCount)
                    drToAdd[TzCOAGridColumnFilter.eColumnPosition].Value = dtWdhCount;
                TZError = dbWrk.dbInsert();
                if (TZError != TzCommandError.Ok) return TZError;
            }
            return TzCommandError.Ok;
        }
        #endregion
    }
}
