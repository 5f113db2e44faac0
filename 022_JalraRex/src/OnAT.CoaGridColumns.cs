/*
 * Maintains a client's set of chart-of-accounts grid columns. The commands insert a default set of
 * columns, copy up to twelve column definitions from a report filter, renumber ColumnOrder after a
 * move or a delete, write back orders and values sent by the caller, and return one column or the
 * list of dynamic reports. Each public command reads its input table from TZ_CI, checks it with
 * TzDataManager.CheckInputValues, and then selects, updates, inserts or deletes through a
 * TzDBManager, usually limited to rows whose ObjectFID equals TZ_CI.ClientID. Each command returns
 * at the first step that does not return Success, and it does not undo the writes it has already
 * made. The private helpers fill the joker and date fields of column rows and copy COA item
 * balances into tree-view rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Transactions;

using IxtaVik;
using ObbenixLib;

using System.Linq;
using Obbenix.Fa.Legacy.Types.Shared;

namespace JalraRex
{
    internal partial class OnAT : SQLTransaction
    {
        #region COA Grid Columns
        /// <summary>
        /// Moves one column to the ColumnOrder given in the input and renumbers the client's other
        /// columns from 1, skipping the slot the moved column takes. Example: the moved column asks
        /// for 2 and the others hold 1, 2 and 4. With i=1 the first row stays 1. With i=2 the slot
        /// is skipped, so i becomes 3 and the row holding 2 is rewritten as 3. With i=4 the last
        /// row stays 4. The moved row is then written with 2.
        /// </summary>
        public static TzCommandError SetCOAGridColumnOrder(TzNetClient TZ_CI)
        {
            TzCommandError error = TzCommandError.Success;

            TzTable tableName = TzTable.COAGridColumns;
            // Exactly one input row, carrying only ID and ColumnOrder, is accepted.
            error = TzDataManager.CheckInputValues(TZ_CI, tableName, 1, new TzFilter(typeof(TzCOAGridColumnFilter)).Empty | TzCOAGridColumnFilter.ID | TzCOAGridColumnFilter.ColumnOrder);
            if (error != TzCommandError.Success) return error;

            TzDataRow drCOAColumnRow = new TzDataRow(TZ_CI.GetDataTableIn(tableName).Rows[0]);

            TzDataTable dtCOAColumns = null;

            TzDBManager dbManager = new TzDBManager(TZ_CI);

            dbManager.Table = TzTable.COAGridColumns;
            dbManager.SelFlt = dbManager.SelFlt.Empty | TzCOAGridColumnFilter.ID | TzCOAGridColumnFilter.ColumnOrder;

            dbManager.Criteria.Add(TzCOAGridColumnFilter.ObjectFID, TzSQLOperator.Equal, TZ_CI.ClientID);
            // Leaving the moved column out of the select keeps it from taking a slot of its own
            // during the renumbering. Ordering by ColumnOrder keeps the other columns in their
            // current relative order.
            dbManager.Criteria.Add(TzCOAGridColumnFilter.ID, TzSQLOperator.NotEqual, drCOAColumnRow.ID);
            dbManager.Order.Add(TzCOAGridColumnFilter.ColumnOrder);

            error = dbManager.dbSelect(out dtCOAColumns);
            if (error != TzCommandError.Success) return error;

            int i = 1;
            foreach (TzDataRow drCOAColumn in dtCOAColumns.Rows)
            {
                // The skip is checked before the comparison. If the requested order is larger than
                // the number of other columns, nothing is skipped: with three others and a request
                // for 9, the others become 1 to 3 and the moved column is stored as 9.
                if (i == drCOAColumnRow[TzCOAGridColumnFilter.ColumnOrder].IntValue) i++;
                // A row is written only when its stored order differs from i, so columns already
                // in place cause no update.
                if (drCOAColumn[TzCOAGridColumnFilter.ColumnOrder].IntValue != i)
                {
                    dbManager.Table = TzTable.COAGridColumns;
                    // The value goes into the manager's current DataRow. The row to change is
                    // picked only by the ID criterion added below.
                    dbManager.DataRow[TzCOAGridColumnFilter.ColumnOrder].Value = i;
                    dbManager.UpdFlt = dbManager.UpdFlt.Empty | TzCOAGridColumnFilter.ColumnOrder;

                    dbManager.Criteria.Add(TzCOAGridColumnFilter.ID, TzSQLOperator.Equal, drCOAColumn.ID);

                    error = dbManager.dbUpdate();
                    if (error != TzCommandError.Success) return error;
                }
                i++;
            }
            // The moved row is written last from the input row, so its ColumnOrder is stored
            // exactly as requested.
            dbManager.DataRow = drCOAColumnRow;
            dbManager.UpdFlt = dbManager.UpdFlt.Empty | TzCOAGridColumnFilter.ColumnOrder;

            dbManager.Criteria.Add(TzCOAGridColumnFilter.ID, TzSQLOperator.Equal, drCOAColumnRow.ID);

            error = dbManager.dbUpdate();
            if (error != TzCommandError.Success) return error;

            return TzCommandError.Success;
        }

        /// <summary>
        /// Writes caller-supplied ColumnOrder and Value to the client's columns in two passes. The
        /// first pass merges the input rows into the rows read from the database, matching
        /// coaGridColumnID to each row's ID. The second pass updates every selected row, including
        /// rows that had no matching input and so keep the values they were read with. Orders are
        /// stored as sent, with no renumbering.
        /// </summary>
        public static TzCommandError UpdateCOAGridColumnsOrder(TzNetClient TZ_CI)
        {
            TzCommandError error = TzCommandError.Success;

            TzTable tableInName = TzTable.COAGridColumns;
            error = TzDataManager.CheckInputValues(TZ_CI, tableInName, -1, new TzFilter(typeof(TzCOAGridColumnFilter)).Empty | TzCOAGridColumnFilter.ID | TzCOAGridColumnFilter.ColumnOrder | TzCOAGridColumnFilter.Value);
            if (error != TzCommandError.Success) return error;

            DataTable dtCOAGridsColumn = TZ_CI.GetDataTableIn(tableInName);

            TzDataTable dtCOAColumns = null;

            TzDBManager dbManager = new TzDBManager(TZ_CI);
            dbManager.Table = TzTable.COAGridColumns;
            dbManager.SelFlt = dbManager.SelFlt.Empty | TzCOAGridColumnFilter.ID | TzCOAGridColumnFilter.ColumnOrder | TzCOAGridColumnFilter.Value;

            dbManager.Criteria.Add(TzCOAGridColumnFilter.ObjectFID, TzSQLOperator.Equal, TZ_CI.ClientID);

            error = dbManager.dbSelect(out dtCOAColumns);
            if (error != TzCommandError.Success) return error;

            foreach (TzDataRow dtCOAColumn in dtCOAColumns.Rows)
            {
                // If several input rows carry the same ID, only the first one is used.
                DataRow[] drCOAGridsColumn = dtCOAGridsColumn.Select("coaGridColumnID = " + dtCOAColumn.ID);
                if (drCOAGridsColumn.Length > 0)
                {
                    dtCOAColumn[TzCOAGridColumnFilter.ColumnOrder].Value = drCOAGridsColumn[0]["columnOrder"];
                    dtCOAColumn[TzCOAGridColumnFilter.Value].Value = drCOAGridsColumn[0]["value"];
                }
            }

            // Writing starts only after every row has been merged, so a failed update leaves the
            // rows before it written and the rest untouched.
            foreach (TzDataRow dtCOAColumn in dtCOAColumns.Rows)
            {
                dbManager.DataRow = dtCOAColumn;
                dbManager.UpdFlt = dbManager.UpdFlt.Empty | TzCOAGridColumnFilter.ColumnOrder | TzCOAGridColumnFilter.Value;

                dbManager.Criteria.Add(TzCOAGridColumnFilter.ID, TzSQLOperator.Equal, dtCOAColumn.ID);
                error = dbManager.dbUpdate();
                if (error != TzCommandError.Success) return error;
            }

            return TzCommandError.Success;
        }

        /// <summary>
        /// Inserts three columns for the client with the fixed orders 1, 2 and 3. The first two are
        /// BalanceAmount columns with joker date ranges; the second is also flagged ColumnIsCF and
        /// uses the joker strings ending in -1. The third is a Variance column with no joker
        /// values.
        /// </summary>
        public static TzCommandError CreateDefaultCOAGridColumn(TzNetClient TZ_CI)
        {
            TzCommandError error = TzCommandError.Success;

            TzDBManager dbManager = new TzDBManager(TZ_CI);

            TzDataRow drCOAColumn = new TzDataRow(TzTable.COAGridColumns);
            drCOAColumn[TzCOAGridColumnFilter.ColumnOrder].Value = 1;
            drCOAColumn[TzCOAGridColumnFilter.ValueType].Value = TzAmountReportColumnType.BalanceAmount;
            drCOAColumn[TzCOAGridColumnFilter.ObjectFID].Value = TZ_CI.ClientID;
            drCOAColumn[TzCOAGridColumnFilter.DateFromJoker].Value = "<.<.<";
            drCOAColumn[TzCOAGridColumnFilter.DateUntilJoker].Value = ">.>.>";
            dbManager.DataRow = drCOAColumn;
            error = dbManager.dbInsert();
            if (error != TzCommandError.Success) return error;

            // Each insert uses a new TzDataRow, so fields set for an earlier column, such as its
            // jokers or ColumnIsCF, do not carry over to the next one.
            drCOAColumn = new TzDataRow(TzTable.COAGridColumns);
            drCOAColumn[TzCOAGridColumnFilter.ColumnOrder].Value = 2;
            drCOAColumn[TzCOAGridColumnFilter.ColumnIsCF].Value = true;
            drCOAColumn[TzCOAGridColumnFilter.ValueType].Value = TzAmountReportColumnType.BalanceAmount;
            drCOAColumn[TzCOAGridColumnFilter.ObjectFID].Value = TZ_CI.ClientID;
            drCOAColumn[TzCOAGridColumnFilter.DateFromJoker].Value = "<.<.<-1";
            drCOAColumn[TzCOAGridColumnFilter.DateUntilJoker].Value = ">.>.>-1";
            dbManager.DataRow = drCOAColumn;
            error = dbManager.dbInsert();
            if (error != TzCommandError.Success) return error;

            drCOAColumn = new TzDataRow(TzTable.COAGridColumns);
            drCOAColumn[TzCOAGridColumnFilter.ColumnOrder].Value = 3;
            drCOAColumn[TzCOAGridColumnFilter.ValueType].Value = TzAmountReportColumnType.Variance;
            drCOAColumn[TzCOAGridColumnFilter.ObjectFID].Value = TZ_CI.ClientID;
            dbManager.DataRow = drCOAColumn;
            error = dbManager.dbInsert();
            if (error != TzCommandError.Success) return error;

            return TzCommandError.Success;
        }

        /// <summary>
        /// Deletes the column with the given ID, then reselects the client's remaining columns in
        /// order and renumbers them 1..n to close the gap. Example: after deleting the column at 3,
        /// the orders 1, 2, 4 and 5 become 1, 2, 3 and 4, and only the last two rows are updated.
        /// </summary>
        public static TzCommandError DeleteCOAGridColumn(TzNetClient TZ_CI)
        {
            TzCommandError error = TzCommandError.Success;

            TzTable tableInName = TzTable.COAGridColumns;
            error = TzDataManager.CheckInputValues(TZ_CI, tableInName, 1, new TzFilter(typeof(TzCOAGridColumnFilter)).Empty | TzCOAGridColumnFilter.ID);
            if (error != TzCommandError.Success) return error;

            TzDataRow drCOAColumnRow = new TzDataRow(TZ_CI.GetDataTableIn(tableInName).Rows[0]);

            TzDataTable dtCOAColumns;

            TzDBManager dbManager = new TzDBManager(TZ_CI);

            dbManager.Table = TzTable.COAGridColumns;
            dbManager.Criteria.Add(TzCOAGridColumnFilter.ID, TzSQLOperator.Equal, drCOAColumnRow.ID);

            // The delete runs before the select, so the removed row is not counted when the
            // remaining columns are renumbered.
            error = dbManager.dbDelete();
            if (error != TzCommandError.Success) return error;

            dbManager.Table = TzTable.COAGridColumns;
            dbManager.SelFlt = dbManager.SelFlt.Empty | TzCOAGridColumnFilter.ID | TzCOAGridColumnFilter.ColumnOrder;

            dbManager.Criteria.Add(TzCOAGridColumnFilter.ObjectFID, TzSQLOperator.Equal, TZ_CI.ClientID);
            dbManager.Order.Add(TzCOAGridColumnFilter.ColumnOrder);

            error = dbManager.dbSelect(out dtCOAColumns);
            if (error != TzCommandError.Success) return error;

            int i = 1;
            foreach (TzDataRow drCOAColumn in dtCOAColumns.Rows)
            {
                if (drCOAColumn[TzCOAGridColumnFilter.ColumnOrder].IntValue != i)
                {
                    dbManager.Table = TzTable.COAGridColumns;
                    dbManager.DataRow[TzCOAGridColumnFilter.ColumnOrder].Value = i;
                    dbManager.UpdFlt = dbManager.UpdFlt.Empty | TzCOAGridColumnFilter.ColumnOrder;

                    dbManager.Criteria.Add(TzCOAGridColumnFilter.ID, TzSQLOperator.Equal, drCOAColumn.ID);

                    error = dbManager.dbUpdate();
                    if (error != TzCommandError.Success) return error;
                }
                i++;
            }

            return TzCommandError.Success;
        }

        /// <summary>
        /// Returns every field of the single column whose ID is given in the input. The row is
        /// matched by ID alone, with no ObjectFID filter.
        /// </summary>
        public static TzCommandError GetCOAGridColumn(TzNetClient TZ_CI)
        {
            TzCommandError error = TzCommandError.Success;

            TzTable tableInName = TzTable.COAGridColumns;
            error = TzDataManager.CheckInputValues(TZ_CI, tableInName, 1, new TzFilter(typeof(TzCOAGridColumnFilter)).Empty | TzCOAGridColumnFilter.ID);
            if (error != TzCommandError.Success) return error;

            TzDataRow drCOAColumnRow = new TzDataRow(TZ_CI.GetDataTableIn(tableInName).Rows[0]);

            TzDataTable dtCOAColumns;

            TzDBManager dbManager = new TzDBManager(TZ_CI);

            dbManager.Table = TzTable.COAGridColumns;
            dbManager.SelFlt = dbManager.SelFlt.All;
            dbManager.Criteria.Add(TzCOAGridColumnFilter.ID, TzSQLOperator.Equal, drCOAColumnRow.ID);
            dbManager.Order.Add(TzCOAGridColumnFilter.ColumnOrder);

            error = dbManager.dbSelect(out dtCOAColumns);
            if (error != TzCommandError.Success) return error;

            // The selected table is added to the command's output. If no row has that ID, the
            // table is empty.
            TZ_CI.AddOutTable(dtCOAColumns);

            return TzCommandError.Success;
        }

        /// <summary>
        /// Appends a report's column definitions to the client's grid columns.
        /// TzReportsManager.GetReportFilter puts a ReportFilter table into TZ_CI.ds_out, and the
        /// fields in its first row carry the suffixes 1 to 12. The new columns are numbered on from
        /// the client's current highest ColumnOrder.
        /// </summary>
        public static TzCommandError CopyCOAGridColumnFromReport(TzNetClient TZ_CI)
        {
            TzCommandError error = TzReportsManager.GetReportFilter(TZ_CI);
            if (error != TzCommandError.Success) return error;

            DataTable dtReportFilter = TZ_CI.ds_out.Tables["ReportFilter"];

            int columnOrder = 1;

            // Get para o order do novo registo
            TzDBManager dbManager = new TzDBManager(TZ_CI);
            TzDataTable dt = null;

            dbManager.Table = TzTable.COAGridColumns;
            // TopValue 1 combined with a descending order fetches only the highest existing
            // ColumnOrder.
            dbManager.TopValue = 1;
            dbManager.SelFlt = dbManager.SelFlt.Empty | TzCOAGridColumnFilter.ColumnOrder;
            dbManager.Criteria.Add(TzCOAGridColumnFilter.ObjectFID, TzSQLOperator.Equal, TZ_CI.ClientID);
            dbManager.Order.Add(TzCOAGridColumnFilter.ColumnOrder, SortOrder.Descending);

            error = dbManager.dbSelect(out dt);
            if (error != TzCommandError.Success) return error;
            // With no existing columns the numbering starts at 1. Otherwise it continues from the
            // maximum: if the highest is 4, the copied columns get 5, 6 and so on.
            if (dt.Rows.Count > 0) columnOrder = dt.Rows[0][TzCOAGridColumnFilter.ColumnOrder].IntValue + 1;

            for (int i = 1; i <= 12; i++)
            {
                // The first columnType equal to 0 ends the copy, so later numbered definitions are
                // ignored even if they are filled. The cast requires the field to hold a boxed
                // int.
                if ((int)dtReportFilter.Rows[0]["columnType" + i] == 0) break;

                TzDataRow drCOAColumn = new TzDataRow(TzTable.COAGridColumns);
                drCOAColumn[TzCOAGridColumnFilter.Name].Value = dtReportFilter.Rows[0]["columnBalanceTitle" + i];
                drCOAColumn[TzCOAGridColumnFilter.COAItemFID].Value = dtReportFilter.Rows[0]["columnItemFID" + i];
                drCOAColumn[TzCOAGridColumnFilter.ObjectFID].Value = TZ_CI.ClientID;
                drCOAColumn[TzCOAGridColumnFilter.WinColumnName].Value = dtReportFilter.Rows[0]["columnName" + i];
                drCOAColumn[TzCOAGridColumnFilter.ColumnOrder].Value = columnOrder++;
                drCOAColumn[TzCOAGridColumnFilter.ValueType].Value = (int)dtReportFilter.Rows[0]["columnType" + i];
                drCOAColumn[TzCOAGridColumnFilter.DateFrom].Value = dtReportFilter.Rows[0]["dateFrom" + i];
                drCOAColumn[TzCOAGridColumnFilter.DateUntil].Value = dtReportFilter.Rows[0]["dateUntil" + i];
                drCOAColumn[TzCOAGridColumnFilter.DateFromJoker].Value = dtReportFilter.Rows[0]["dateFromJoker" + i];
                drCOAColumn[TzCOAGridColumnFilter.DateUntilJoker].Value = dtReportFilter.Rows[0]["dateUntilJoker" + i];
                drCOAColumn[TzCOAGridColumnFilter.FiscalYearFID].Value = dtReportFilter.Rows[0]["fiscalYearFID" + i];
                // The report's columnIsCF goes into ReportColumnIsCF. ColumnIsCF is not set on
                // copied rows.
                drCOAColumn[TzCOAGridColumnFilter.ReportColumnIsCF].Value = dtReportFilter.Rows[0]["columnIsCF" + i];
                drCOAColumn[TzCOAGridColumnFilter.ColumnIsPercentage].Value = dtReportFilter.Rows[0]["columnIsPercentage" + i];
                drCOAColumn[TzCOAGridColumnFilter.PLTitle].Value = dtReportFilter.Rows[0]["columnPLTitle" + i];
                // The report column's formula is stored in the Value field.
                drCOAColumn[TzCOAGridColumnFilter.Value].Value = dtReportFilter.Rows[0]["columnFormula" + i];
                dbManager.Table = TzTable.COAGridColumns;
                dbManager.DataRow = drCOAColumn;

                error = dbManager.dbInsert();
                if (error != TzCommandError.Success) return error;
            }

            return TzCommandError.Success;
        }
        #endregion

        #region Report
        /// <summary>
        /// Asks TzReportsManager for the reports of type Dynamic and adds the table it fills to the
        /// command's output.
        /// </summary>
        public static TzCommandError GetDynamicReports(TzNetClient TZ_CI)
        {
            DataTable dtInfoReports = null;
            TzDBManager dbManager = new TzDBManager(TZ_CI);


            TzCommandError error = TzReportsManager.SelectReportList(TZ_CI, new TzReportType[] { TzReportType.Dynamic }, ref dtInfoReports);
            if (error != TzCommandError.Success) return error;
            TZ_CI.AddOutTable(dtInfoReports);

            return TzCommandError.Success;
        }
        #endregion

        #region Private Member Functions
        /// <summary>
        /// Returns a copy of the row. If either joker field is blank after trimming, both are
        /// filled. With FiscalYearFID -1 they get the fixed joker strings, using the -1 variants
        /// when ColumnIsCF is set. With any other FiscalYearFID they get DateFrom and DateUntil
        /// formatted as dd/MM/yyyy. When both jokers are already set, the copy keeps them as they
        /// are.
        /// </summary>
        internal static TzDataRow CheckCOAGridColumnJoker(TzDataRow drCOAGridColumn)
        {
            TzDataRow drCOAGridColumnCurrJoker = new TzDataRow(drCOAGridColumn, false);
            if (drCOAGridColumnCurrJoker[TzCOAGridColumnFilter.DateFromJoker].StringTrimValue == string.Empty ||
                drCOAGridColumnCurrJoker[TzCOAGridColumnFilter.DateUntilJoker].StringTrimValue == string.Empty)
            {
                if (drCOAGridColumnCurrJoker[TzCOAGridColumnFilter.FiscalYearFID].IntValue == -1)
                {
                    if (drCOAGridColumnCurrJoker[TzCOAGridColumnFilter.ColumnIsCF].BooleanValue)
                    {
                        drCOAGridColumnCurrJoker[TzCOAGridColumnFilter.DateFromJoker].Value = "</</<-1";
                        drCOAGridColumnCurrJoker[TzCOAGridColumnFilter.DateUntilJoker].Value = ">/>/>-1";
                    }
                    else
                    {
                        drCOAGridColumnCurrJoker[TzCOAGridColumnFilter.DateFromJoker].Value = "</</<";
                        drCOAGridColumnCurrJoker[TzCOAGridColumnFilter.DateUntilJoker].Value = ">/>/>";
                    }
                }
                else
                {
                    // The dates are read from the row passed in, and only the copy is changed.
                    drCOAGridColumnCurrJoker[TzCOAGridColumnFilter.DateFromJoker].Value = drCOAGridColumn[TzCOAGridColumnFilter.DateFrom].DateValue.ToString("dd/MM/yyyy");
                    drCOAGridColumnCurrJoker[TzCOAGridColumnFilter.DateUntilJoker].Value = drCOAGridColumn[TzCOAGridColumnFilter.DateUntil].DateValue.ToString("dd/MM/yyyy");
                }
            }

            return drCOAGridColumnCurrJoker;
        }

        /// <summary>
        /// Resolves each row's joker strings to concrete DateFrom and DateUntil values with a
        /// TzDateTimeJockerManager built from the current period bounds. When GetDate returns
        /// false, that date falls back to DateTime.Today.
        /// </summary>
        private static void FillCOAColumnDateByJoker(TzDataTable dtCOAGridColumn, DateTime dateFromCurr, DateTime dateUntilCurr)
        {
            TzDateTimeJockerManager manager = new TzDateTimeJockerManager(dateFromCurr, dateUntilCurr);
            // Both out variables are shared across all rows, and each GetDate call assigns them
            // again.
            DateTime dtFrom = default(DateTime), dtUntil = default(DateTime);
            foreach (TzDataRow dr in dtCOAGridColumn.Rows)
            {
                if (manager.GetDate(dr[TzCOAGridColumnFilter.DateFromJoker].StringTrimValue, out dtFrom))
                    dr[TzCOAGridColumnFilter.DateFrom].Value = dtFrom;
                else
                    dr[TzCOAGridColumnFilter.DateFrom].Value = DateTime.Today;
                if (manager.GetDate(dr[TzCOAGridColumnFilter.DateUntilJoker].StringTrimValue, out dtUntil))
                    dr[TzCOAGridColumnFilter.DateUntil].Value = dtUntil;
                else
                    dr[TzCOAGridColumnFilter.DateUntil].Value = DateTime.Today;
                // Each row ends with FiscalYearFID -1 and ColumnIsCF false. With jokers set,
                // CheckCOAGridColumnJoker returns such a row unchanged.
                dr[TzCOAGridColumnFilter.FiscalYearFID].Value = -1;
                dr[TzCOAGridColumnFilter.ColumnIsCF].Value = false;
            }
        }

        /// <summary>
        /// Recursively copies a COA item's balances into the tree-view row whose coaTreeViewID
        /// equals item.ID, then does the same for each sub-item. usedItems records every visited
        /// ID, so an item reached twice is handled once per usedItems dictionary. The row's
        /// accessed flag also keeps a row from being filled again by later calls that share the
        /// table. For each name in columns, the row gets the plain balance when setPlainAmount is
        /// true, and otherwise the signed report balance.
        /// </summary>
        private static void AddItem(TzNetClient.COAItem item, DataTable dtCOATreeView, DataTable dtCOATreeViewState, Dictionary<int, int> usedItems, List<string> columns, bool setPlainAmount)
        {
            if (!usedItems.ContainsKey(item.ID))
            {
                usedItems.Add(item.ID, item.ID);
                DataRow[] drTreeViewMatch = dtCOATreeView.Select("coaTreeViewID = " + item.ID);

                // Sub-items are visited only through an item whose row exists and is not yet
                // accessed. The children of an item with no tree-view row are not reached from
                // that item.
                if (drTreeViewMatch.Length > 0 && !(bool)drTreeViewMatch[0]["accessed"])
                {
                    drTreeViewMatch[0]["balance"] = item.SignedReportBalance;
                    drTreeViewMatch[0]["prevBalance"] = item.SignedReportBalancePY;
                    drTreeViewMatch[0]["unsignedBalance"] = item.Balance;
                    drTreeViewMatch[0]["unsignedPrevBalance"] = item.BalancePY;
                    drTreeViewMatch[0]["accessed"] = true;
                    foreach (string columnName in columns)
                    {
                        if (setPlainAmount)
                            drTreeViewMatch[0][columnName] = (decimal)item.PlainBalanceItems[columnName];
                        else
                            drTreeViewMatch[0][columnName] = item.GetSignedAmount((decimal)item.ReportBalanceItems[columnName]);
                    }
                    foreach (TzNetClient.COAItem subItem in item.Items)
                        AddItem(subItem, dtCOATreeView, dtCOATreeViewState, usedItems, columns,setPlainAmount);
                }
                // The saved state is copied whenever a state row and a tree-view row exist, whether
                // or not the balances were filled on this call.
                DataRow[] drTreeViewStateMatch = dtCOATreeViewState.Select("coaTreeViewFID = " + item.ID);
                // The state is copied only when both a state row and a tree-view row match the
                // item; otherwise the row's state is left as it is.
                if (drTreeViewStateMatch.Length > 0 && drTreeViewMatch.Length > 0)
                    drTreeViewMatch[0]["state"] = drTreeViewStateMatch[0]["state"];
            }
        }
        #endregion
    }
}
