/*
 * Handles the chart-of-accounts tree commands of the client partial class. These save per-account
 * starting balances, list the accounts that can be picked for an account area, and return tree
 * rows with their related tables. Each command reads its parameters from the input data set ds_in
 * and queries through a TzDBManager, setting its table, filters, criteria and order before each
 * dbSelect. Results are appended with AddOutTable. bllGetCOATree loads the tree, charts, views,
 * areas and counters, then balances for the requested range and the prior fiscal span, adds
 * budgets and optional monthly columns, and hands everything to OnAT.FillCOABalance. A step that
 * returns anything but NoError ends the command with that code.
 */
using System;
using System.Collections.Generic;
using System.Data;

using IxtaVik;
using JalraRex.BLL;
using System.Linq;
using ObbenixLIB.General.Interfaces;
using ObbenixLIB.General.AccountPlan;
using IxtaVik.Helpers;
using JalraRex.SqlQueries;

namespace JalraRex
{
    public partial class TzNetClient
    {
        /// <summary>
        /// Validates the Account input table, then handles each row in turn. It updates the
        /// account's StartingBalanceFC column, reads back its type, and passes the plain starting
        /// balance to TzResultManager.SetStartingBalance. The first failing call ends the loop and
        /// its error code is returned. An empty Account table returns NoError without any database
        /// call.
        /// </summary>
        internal TzCommandError SaveAccountStartingBalance()
        {
            TzCommandError ec = TzCommandError.NoError;

            // The assignment inside the condition keeps the validation error so it can be returned
            // as is.
            if ((ec = CheckOnInputValues(ds_in, "Account", -1, "accountID", "System.Int32", "startingBalance", "System.Decimal", "startingBalanceFC", "System.Decimal")) != TzCommandError.NoError)
                return ec;

            // Running totals split by account type: assets add and liabilities subtract into
            // assetsAmount, while equity adds and revenue/expense subtracts into
            // liabilitiesAmount.
            decimal assetsAmount = 0;
            decimal liabilitiesAmount = 0;

            var t = new TzDataTable(ds_in.Tables["Account"]);
            var db = new TzDBManager(this);
            foreach (
                 TzDataRow row in t)
            {
                DataTable outTable = null;

                // One manager serves every row, so it is reset and bound to the current row before
                // its filters and criteria are set again.
                db.Reset();
                db.DataRow = row;
                // Only the foreign-currency column is written here; the select filter makes the
                // update return accTypeFID in outTable, which the switch below reads.
                db.UpdFlt = db.UpdFlt.Empty | TzAccountFilter.StartingBalanceFC;
                db.SelFlt = db.SelFlt.Empty | TzAccountFilter.AccTypeFID;

                // Limits the update to the account whose primary key is on the current row.
                db.Criteria.Add(TzAccountFilter.AccountID, TzSQLOperator.Equal, row.PKey.IntValue, true);

                ec = db.dbUpdate(out outTable);
                if (ec != TzCommandError.NoError)
                {
                    return ec;
                }
                // The base-currency starting balance goes through the result manager rather than
                // this update.
                ec = TzResultManager.SetStartingBalance(this, row.PKey.IntValue, row[TzAccountFilter.StartingBalance].DecimalValue);
                if (ec != TzCommandError.NoError)
                {
                    return ec;
                }

                // If the update returned no row, the account's type is unknown and the row adds to
                // neither total.
                if (outTable.Rows.Count > 0)
                {
                    // accTypeFID is unboxed as Int32 and then cast to the enum; types outside the
                    // four cases leave both totals unchanged.
                    switch ((TzAccountTypeEnum)(Int32)outTable.Rows[0]["accTypeFID"])
                    {
                        case TzAccountTypeEnum.Asset:
                            assetsAmount += row[TzAccountFilter.StartingBalance].DecimalValue;
                            break;
                        case TzAccountTypeEnum.Liability:
                            assetsAmount -= row[TzAccountFilter.StartingBalance].DecimalValue;
                            break;
                        case TzAccountTypeEnum.Equity:
                            liabilitiesAmount += row[TzAccountFilter.StartingBalance].DecimalValue;
                            break;
                        case TzAccountTypeEnum.RevenueAndExpenses:
                            liabilitiesAmount -= row[TzAccountFilter.StartingBalance].DecimalValue;
                            break;
                    }
                }
            }

            return TzCommandError.NoError;
        }

        /// <summary>
        /// Fills dt with accountFID, code and name rows from CoaTreeView for one account area,
        /// using one of two queries chosen by usage. intAccountID is exempt from the NOT IN
        /// exclusion, so the account being edited stays in the list. With the default -1 the
        /// exemption matches only an accountFID of -1.
        /// </summary>
        internal TzCommandError dbSelectAAA(ref DataTable dt, bool usage, int intAccAreaFID, int intCoaFID, int intAccountID = -1)
        {
            TzDBManager c = new TzDBManager(this);

            if (!usage)
            {
                // usage false: type 1 rows of the master chart that belongs to the same client as
                // the account area. The nested subqueries first find the area's client and then
                // that client's master chart.
                c.CommandText += "SELECT accountFID, code, name FROM CoaTreeView WHERE accAreaFID = @accAreaID AND type = 1 ";
                c.CommandText += "AND coaFID = (SELECT coaID FROM Coa WHERE isMaster = 1 AND clientFID = (SELECT clientFID FROM AccountArea WHERE accAreaID = @accAreaID) ) ";
                // Drops accounts that already appear as type 1 rows in chart coaFID for this area.
                c.CommandText += "AND accountFID NOT IN ";
                c.CommandText += "(SELECT accountFID FROM CoaTreeView WHERE coaFID = @coaFID AND accAreaFID = @accAreaID AND type = 1 AND accountFID <> @accountFID )";
            }
            else
            {
                // usage true: type 1 rows of chart coaFID itself, minus accounts that already have
                // a type 4 row in the same chart and area.
                c.CommandText += "SELECT accountFID, code, name FROM CoaTreeView WHERE accAreaFID = @accAreaID AND coaFID = @coaFID AND type = 1 ";
                c.CommandText += "AND accountFID NOT IN ";
                c.CommandText += "(SELECT accountFID FROM CoaTreeView WHERE coaFID = @coaFID AND accAreaFID = @accAreaID AND type = 4 AND accountFID <> @accountFID )";
            }
            // @accAreaID appears several times in the SQL but is bound once, since parameters are
            // matched by name.
            c.CommandParameters.AddWithValue("@accAreaID", intAccAreaFID);
            c.CommandParameters.AddWithValue("@accountFID", intAccountID);
            c.CommandParameters.AddWithValue("@coaFID", intCoaFID);
            return c.dbFill("COATreeView", out dt);
        }
        /// <summary>
        /// Returns the sorted tree of one chart and account area with rows the caller may not read
        /// removed, plus the tree state rows when consolidation read access is granted. All inputs
        /// come from the first row of the COATreeView input table. No CheckOnInputValues runs
        /// first, so an empty table or a DBNull or wrongly typed value throws at the casts below.
        /// </summary>
        internal TzCommandError bllGetCOATreeView()
        {
            TzCommandError ec = TzCommandError.NoError;
            bool IsCoaTreeViewRequired = (bool)ds_in.Tables["COATreeView"].Rows[0]["IsCoaTreeViewRequired"];
            bool IsShowInactivAccounts = (bool)ds_in.Tables["COATreeView"].Rows[0]["IsShowInactivAccounts"];
            int coaViewFID = (int)ds_in.Tables["COATreeView"].Rows[0]["coaViewFID"];
            int accAreaFID = (int)ds_in.Tables["COATreeView"].Rows[0]["accAreaFID"];
            int coaFID = (int)ds_in.Tables["COATreeView"].Rows[0]["coaFID"];

            // Rights are checked once up front and then used to drop rows by tree item type in the
            // loop.
            bool canReadAccounts = Access(TzAccessArea.ACCOUNT, TzAccessMethod.amRead);
            bool canReadExternalConsolidations = Access(TzAccessArea.CONSOLIDATION, TzAccessMethod.amRead);
            bool canReadAccountAreaConsolidations = Access(TzAccessArea.CONSOLIDATION, TzAccessMethod.amRead);
            bool canReadFiscalYearConsolidations = Access(TzAccessArea.CONSOLIDATION, TzAccessMethod.amRead);
            bool canReadIntraSubsidiaryConsolidations = Access(TzAccessArea.CONSOLIDATION, TzAccessMethod.amRead);
            bool canReadCounters = Access(TzAccessArea.COUNTER, TzAccessMethod.amRead);
            bool canReadCOATreeViewObbenixVariables = Access(TzAccessArea.COA_TREE_VIEW, TzAccessMethod.amRead);

            // The same manager is reused for the state query further down, whether or not the tree
            // was requested.
            TzDBManager c = new TzDBManager(this, TzTable.COATreeView);
            if (IsCoaTreeViewRequired)
            {
                // All own columns are selected, plus the listed foreign columns, including
                // Deactivated, which the account check reads.
                c.SelFlt = c.SelFlt.All;
                c.FrnFlt = c.FrnFlt.Empty
                    | TzCOATreeViewFrnFilter.Deactivated
                    | TzCOATreeViewFrnFilter.LocalName
                    | TzCOATreeViewFrnFilter.CoaViewFID
                    | TzCOATreeViewFrnFilter.AccTypeFID
                    | TzCOATreeViewFrnFilter.ExchangeName
                    | TzCOATreeViewFrnFilter.AccAreaType;


                c.Criteria.Add(TzCOATreeViewFilter.CoaFID, TzSQLOperator.Equal, coaFID, true);
                c.Criteria.Add(TzCOATreeViewFilter.AccAreaFID, TzSQLOperator.Equal, accAreaFID, true);


                c.Order.Add(TzCOATreeViewFilter.Ord);

                DataTable dt = null;
                ec = c.dbSelect(out dt);
                if (ec != TzCommandError.NoError)
                {
                    return ec;
                }
                bool hasErrors = false;

                // CoaTreeBuilder.Sort puts the rows in tree order and reports through hasErrors
                // whether sorting met problems.
                TzDataTable sortedTb = CoaTreeBuilder.Sort(dt, null, out hasErrors);
                // The index moves only when a row is kept, because RemoveAt shifts the next row
                // into slot i. Example: for rows A, B, C, removing B at i = 1 moves C to index 1,
                // which is checked next after continue skips the i++.
                for (int i = 0; i < sortedTb.Rows.Count; )
                {
                    TzDataRow row = sortedTb.Rows[i];
                    // Item types not named in the switch are always kept.
                    switch ((TzTreeItemType)row[TzCOATreeViewFilter.TreeItemType].IntValue)
                    {
                        case TzTreeItemType.Account:
                            // An account is hidden when the caller lacks account read rights, or
                            // when it is deactivated and inactive accounts were not asked for.
                            if (!canReadAccounts || (!IsShowInactivAccounts && row[TzCOATreeViewFrnFilter.Deactivated].BooleanValue == true))
                            {
                                sortedTb.Rows.RemoveAt(i);
                                continue;
                            }
                            break;
                        case TzTreeItemType.FiscalYearConsolidation:
                            if (!canReadFiscalYearConsolidations)
                            {
                                sortedTb.Rows.RemoveAt(i);
                                continue;
                            }
                            break;
                        case TzTreeItemType.IntraSubsidiaryConsolidation:
                            if (!canReadIntraSubsidiaryConsolidations)
                            {
                                sortedTb.Rows.RemoveAt(i);
                                continue;
                            }
                            break;
                        case TzTreeItemType.ExternalConsolidation:
                            if (!canReadExternalConsolidations)
                            {
                                sortedTb.Rows.RemoveAt(i);
                                continue;
                            }
                            break;
                        case TzTreeItemType.Counter:
                            if (!canReadCounters)
                            {
                                sortedTb.Rows.RemoveAt(i);
                                continue;
                            }
                            break;
                        case TzTreeItemType.AccAreaConsolidation:
                            if (!canReadAccountAreaConsolidations)
                            {
                                sortedTb.Rows.RemoveAt(i);
                                continue;
                            }
                            break;
                        case TzTreeItemType.ObbenixVariable:
                            if (!canReadCOATreeViewObbenixVariables)
                            {
                                sortedTb.Rows.RemoveAt(i);
                                continue;
                            }
                            break;
                    }
                    i++;
                }
                // The filtered table is exported to a plain DataTable for output.
                AddOutTable(sortedTb.Export(), null, true);
                // The error table is empty; only its presence tells the caller that sorting
                // reported errors.
                if (hasErrors)
                    AddOutTable(new DataTable("COATreeViewErrors"), null, true);
            }

            if (Access(TzAccessArea.CONSOLIDATION, TzAccessMethod.amRead))
            {
                // The manager switches to the state table, filtered by view, chart and account
                // area.
                c.Table = TzTable.COATreeViewState;
                c.SelFlt = c.SelFlt.All;

                c.Criteria.Add(TzCOATreeViewStateFilter.CoaViewFID, TzSQLOperator.Equal, coaViewFID, true);
                c.Criteria.Add(TzCOATreeViewStateFrnFilter.CoaFID, TzSQLOperator.Equal, coaFID, true);
                c.Criteria.Add(TzCOATreeViewStateFrnFilter.AccAreaFID, TzSQLOperator.Equal, accAreaFID, true);

                DataTable dt = null;
                ec = c.dbSelect(out dt);
                if (ec != TzCommandError.NoError)
                {
                    return ec;
                }
                AddOutTable(dt, null, true);
            }
            // Returns NoError when neither branch failed or when both were skipped.
            return ec;
        }

        /// <summary>
        /// Returns the tree rows of one chart for the current client, followed by that client's
        /// account areas. Both are optionally limited to the IDs in the AccountArea input table.
        /// Both tables are added only after both queries succeed.
        /// </summary>
        internal TzCommandError GetAccAreaCoaTrees()
        {
            var ec = CheckOnInputValues(ds_in, "COA", 1, "coaID", "System.Int32");
            if (ec != TzCommandError.NoError) return ec;

            ec = CheckOnInputValues(ds_in, "AccountArea", -1, "accountAreaId", "System.Int32");
            if (ec != TzCommandError.NoError) return ec;

            var coaid = (int)ds_in.Tables["COA"].Rows[0]["coaID"];
            // The IDs are kept as the column's boxed values and passed as an array to the In
            // operator.
            var accountAreaIds = ds_in.Tables["AccountArea"].AsEnumerable().Select(x => x["accountAreaId"]).ToArray();

            var c = new TzDBManager(this, TzTable.COATreeView);
            c.SelFlt = c.SelFlt.All;
            c.FrnFlt = c.FrnFlt.Empty
                | TzCOATreeViewFrnFilter.AccAreaType
                | TzCOATreeViewFrnFilter.Deactivated
                | TzCOATreeViewFrnFilter.AccAreaClientFID;

            c.Criteria.Add(TzCOATreeViewFrnFilter.ClientFID, TzSQLOperator.Equal, this.TZ_CI.ClientID, true);
            c.Criteria.Add(TzCOATreeViewFilter.CoaFID, TzSQLOperator.Equal, coaid, true);
            // An empty AccountArea table adds no area criterion, so every area of the client is
            // returned.
            if (accountAreaIds.Any())
                c.Criteria.Add(TzCOATreeViewFilter.AccAreaFID, TzSQLOperator.In, accountAreaIds, true);

            DataTable dt = null;
            ec = c.dbSelect(out dt);
            if (ec != TzCommandError.NoError)
            {
                return ec;
            }

            // The same manager is retargeted at AccountArea by switching its table and filters.
            c.Table = TzTable.AccountArea;
            c.SelFlt = c.SelFlt.All;

            c.Criteria.Add(TzAccountAreaFilter.ClientFID, TzSQLOperator.Equal, this.TZ_CI.ClientID, true);
            if (accountAreaIds.Any())
                c.Criteria.Add(TzAccountAreaFilter.AccAreaID, TzSQLOperator.In, accountAreaIds, true);

            DataTable dt2;
            ec = c.dbSelect(out dt2);
            if (ec != TzCommandError.NoError)
            {
                return ec;
            }

            AddOutTable(dt, null, true);
            AddOutTable(dt2, null, true);
            return TzCommandError.NoError;
        }
        /// <summary>
        /// Builds the full chart-of-accounts data for a client: tree rows with balances filled in,
        /// charts, views, account areas and counters. Balances cover dateFrom to dateUntil and,
        /// separately, from the start of the latest earlier fiscal year up to the day before
        /// dateFrom. When generateMonths is set, per-period balance and budget columns are added
        /// for each date pair from DateTimeHelper.GetDateColumns.
        /// </summary>
        internal TzCommandError bllGetCOATree()
        {
            TzCommandError ec = CheckOnInputValues(ds_in, "COA", 1,
                "clientGUID", "System.Guid",
                "dateFrom", "System.DateTime",
                "dateUntil", "System.DateTime",
                "generateMonths", "System.Boolean",
                "plainBalance", "System.Boolean",
                "withoutMirrors", "System.Boolean");
            if (ec != TzCommandError.NoError) return ec;
            Guid clientGUID = (Guid)ds_in.Tables["COA"].Rows[0]["clientGUID"];
            DateTime dateFrom = (DateTime)ds_in.Tables["COA"].Rows[0]["dateFrom"];
            DateTime dateUntil = (DateTime)ds_in.Tables["COA"].Rows[0]["dateUntil"];
            bool generateMonths = (bool)ds_in.Tables["COA"].Rows[0]["generateMonths"];
            bool plainBalance = (bool)ds_in.Tables["COA"].Rows[0]["plainBalance"];
            bool withoutMirrors = (bool)ds_in.Tables["COA"].Rows[0]["withoutMirrors"];
            // An empty GUID means the calling client.
            if (clientGUID == Guid.Empty)
            {
                clientGUID = this.ClientGUID;
            }
            int clientID;
            // FindDB resolves the client's database and its numeric clientID, which every later
            // criterion uses; InitSQL prepares sqlHelper for that database before any query runs.
            var database = sqlHelper.FindDB(clientGUID, out clientID);
            ec = sqlHelper.InitSQL(database);
            if (ec != TzCommandError.NoError)
            {
                return ec;
            }

            TzDBManager c = new TzDBManager(this, TzTable.COATreeView);
            c.SelFlt = c.SelFlt.All;
            c.FrnFlt = c.FrnFlt.Empty
                    | TzCOATreeViewFrnFilter.AccAreaType
                    | TzCOATreeViewFrnFilter.Deactivated
                    | TzCOATreeViewFrnFilter.AccAreaFID
                    | TzCOATreeViewFrnFilter.AccAreaLocalName
                    | TzCOATreeViewFrnFilter.AccAreaCode
                    | TzCOATreeViewFrnFilter.AccAreaExchangeName
                    | TzCOATreeViewFrnFilter.ActiveAccArea
                    | TzCOATreeViewFrnFilter.Authorized
                ;

            c.Criteria.Add(TzCOATreeViewFrnFilter.ClientFID, TzSQLOperator.Equal, clientID, true);
            // Rows are ordered by chart, then area, then position; the fiscal year parameter is
            // set to the session's fiscal year.
            c.Order.Add(TzCOATreeViewFilter.CoaFID);
            c.Order.Add(TzCOATreeViewFilter.AccAreaFID);
            c.Order.Add(TzCOATreeViewFilter.Ord);
            c.SetParam(TzFieldParam.ytFiscalYearID, TZ_CI.FiscalYearID);
            DataTable dtCOATreeView = null;
            ec = c.dbSelect(out dtCOATreeView);
            if (ec != TzCommandError.NoError)
            {
                return ec;
            }
            bool hasErrors = false;
            // The sorted table replaces the raw one.
            dtCOATreeView = CoaTreeBuilder.Sort(dtCOATreeView, null, out hasErrors).Export();

            c.Table = TzTable.COA;
            c.SelFlt = c.SelFlt.All;
            c.Criteria.Add(TzCOAFilter.ClientFID, TzSQLOperator.Equal, clientID, true);
            // Master charts come first, then the rest by their order value.
            c.Order.Add(TzCOAFilter.IsMaster, SortOrder.Descending);
            c.Order.Add(TzCOAFilter.Ord, SortOrder.Ascending);

            DataTable dtCOA = null;
            ec = c.dbSelect(out dtCOA);
            if (ec != TzCommandError.NoError)
            {
                return ec;
            }

            c.Table = TzTable.COAView;
            c.SelFlt = c.SelFlt.All;
            c.Criteria.Add(TzCOAViewFrnFilter.ClientFID, TzSQLOperator.Equal, clientID, true);
            c.Order.Add(TzCOAViewFilter.Ord, SortOrder.Ascending);
            DataTable dtCOAView = null;
            ec = c.dbSelect(out dtCOAView);
            if (ec != TzCommandError.NoError)
            {
                return ec;
            }

            c.Table = TzTable.AccountArea;
            c.SelFlt = c.SelFlt.All;
            c.Criteria.Add(TzAccountAreaFilter.ClientFID, TzSQLOperator.Equal, clientID, true);
            c.Order.Add(TzAccountAreaFilter.LocalName, SortOrder.Ascending);
            DataTable dtAccountArea = null;
            ec = c.dbSelect(out dtAccountArea);
            if (ec != TzCommandError.NoError)
            {
                return ec;
            }

            c.Table = TzTable.CounterDetail;
            c.SelFlt = c.SelFlt.All;
            c.Criteria.Add(TzCounterDetailFrnFilter.ClientFID, TzSQLOperator.Equal, clientID, true);
            DataTable dtCounter = null;
            ec = c.dbSelect(out dtCounter);
            if (ec != TzCommandError.NoError)
            {
                return ec;
            }

            DataTable dtAccounts = null;
            DataTable dtBalances = null;
            DataTable dtBalancesInLastYears = null;
            DataTable dtMonthlyBalances = null;
            // Names of the balance columns that FillCOABalance should aggregate; monthly mode
            // appends balanceN and budgetN for each period.
            List<string> colBalances = new List<string>
            {
                "balanceCF"
            };
            DateTime min = DateTime.MinValue;
            // The day before dateFrom closes the earlier balance span.
            DateTime lastDayInLastYear = dateFrom.AddDays(-1);

            TzDataTable tbYear = null;
            // Looks for the latest fiscal year that ended on or before lastDayInLastYear, newest
            // first.
            c.Table = TzTable.FiscalYear;
            c.SelFlt = c.SelFlt.Empty | TzFiscalYearFilter.FiscalYearID | TzFiscalYearFilter.DateUntil | TzFiscalYearFilter.DateFrom;
            c.Criteria.Add(TzFiscalYearFilter.ClientFID, TzSQLOperator.Equal, clientID, true);
            c.Criteria.Add(TzFiscalYearFilter.DateUntil, TzSQLOperator.LessThanEqual, lastDayInLastYear, true);
            c.Order.Add(TzFiscalYearFilter.DateUntil, SortOrder.Descending);
            ec = c.dbSelect(out tbYear);
            if (ec != TzCommandError.NoError)
            {
                return ec;
            }
            // The prior span starts at that fiscal year's dateFrom; without one, it shrinks to the
            // single day lastDayInLastYear.
            if (tbYear.Rows.Count > 0)
            {
                min = tbYear.Rows[0]["dateFrom"].DateTimeValue;
            }
            else
            {
                min = lastDayInLastYear;
            }
            ec = OnAT.GetAccountTable(this, ref dtAccounts, clientID);
            if (ec != TzCommandError.NoError)
            {
                return ec;
            }
            // Both balance calls cover every account ID in dtAccounts, so the two tables hold the
            // same accounts over different ranges.
            ec = TzReportCalculator.GetAccountsBalancesNoDataView(this, clientID, true, TableColumnToArray(dtAccounts, TzAccountFilter.AccountID), dateFrom, dateUntil, ref dtBalances);
            if (ec != TzCommandError.NoError)
            {
                return ec;
            }

            ec = TzReportCalculator.GetAccountsBalancesNoDataView(this, clientID, true, TableColumnToArray(dtAccounts, TzAccountFilter.AccountID), min, lastDayInLastYear, ref dtBalancesInLastYears);
            if (ec != TzCommandError.NoError)
            {
                return ec;
            }

            // Both tables get a budget column, but only dtBalances has it filled below; in
            // dtBalancesInLastYears it stays DBNull.
            dtBalances.Columns.Add("budget", typeof(decimal));
            dtBalancesInLastYears.Columns.Add("budget", typeof(decimal));
            
            DataTable dtBudgetPeriods = null;
            c.Table = TzTable.BudgetPeriod;
            c.SelFlt = c.SelFlt | TzBudgetPeriodFilter.BudgetPeriodGUID | TzBudgetPeriodFilter.AccountID | TzBudgetPeriodFilter.PeriodDate;
            c.Criteria.Add(TzBudgetPeriodFrnFilter.ClientFID, TzSQLOperator.Equal, clientID, true);
            c.Criteria.Add(TzBudgetPeriodFrnFilter.AppFKey, TzSQLOperator.Equal, true, true);
            // Only approved budget periods dated within the requested range count.
            c.Criteria.Add(TzBudgetPeriodFilter.PeriodDate, TzSQLOperator.GreaterThanEqual, dateFrom, true);
            c.Criteria.Add(TzBudgetPeriodFilter.PeriodDate, TzSQLOperator.LessThanEqual, dateUntil, true);
            ec = c.dbSelect(out dtBudgetPeriods);
            if (ec != TzCommandError.NoError)
            {
                return ec;
            }
            // Sums budget amounts per account, starting at 0 so accounts without budgets get 0.
            // Example: periods of 100 and 50 give budget 150.
            foreach (DataRow row in dtBalances.Rows)
            {
                row["budget"] = 0;
                foreach( DataRow budget in dtBudgetPeriods.Select("accountFID = " + row["accountID"]))
                {
                    row["budget"] = (decimal)row["budget"] + (decimal)budget["amount"];
                }                
            }


            if (generateMonths)
            {
                ec = SqlQueries.Balance.dbGetMonthlyAccountBalances(this, ref dtMonthlyBalances, TableRowsToList(dtAccounts, "accountID"), dateFrom, dateUntil);
                if (ec != TzCommandError.NoError)
                {
                    return ec;
                }

                // Each entry is a date pair whose second element is the end of that period;
                // columns are numbered from 1 to match GetBalanceColumnName.
                List<DateTime[]> dates = DateTimeHelper.GetDateColumns(dateFrom, dateUntil);
                // Example: three periods add balance1, budget1, balance2, budget2, balance3 and
                // budget3, giving colBalances seven entries.
                for (int i = 1; i <= dates.Count; i++)
                {
                    string col = GetBalanceColumnName(i);
                    dtBalances.Columns.Add(col, typeof(decimal));
                    colBalances.Add(col);

                    string budgetCol = GetBudgetColumnName(i);
                    dtBalances.Columns.Add(budgetCol, typeof(decimal));
                    colBalances.Add(budgetCol);
                }
                // The carried-forward balance is booked in dateFrom's own month, which AddAmount
                // always matches, so it is added to every period column.
                foreach (DataRow row in dtBalances.Rows)
                {
                    AddAmount(dateFrom, dates, dtBalances, (int)row["accountID"], (decimal)row["balanceCF"], dateFrom.Year, dateFrom.Month);
                }

                foreach (DataRow row in dtMonthlyBalances.Rows)
                {
                    // Select(...)[0] throws IndexOutOfRangeException if a monthly row's account is
                    // missing from dtBalances.
                    DataRow dr = dtBalances.Select("accountID = " + (int)row["accountFID"])[0];
                    decimal amount = (decimal)row["amount"];
                    // Amounts for accounts with accTypeFID 2 or 3 are negated before being added.
                    if ((int)dr["accTypeFID"] == 2 || (int)dr["accTypeFID"] == 3)
                    {
                        amount = -amount;
                    }
                    AddAmount(dateFrom, dates, dtBalances, (int)row["accountFID"], amount, (int)row["year"], (int)row["month"]);
                }

                // Budgets per period are cumulative: budgetN sums every budget period dated on or
                // before the end of period N. Example: 100 in the first period and 50 in the
                // second give budget1 = 100 and budget2 = 150.
                foreach (DataRow row in dtBalances.Rows)
                {
                    for (int i = 1; i <= dates.Count; i++)
                    {
                        row[GetBudgetColumnName(i)] = 0;
                        var dataOfPeray = dates[i-1][1];
                        foreach( DataRow budget in dtBudgetPeriods.Select("accountFID = " + row["accountID"]))
                        {
                            if ((DateTime)budget["periodDate"] <= dataOfPeray)
                            row[GetBudgetColumnName(i)] = (decimal)row[GetBudgetColumnName(i)] + (decimal)budget["amount"];
                        }                          
                    }
                }
            }

            // Balances are filled for every chart of the client.
            int[] coaIds = dtCOA.Rows.Cast<DataRow>().Select(r => (int)r["coaID"]).ToArray();
            // FillCOABalance writes into a copy so the unfilled tree keeps its own values.
            var dtCOATreeViewToFill = dtCOATreeView.Copy();
            ec = OnAT.FillCOABalance(this, plainBalance, withoutMirrors, -1, -1, coaIds, dtBalances, dtBalancesInLastYears, colBalances, ref dtCOATreeViewToFill);
            if (ec != TzCommandError.NoError)
            {
                return ec;
            }
            // For each row, the copy's noAccBalance is overwritten with the value from the
            // unfilled tree, matched by coaTreeViewID; rows absent from the copy are skipped.
            foreach (DataRow row in dtCOATreeView.Rows)
            {
                DataRow[] rows = dtCOATreeViewToFill.Select("coaTreeViewID = " + row["coaTreeViewID"]);
                if (rows.Length > 0)
                    rows[0]["noAccBalance"] = row["noAccBalance"];
            }
            dtCOATreeView = dtCOATreeViewToFill;
                        
            // Output order: filled tree, charts, account areas, counters, chart views.
            AddOutTable(dtCOATreeView, null, true);
            AddOutTable(dtCOA, null, true);
            AddOutTable(dtAccountArea, null, true);
            AddOutTable(dtCounter, null, true);
            AddOutTable(dtCOAView, null, true);
            return ec;
        }

        /// <summary>
        /// Adds amount, booked in the given year and month, to each balance period column of the
        /// account's row. Nothing is added to periods that end before that month. Example: with
        /// periods ending in months 1, 2 and 3 of dateFrom's year and an amount booked in month 2,
        /// period 1 is skipped while periods 2 and 3 both receive it. The Select throws
        /// IndexOutOfRangeException if the account is absent.
        /// </summary>
        private void AddAmount(DateTime dateFrom, List<DateTime[]> dates, DataTable dtAccounts, int accountID, decimal amount, int year, int month)
        {
            DataRow dr = dtAccounts.Select("accountID = " + accountID)[0];

            // Uses the first day of the booking month for the range test.
            DateTime d = new DateTime(year, month, 1);
            for (int i = 1; i <= dates.Count; i++)
            {
                var dataOfPeray = dates[i - 1][1];

                // DBNull cells are set to 0 first, so the first call for a row prepares all of its
                // period columns.
                if (Convert.IsDBNull(dr[GetBalanceColumnName(i)]))
                {
                    dr[GetBalanceColumnName(i)] = 0;
                }
                // The first test catches dateFrom's own month even when dateFrom falls after its
                // first day and d would be earlier; the second catches the period's end month; the
                // third catches months starting between dateFrom and the period end.
                if ((dateFrom.Year == year && dateFrom.Month == month) ||
                    (dataOfPeray.Year == year && dataOfPeray.Month == month) ||
                    (dateFrom <= d && dataOfPeray >= d))
                {
                    dr[GetBalanceColumnName(i)] = (decimal)dr[GetBalanceColumnName(i)] + amount;
                }
            }
        }

        /// <summary>
        /// Builds the 1-based per-period balance column name, for example balance3; every place
        /// that adds or reads these columns uses it.
        /// </summary>
        static string GetBalanceColumnName(int i)
        {
            return "balance" + i.ToString();
        }
        /// <summary>
        /// Budget column counterpart of GetBalanceColumnName, for example budget3.
        /// </summary>
        static string GetBudgetColumnName(int i)
        {
            return "budget" + i.ToString();
        }
    }
}
