// The base of the general-ledger reports over the chart of accounts (budget, cost center, project,
// multi-amount and profit-and-loss reports): it reads the accounts' balances, fills each account's
// amounts as the report asks, rolls them up the chart's tree and leaves out the rows the filter hides.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlTypes;
using IxtaVik;

namespace JalraRex
{
    internal abstract class TzGLCOABaseReport : TzReportBase
    {
        /// <summary>The budget of every account row (budget1..N are its months).</summary>
        private const string BudgetField = "budget";
        /// <summary>The part of the balance outside the selected cost centers.</summary>
        private const string CostCenterRestField = "costCenterRest";

        private DataTable m_budgetPeriods;
        /// <summary>Per cost center field, the amounts of its cost center per account (GetCostCenterAmount).</summary>
        private readonly Dictionary<string, DataTable> m_costCenterAmounts = new Dictionary<string, DataTable>();

        #region what the reports set
        /// <summary>The number of cost center fields: filter costCenter1..N, amounts costCenterAmount1..N.</summary>
        protected virtual int CostCenterFieldCount => 0;

        /// <summary>Whether the cost centers are read for the previous period too (when the filter's useForPreviousYear is set).</summary>
        protected virtual bool CostCenterWithPrevYear => false;

        /// <summary>
        /// True: the budget counts within the report's period. False: within the budget's own
        /// period (budgetDateFrom..budgetDateUntil), so that a budget shown beside several years
        /// keeps its whole amount.
        /// </summary>
        protected virtual bool ResetBudget => true;

        /// <summary>
        /// True: the amounts are reported beside the balance, so a row is empty only when its
        /// balances are zero too, and the part of the balance outside the cost centers stands in
        /// costCenterRest.
        /// </summary>
        protected virtual bool RespectToBalance => true;

        /// <summary>True: a row is empty when its cost center amounts are zero, whatever its other amounts.</summary>
        protected virtual bool UseCCIsEmpty => false;

        /// <summary>The field whose negative amount shows an item under its second name (reportName).</summary>
        protected virtual string Name2DependentFieldName => "balance";

        /// <summary>A project's amounts over its whole run instead of the report's period.</summary>
        protected virtual bool IsProjectWhole => false;

        /// <summary>Whether the cost center fields name projects rather than cost centers.</summary>
        protected virtual bool IsProjectCostCenters => false;

        /// <summary>The amount fields of the account rows that the report fills itself in OnFillAmountFields.</summary>
        protected virtual string[] AmountFields => new string[0];

        /// <summary>The number of monthly budget fields budget1..N, counted from the start of the budget's period.</summary>
        protected virtual int MaxBudgetMonthCount => 0;
        #endregion

        /// <summary>The amount field of a cost center field of the data: costCenterAmount1, prevCostCenterAmount1 ...</summary>
        protected string GetCostCenterFieldName(int index, bool previousYear)
        {
            return (previousYear ? "prevCostCenterAmount" : "costCenterAmount") + index.ToString();
        }

        #region filter
        internal override TzCommandError CreateFilter(TzNetClient TZ_CI)
        {
            TzCommandError err = base.CreateFilter(TZ_CI);
            if (err != TzCommandError.None)
                return err;
            err = CreateCOAFilter(TZ_CI, m_reportFilter);
            if (err != TzCommandError.None)
                return err;
            err = SetPreviousYearFilter(TZ_CI);
            if (err != TzCommandError.None)
                return err;

            // The budget preselected is the default budget of the fiscal year, if it has one.
            TzDBManager dbm = new TzDBManager(TZ_CI, false);
            dbm.Table = TzTable.Budget;
            dbm.SelFlt = dbm.SelFlt.Empty | TzBudgetFilter.PKey;
            dbm.Criteria.Add(TzBudgetFilter.eFiscalYearFID, TzSQLOperator.Equal, TZ_CI.FiscalYearID, true);
            dbm.Criteria.Add(TzBudgetFrnFilter.ISDEFAULT, TzSQLOperator.Equal, true, true);
            TzDataTable dtBudget;
            err = dbm.dbSelect(out dtBudget);
            if (err != TzCommandError.None)
                return err;
            m_reportFilter.Columns.Add("budgetFID", typeof(int));
            FilterRow["budgetFID"] = dtBudget.Rows.Count > 0 ? dtBudget.Rows[0].ID : -1;
            m_reportFilter.Columns.Add("budgetDateFrom", typeof(DateTime));
            m_reportFilter.Columns.Add("budgetDateUntil", typeof(DateTime));
            FilterRow["budgetDateFrom"] = FilterRow["dateFrom"];
            FilterRow["budgetDateUntil"] = FilterRow["dateUntil"];

            m_reportFilter.Columns.Add("useForPreviousYear", typeof(bool));
            FilterRow["useForPreviousYear"] = CostCenterWithPrevYear;
            // -1: no cost center chosen, the field stays 0.
            for (int i = 1; i <= CostCenterFieldCount; i++)
            {
                m_reportFilter.Columns.Add("costCenter" + i.ToString(), typeof(int));
                FilterRow["costCenter" + i.ToString()] = -1;
            }
            return TzCommandError.None;
        }

        /// <summary>
        /// The filter columns of every report over the chart: chart, view and account area (-1: the
        /// master chart, no view, all areas), the period (the fiscal year) and which rows to show.
        /// </summary>
        internal static TzCommandError CreateCOAFilter(TzNetClient TZ_CI, DataTable filter)
        {
            DateTime dateFrom = DateTime.Now, dateUntil = DateTime.Now;
            TzCommandError err = SQLTransaction.GetDates(TZ_CI, ref dateFrom, ref dateUntil, TZ_CI.FiscalYearID);
            if (err != TzCommandError.None)
                return err;
            DataRow row = filter.Rows[0];
            foreach (string column in new[] { "coaFID", "coaViewFID", "accAreaFID" })
            {
                filter.Columns.Add(column, typeof(int));
                row[column] = -1;
            }
            filter.Columns.Add("dateFrom", typeof(DateTime));
            filter.Columns.Add("dateUntil", typeof(DateTime));
            row["dateFrom"] = dateFrom;
            row["dateUntil"] = dateUntil;
            filter.Columns.Add("inclZeroAccount", typeof(bool));
            filter.Columns.Add("inclZeroGroup", typeof(bool));
            filter.Columns.Add("inclZeroCounterResult", typeof(bool));
            filter.Columns.Add("inclEmptyItem", typeof(bool));
            row["inclZeroAccount"] = false;
            row["inclZeroGroup"] = true;
            row["inclZeroCounterResult"] = true;
            row["inclEmptyItem"] = false;
            return TzCommandError.None;
        }
        #endregion

        #region data
        internal override TzCommandError GetDataMember(TzNetClient TZ_CI)
        {
            IList accountIDs;
            DataTable dtAccount, dtPrevAccount;
            TzCommandError err = ReadAccountBalances(TZ_CI, FilterRow, out accountIDs, out dtAccount, out dtPrevAccount);
            if (err != TzCommandError.None)
                return err;

            List<string> costCenterFields = new List<string>();
            for (int i = 1; i <= CostCenterFieldCount; i++)
            {
                costCenterFields.Add(GetCostCenterFieldName(i, false));
                if (CostCenterWithPrevYear)
                    costCenterFields.Add(GetCostCenterFieldName(i, true));
            }
            List<string> fields = new List<string> { BudgetField };
            for (int month = 1; month <= MaxBudgetMonthCount; month++)
                fields.Add(BudgetField + month.ToString());
            fields.AddRange(costCenterFields);
            foreach (string field in AmountFields)
                if (!fields.Contains(field))
                    fields.Add(field);

            foreach (string field in fields)
                if (!dtAccount.Columns.Contains(field))
                    dtAccount.Columns.Add(field, typeof(decimal));
            if (!dtAccount.Columns.Contains("isCredit"))
                dtAccount.Columns.Add("isCredit", typeof(bool));
            if (!dtAccount.Columns.Contains("accountType"))
                dtAccount.Columns.Add("accountType", typeof(int));

            err = ReadBudget(TZ_CI, accountIDs);
            if (err != TzCommandError.None)
                return err;
            err = ReadCostCenterAmounts(TZ_CI, accountIDs);
            if (err != TzCommandError.None)
                return err;

            foreach (DataRow drAccount in dtAccount.Rows)
            {
                // Liabilities and income grow on the credit side.
                int accountType = (int)drAccount["accTypeFID"];
                drAccount["accountType"] = accountType;
                drAccount["isCredit"] = accountType == (int)TzAccountTypeEnum.Liability || accountType == (int)TzAccountTypeEnum.Income;
                foreach (string field in fields)
                    drAccount[field] = 0m;
                err = OnFillAmountFields((int)drAccount["accountID"], drAccount);
                if (err != TzCommandError.None)
                    return err;
            }

            DataTable dtTree;
            err = BuildCOATree(TZ_CI, FilterRow, dtAccount, dtPrevAccount, fields, out dtTree);
            if (err != TzCommandError.None)
                return err;

            // Rows the roll-up does not reach (comment lines, items outside the chart's tree) carry
            // no amounts.
            foreach (DataRow row in dtTree.Rows)
                foreach (string field in fields)
                    if (row.IsNull(field))
                        row[field] = 0m;
            SetCompareAmounts(dtTree, fields);
            SetMirrorAmounts(dtTree);
            if (RespectToBalance && CostCenterFieldCount > 0)
                dtTree.Columns.Add(CostCenterRestField, typeof(decimal));
            foreach (DataRow row in dtTree.Rows)
                PostAmountCalculation(row);
            SetReportNames(dtTree, Name2DependentFieldName);

            List<string> emptyFields = new List<string>();
            if (RespectToBalance)
                emptyFields.AddRange(new[] { "balance", "prevBalance" });
            emptyFields.AddRange(UseCCIsEmpty ? costCenterFields : fields);
            RemoveEmptyRows(dtTree, FilterRow, emptyFields);

            m_dataMember = dtTree;
            return TzCommandError.None;
        }

        /// <summary>
        /// Fills the base's amounts of one account: the budget (and its months) and the cost center
        /// amounts. The account's fields are 0 when this is called.
        /// </summary>
        protected virtual TzCommandError OnFillAmountFields(int accountFID, DataRow drAccount)
        {
            if (m_budgetPeriods != null)
            {
                DateTime budgetFrom, budgetUntil;
                GetBudgetPeriod(out budgetFrom, out budgetUntil);
                string accountColumn = TzAttributProvider.GetName(TzBudgetPeriodFilter.AccountFID);
                string amountColumn = TzAttributProvider.GetName(TzBudgetPeriodFilter.Amount);
                string dateColumn = TzAttributProvider.GetName(TzBudgetPeriodFilter.Date);
                foreach (DataRow period in m_budgetPeriods.Select("[" + accountColumn + "] = " + accountFID.ToString()))
                {
                    decimal amount = (decimal)period[amountColumn];
                    drAccount[BudgetField] = (decimal)drAccount[BudgetField] + amount;
                    // A period of the budget's first month goes to budget1, of its second to budget2 ...
                    DateTime date = (DateTime)period[dateColumn];
                    int month = (date.Year - budgetFrom.Year) * 12 + date.Month - budgetFrom.Month + 1;
                    if (month >= 1 && month <= MaxBudgetMonthCount)
                        drAccount[BudgetField + month.ToString()] = (decimal)drAccount[BudgetField + month.ToString()] + amount;
                }
            }
            foreach (KeyValuePair<string, DataTable> costCenter in m_costCenterAmounts)
            {
                DataRow[] found = costCenter.Value.Select("accountFID = " + accountFID.ToString());
                if (found.Length > 0)
                    drAccount[costCenter.Key] = found[0]["amount"];
            }
            return TzCommandError.None;
        }

        /// <summary>The part of a row's balance that no selected cost center carries.</summary>
        protected virtual void PostAmountCalculation(DataRow targetRow)
        {
            if (!targetRow.Table.Columns.Contains(CostCenterRestField))
                return;
            decimal rest = (decimal)targetRow["balance"];
            for (int i = 1; i <= CostCenterFieldCount; i++)
                rest -= targetRow.IsNull(GetCostCenterFieldName(i, false)) ? 0m : (decimal)targetRow[GetCostCenterFieldName(i, false)];
            targetRow[CostCenterRestField] = rest;
        }

        /// <summary>
        /// A mirror shows its account's report amounts too: the report's own amounts are amounts of
        /// the period, not sides of a balance, so they are copied; balances and budgets keep the
        /// split the chart gave them.
        /// </summary>
        protected virtual void OnSetAmountsMirror(DataRow drAccountRow, DataRow drMirrorRow)
        {
            foreach (string field in AmountFields)
                if (drAccountRow.Table.Columns.Contains(field))
                    drMirrorRow[field] = drAccountRow[field];
        }

        /// <summary>The field that holds a compared item's amount: balance gives compareBalance.</summary>
        protected virtual string OnGetCompareField(string fieldName)
        {
            return "compare" + char.ToUpperInvariant(fieldName[0]) + fieldName.Substring(1);
        }

        private void GetBudgetPeriod(out DateTime from, out DateTime until)
        {
            string prefix = ResetBudget ? "date" : "budgetDate";
            from = (DateTime)FilterRow[prefix + "From"];
            until = (DateTime)FilterRow[prefix + "Until"];
        }

        /// <summary>The periods of the filter's budget for the accounts; none when no budget is chosen (-1).</summary>
        private TzCommandError ReadBudget(TzNetClient TZ_CI, IList accountIDs)
        {
            m_budgetPeriods = null;
            int budgetFID = (int)FilterRow["budgetFID"];
            if (budgetFID == -1 || accountIDs.Count == 0)
                return TzCommandError.None;
            DateTime from, until;
            GetBudgetPeriod(out from, out until);
            TzDBManager dbm = new TzDBManager(TZ_CI, false);
            dbm.Table = TzTable.BudgetPeriod;
            dbm.SelFlt = dbm.SelFlt.Empty | TzBudgetPeriodFilter.Amount | TzBudgetPeriodFilter.AccountFID | TzBudgetPeriodFilter.Date;
            dbm.Criteria.Add(TzBudgetPeriodFilter.BudgetFID, TzSQLOperator.Equal, budgetFID, true);
            dbm.Criteria.Add(TzBudgetPeriodFilter.Date, TzSQLOperator.IsGreaterOrEqual, from, true);
            dbm.Criteria.Add(TzBudgetPeriodFilter.Date, TzSQLOperator.IsLessOrEqual, until, true);
            dbm.Criteria.Add(TzBudgetPeriodFilter.AccountFID, TzSQLOperator.In, accountIDs, true);
            return dbm.dbSelect(out m_budgetPeriods);
        }

        /// <summary>
        /// The amounts of each chosen cost center (or project) per account, in the report's period
        /// and, for a report with the previous year, in the previous period.
        /// </summary>
        private TzCommandError ReadCostCenterAmounts(TzNetClient TZ_CI, IList accountIDs)
        {
            m_costCenterAmounts.Clear();
            bool withPrevious = CostCenterWithPrevYear && (bool)FilterRow["useForPreviousYear"];
            TzDBManager dbm = new TzDBManager(TZ_CI, false);
            for (int i = 1; i <= CostCenterFieldCount; i++)
            {
                int costCenterID = (int)FilterRow["costCenter" + i.ToString()];
                if (costCenterID == -1)
                    continue;
                dbm.Table = TzTable.CostCenter;
                dbm.SelFlt = dbm.SelFlt.Empty | TzCostCenterFilter.Code;
                dbm.Criteria.Add(TzCostCenterFilter.PKey, TzSQLOperator.Equal, costCenterID, true);
                dbm.Criteria.Add(TzCostCenterFilter.IsProject, TzSQLOperator.Equal, IsProjectCostCenters, true);
                TzDataTable dtCostCenter;
                TzCommandError err = dbm.dbSelect(out dtCostCenter);
                if (err != TzCommandError.None)
                    return err;
                if (dtCostCenter.Rows.Count == 0)
                    continue;
                string code = dtCostCenter.Rows[0][TzCostCenterFilter.Code].StringTrimValue;

                DateTime from = (DateTime)FilterRow["dateFrom"], until = (DateTime)FilterRow["dateUntil"];
                if (IsProjectWhole)
                {
                    from = SqlDateTime.MinValue.Value;
                    until = SqlDateTime.MaxValue.Value;
                }
                DataTable dtAmounts = null;
                err = TzReportCalculator.GetCostCenterAmount(TZ_CI, accountIDs, code, code, null, from, until, TZ_CI.ClientID, ref dtAmounts);
                if (err != TzCommandError.None)
                    return err;
                m_costCenterAmounts[GetCostCenterFieldName(i, false)] = dtAmounts;

                if (withPrevious)
                {
                    DataTable dtPrevAmounts = null;
                    err = TzReportCalculator.GetCostCenterAmount(TZ_CI, accountIDs, code, code, null,
                        (DateTime)FilterRow["prevDateFrom"], (DateTime)FilterRow["prevDateUntil"], TZ_CI.ClientID, ref dtPrevAmounts);
                    if (err != TzCommandError.None)
                        return err;
                    m_costCenterAmounts[GetCostCenterFieldName(i, true)] = dtPrevAmounts;
                }
            }
            return TzCommandError.None;
        }

        /// <summary>Every compared item (compareFID) gets the amounts of the item it is compared with.</summary>
        private void SetCompareAmounts(DataTable dtTree, List<string> fields)
        {
            string compareColumn = TzAttributProvider.GetName(TzCOATreeViewFilter.CompareFID);
            if (!dtTree.Columns.Contains(compareColumn))
                return;
            List<string> compared = new List<string> { "balance", "prevBalance" };
            compared.AddRange(fields);
            foreach (string field in compared)
                if (!dtTree.Columns.Contains(OnGetCompareField(field)))
                    dtTree.Columns.Add(OnGetCompareField(field), typeof(decimal));

            Dictionary<int, DataRow> rowsByID = RowsByID(dtTree);
            foreach (DataRow row in dtTree.Rows)
            {
                DataRow compareRow;
                if (row.IsNull(compareColumn) || !rowsByID.TryGetValue(Convert.ToInt32(row[compareColumn]), out compareRow))
                    continue;
                foreach (string field in compared)
                    row[OnGetCompareField(field)] = compareRow[field];
            }
        }

        /// <summary>Hands each mirror row with the row of its account to OnSetAmountsMirror.</summary>
        private void SetMirrorAmounts(DataTable dtTree)
        {
            string typeColumn = TzAttributProvider.GetName(TzCOATreeViewFilter.eItemType);
            string accountColumn = TzAttributProvider.GetName(TzCOATreeViewFilter.AccountFID);
            if (!dtTree.Columns.Contains(typeColumn) || !dtTree.Columns.Contains(accountColumn))
                return;
            Dictionary<int, DataRow> accountRows = new Dictionary<int, DataRow>();
            foreach (DataRow row in dtTree.Rows)
            {
                if (ItemType(row, typeColumn) == TzTreeItemType.Account && !row.IsNull(accountColumn) && !accountRows.ContainsKey(Convert.ToInt32(row[accountColumn])))
                    accountRows.Add(Convert.ToInt32(row[accountColumn]), row);
            }
            foreach (DataRow row in dtTree.Rows)
            {
                DataRow accountRow;
                if (ItemType(row, typeColumn) == TzTreeItemType.AccountMirror && !row.IsNull(accountColumn) && accountRows.TryGetValue(Convert.ToInt32(row[accountColumn]), out accountRow))
                    OnSetAmountsMirror(accountRow, row);
            }
        }
        #endregion

        #region the chart's tree, shared with TzOtherCOABasedReport
        /// <summary>
        /// The client's accounts with their balances in the filter's period (dateFrom..dateUntil)
        /// and in the previous period (prevDateFrom..prevDateUntil).
        /// </summary>
        internal static TzCommandError ReadAccountBalances(TzNetClient TZ_CI, DataRow filterRow, out IList accountIDs, out DataTable dtAccount, out DataTable dtPrevAccount)
        {
            accountIDs = null;
            dtAccount = null;
            dtPrevAccount = null;
            TzDBManager dbm = new TzDBManager(TZ_CI);
            dbm.Table = TzTable.Account;
            dbm.SelFlt = dbm.SelFlt.Empty | TzAccountFilter.accountID;
            dbm.Criteria.Add(TzAccountFrnFilter.clientFID, TzSQLOperator.EqualTo, TZ_CI.ClientID);
            DataTable dtAccountList;
            TzCommandError err = dbm.dbSelect(out dtAccountList);
            if (err != TzCommandError.None)
                return err;
            accountIDs = SQLTransaction.TableColumnToArray(dtAccountList, TzAccountFilter.accountID);

            err = TzReportCalculator.GetAccountsBalancesWithDataView(TZ_CI, accountIDs,
                (DateTime)filterRow["dateFrom"], (DateTime)filterRow["dateUntil"], ref dtAccount);
            if (err != TzCommandError.None)
                return err;
            return TzReportCalculator.GetAccountsBalancesWithDataView(TZ_CI, accountIDs,
                (DateTime)filterRow["prevDateFrom"], (DateTime)filterRow["prevDateUntil"], ref dtPrevAccount);
        }

        /// <summary>
        /// The items of the filter's chart (-1: the client's master chart) in the filter's view and
        /// account area, each with its balance, its previous balance and the given fields summed
        /// over the accounts below it.
        /// </summary>
        internal static TzCommandError BuildCOATree(TzNetClient TZ_CI, DataRow filterRow, DataTable dtAccount, DataTable dtPrevAccount, List<string> fields, out DataTable dtTree)
        {
            dtTree = null;
            int coaFID = (int)filterRow["coaFID"];
            if (coaFID == -1)
            {
                TzDBManager dbm = new TzDBManager(TZ_CI, false);
                dbm.Table = TzTable.COA;
                dbm.SelFlt = dbm.SelFlt.Empty | TzCOAFilter.ID;
                dbm.Criteria.Add(TzCOAFilter.ClientFID, TzSQLOperator.Equal, TZ_CI.ClientID, true);
                dbm.Criteria.Add(TzCOAFilter.IsMaster, TzSQLOperator.Equal, true, true);
                TzDataTable dtCOA;
                TzCommandError err = dbm.dbSelect(out dtCOA);
                if (err != TzCommandError.None)
                    return err;
                if (dtCOA.Rows.Count == 0)
                    return TzCommandError.eCOADatabaseEmpty;
                coaFID = dtCOA.Rows[0][TzCOAFilter.ID].IntValue;
            }
            return OnAT.FillCOABalance(TZ_CI, false, false, (int)filterRow["coaViewFID"], (int)filterRow["accAreaFID"],
                new int[] { coaFID }, dtAccount, dtPrevAccount, fields, ref dtTree);
        }

        /// <summary>
        /// reportName: the item's second name when it has one and the amount in the given field is
        /// negative (a bank account in overdraft shown as a debt), otherwise its name.
        /// </summary>
        internal static void SetReportNames(DataTable dtTree, string field)
        {
            string nameColumn = TzAttributProvider.GetName(TzCOATreeViewFilter.Name);
            string name2Column = TzAttributProvider.GetName(TzCOATreeViewFilter.Name2);
            if (!dtTree.Columns.Contains("reportName"))
                dtTree.Columns.Add("reportName", typeof(string));
            foreach (DataRow row in dtTree.Rows)
            {
                string name2 = dtTree.Columns.Contains(name2Column) ? Convert.ToString(row[name2Column]).Trim() : string.Empty;
                bool negative = field != null && dtTree.Columns.Contains(field) && !row.IsNull(field) && Convert.ToDecimal(row[field]) < 0m;
                row["reportName"] = negative && name2.Length > 0 ? name2 : (dtTree.Columns.Contains(nameColumn) ? row[nameColumn] : DBNull.Value);
            }
        }

        /// <summary>
        /// Leaves out the rows the filter hides: accounts whose fields are all zero
        /// (inclZeroAccount), counters and results giving zero (inclZeroCounterResult), groups totalling zero
        /// (inclZeroGroup) and groups with no account below them (inclEmptyItem). Comment lines
        /// always stay; a missing or empty field counts as zero.
        /// </summary>
        internal static void RemoveEmptyRows(DataTable dtTree, DataRow filterRow, IList<string> fields)
        {
            string typeColumn = TzAttributProvider.GetName(TzCOATreeViewFilter.eItemType);
            string parentColumn = TzAttributProvider.GetName(TzCOATreeViewFilter.tvFatherID);
            bool inclZeroAccount = FilterFlag(filterRow, "inclZeroAccount");
            bool inclZeroCounter = FilterFlag(filterRow, "inclZeroCounterResult");
            bool inclZeroGroup = FilterFlag(filterRow, "inclZeroGroup");
            bool inclEmptyItem = FilterFlag(filterRow, "inclEmptyItem");

            // The items that have an account somewhere below them.
            Dictionary<int, DataRow> rowsByID = RowsByID(dtTree);
            HashSet<int> withAccount = new HashSet<int>();
            foreach (DataRow row in dtTree.Rows)
            {
                if (!IsAccount(ItemType(row, typeColumn)))
                    continue;
                // Walks up the groups; an item reached before ends the walk (and guards a cycle).
                int parentID = ParentID(row, parentColumn);
                DataRow parent;
                while (rowsByID.TryGetValue(parentID, out parent) && withAccount.Add(parentID))
                    parentID = ParentID(parent, parentColumn);
            }

            for (int i = dtTree.Rows.Count - 1; i >= 0; i--)
            {
                DataRow row = dtTree.Rows[i];
                TzTreeItemType type = ItemType(row, typeColumn);
                if (type == TzTreeItemType.Comment)
                    continue;
                bool zero = true;
                foreach (string field in fields)
                    if (dtTree.Columns.Contains(field) && !row.IsNull(field) && Convert.ToDecimal(row[field]) != 0m)
                        zero = false;
                bool remove;
                if (IsAccount(type))
                    remove = zero && !inclZeroAccount;
                else if (type == TzTreeItemType.Counter || type == TzTreeItemType.Result)
                    remove = zero && !inclZeroCounter;
                else
                    remove = (zero && !inclZeroGroup) || (!inclEmptyItem && !withAccount.Contains(Convert.ToInt32(row["coaTreeViewID"])));
                if (remove)
                    dtTree.Rows.RemoveAt(i);
            }
        }

        private static bool FilterFlag(DataRow filterRow, string column)
        {
            return filterRow.Table.Columns.Contains(column) && !filterRow.IsNull(column) && (bool)filterRow[column];
        }

        private static Dictionary<int, DataRow> RowsByID(DataTable dtTree)
        {
            Dictionary<int, DataRow> rows = new Dictionary<int, DataRow>();
            foreach (DataRow row in dtTree.Rows)
            {
                int id = Convert.ToInt32(row["coaTreeViewID"]);
                if (!rows.ContainsKey(id))
                    rows.Add(id, row);
            }
            return rows;
        }

        /// <summary>The group of an item (0 at the top of the chart).</summary>
        private static int ParentID(DataRow row, string parentColumn)
        {
            return row.Table.Columns.Contains(parentColumn) && !row.IsNull(parentColumn) ? Convert.ToInt32(row[parentColumn]) : 0;
        }

        private static TzTreeItemType ItemType(DataRow row, string typeColumn)
        {
            return row.Table.Columns.Contains(typeColumn) && !row.IsNull(typeColumn) ? (TzTreeItemType)Convert.ToInt32(row[typeColumn]) : TzTreeItemType.None;
        }

        private static bool IsAccount(TzTreeItemType type)
        {
            return type == TzTreeItemType.Account || type == TzTreeItemType.AccountCopy || type == TzTreeItemType.AccountMirror;
        }
        #endregion
    }
}
