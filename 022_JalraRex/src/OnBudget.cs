using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using IxtaVik;

namespace JalraRex
{
    /// <summary>How the fiscal year wizard copies the budgets of the current year into the new one.</summary>
    internal enum TzCopyBudgetKind
    {
        /// <summary>The budgets and their periods, without amounts.</summary>
        Periods = 0,
        /// <summary>The budgets with the amounts of their periods.</summary>
        Amounts = 1,
        /// <summary>The budgets with the balances of the accounts spread over the periods.</summary>
        Balances = 2,
    }

    /// <summary>The span of a budget amount.</summary>
    internal enum TzBudgetPeriods
    {
        THISYEAR = 0,
        TODAY = 1,
    }

    /// <summary>
    /// Budgets (per fiscal year) and their amounts per account, cost center and period date (the
    /// BudgetPeriod rows).
    /// </summary>
    internal static class OnBudget
    {
        static string Col(Enum field) => TzAttributProvider.GetName(field);

        /// <summary>GetBudget: the budgets of the client.</summary>
        internal static TzCommandError GetList(DataSet ds_in, DataSet ds_out, TzNetClient TZ_CI) => TzTableCommands.Get(TZ_CI, TzTable.Budget);

        /// <summary>GetBudgetByFY: the budgets of the fiscal year the request names ("Budget": fiscalYearFID), else of the session's.</summary>
        internal static TzCommandError GetListByFY(DataSet ds_in, DataSet ds_out, TzNetClient TZ_CI)
        {
            DataTable input = TZ_CI.GetDataTableIn(TzTable.Budget);
            int fiscalYearID = input != null && input.Rows.Count > 0 && input.Columns.Contains("fiscalYearFID")
                ? Convert.ToInt32(input.Rows[0]["fiscalYearFID"]) : TZ_CI.FiscalYearID;
            return TzTableCommands.Get(TZ_CI, TzTable.Budget, dbm => dbm.Criteria.Add(TzBudgetFilter.FiscalYearID, TzSQLOperator.Equal, fiscalYearID, true));
        }

        /// <summary>GetBudgetProperties: the budget rows the request names.</summary>
        internal static TzCommandError GetBudgetProperties(DataSet ds_in, DataSet ds_out, TzNetClient TZ_CI) => TzTableCommands.Get(TZ_CI, TzTable.Budget);

        /// <summary>GetBudgetByID: the budgets the request names with all their amounts.</summary>
        internal static TzCommandError Get(DataSet ds_in, DataSet ds_out, TzNetClient TZ_CI)
        {
            TzCommandError err = TzTableCommands.Select(TZ_CI, TzTable.Budget, out DataTable budgets);
            if (err != TzCommandError.NoError)
                return err;
            TZ_CI.AddOutTable(budgets);
            object[] ids = budgets.Rows.Cast<DataRow>().Select(r => r[Col(TzBudgetFilter.budgetID)]).ToArray();
            if (ids.Length == 0)
                return TzCommandError.NoError;
            err = SelectPeriods(TZ_CI, out DataTable periods, dbm => dbm.Criteria.Add(TzBudgetPeriodFilter.budgetFID, TzSQLOperator.TSO_IN, ids));
            if (err == TzCommandError.NoError)
                TZ_CI.AddOutTable(periods);
            return err;
        }

        /// <summary>SaveBudget: the budgets of the request, then their amounts if given.</summary>
        internal static TzCommandError SaveBudget(DataSet ds_in, DataSet ds_out, TzNetClient TZ_CI)
        {
            TzCommandError err = TzTableCommands.Save(TZ_CI, TzTable.Budget);
            if (err != TzCommandError.NoError || TZ_CI.GetDataTableIn(TzTable.BudgetPeriod) == null)
                return err;
            return TzTableCommands.Save(TZ_CI, TzTable.BudgetPeriod);
        }

        /// <summary>DeleteBudget: the budgets the request names, with their amounts.</summary>
        internal static TzCommandError DeleteBudget(DataSet ds_in, DataSet ds_out, TzNetClient TZ_CI)
        {
            DataTable input = TZ_CI.GetDataTableIn(TzTable.Budget);
            string key = Col(TzBudgetFilter.budgetID);
            if (input == null || !input.Columns.Contains(key) || input.Rows.Count == 0)
                return TzCommandError.InvalidArguments;
            TzCommandError err = DeletePeriods(TZ_CI, dbm => dbm.Criteria.Add(TzBudgetPeriodFilter.budgetFID, TzSQLOperator.TSO_IN,
                input.Rows.Cast<DataRow>().Select(r => r[key]).ToArray()));
            if (err != TzCommandError.NoError)
                return err;
            return TzTableCommands.Delete(TZ_CI, TzTable.Budget);
        }

        /// <summary>SaveBudgetAmount: the amounts (BudgetPeriod rows) of the request.</summary>
        internal static TzCommandError SaveAmount(DataSet ds_in, DataSet ds_out, TzNetClient TZ_CI) => TzTableCommands.Save(TZ_CI, TzTable.BudgetPeriod);

        /// <summary>DeleteBudgetAccount: the amounts of the accounts the request names in its budget.</summary>
        internal static TzCommandError DeleteAccount(DataSet ds_in, DataSet ds_out, TzNetClient TZ_CI) =>
            DeleteByRequest(TZ_CI, TzBudgetPeriodFilter.AccountFID);

        /// <summary>DeleteBudgetCostCenter: the amounts of the cost centers the request names in its budget.</summary>
        internal static TzCommandError DeleteCostCenter(DataSet ds_in, DataSet ds_out, TzNetClient TZ_CI) =>
            DeleteByRequest(TZ_CI, TzBudgetPeriodFilter.CostCenterFID);

        /// <summary>GetBudgetAccount: the amounts of one account in one budget (both named by the request's BudgetPeriod row).</summary>
        internal static TzCommandError GetBudgetAccount(DataSet ds_in, DataSet ds_out, TzNetClient TZ_CI)
        {
            TzCommandError err = TzDataManager.CheckInputValues(TZ_CI, TzTable.BudgetPeriod, 1,
                TzFilter.EmptyFilter | TzBudgetPeriodFilter.budgetFID | TzBudgetPeriodFilter.AccountFID);
            if (err != TzCommandError.NoError)
                return err;
            DataRow request = TZ_CI.GetDataTableIn(TzTable.BudgetPeriod).Rows[0];
            err = SelectPeriods(TZ_CI, out DataTable periods, dbm =>
            {
                dbm.Criteria.Add(TzBudgetPeriodFilter.budgetFID, TzSQLOperator.Equal, request[Col(TzBudgetPeriodFilter.budgetFID)], true);
                dbm.Criteria.Add(TzBudgetPeriodFilter.AccountFID, TzSQLOperator.Equal, request[Col(TzBudgetPeriodFilter.AccountFID)], true);
            });
            if (err == TzCommandError.NoError)
                TZ_CI.AddOutTable(periods);
            return err;
        }

        /// <summary>GetAccountBudgets: the amounts of one account in all budgets of the session's fiscal year.</summary>
        internal static TzCommandError GetAccountBudgets(DataSet ds_in, DataSet ds_out, TzNetClient TZ_CI)
        {
            TzCommandError err = TzDataManager.CheckInputValues(TZ_CI, TzTable.BudgetPeriod, 1, TzFilter.EmptyFilter | TzBudgetPeriodFilter.AccountFID);
            if (err != TzCommandError.NoError)
                return err;
            object account = TZ_CI.GetDataTableIn(TzTable.BudgetPeriod).Rows[0][Col(TzBudgetPeriodFilter.AccountFID)];
            err = TzTableCommands.Select(TZ_CI, TzTable.Budget, out DataTable budgets,
                dbm => dbm.Criteria.Add(TzBudgetFilter.FiscalYearID, TzSQLOperator.Equal, TZ_CI.FiscalYearID, true));
            if (err != TzCommandError.NoError)
                return err;
            TZ_CI.AddOutTable(budgets);
            object[] ids = budgets.Rows.Cast<DataRow>().Select(r => r[Col(TzBudgetFilter.budgetID)]).ToArray();
            if (ids.Length == 0)
                return TzCommandError.NoError;
            err = SelectPeriods(TZ_CI, out DataTable periods, dbm =>
            {
                dbm.Criteria.Add(TzBudgetPeriodFilter.budgetFID, TzSQLOperator.TSO_IN, ids);
                dbm.Criteria.Add(TzBudgetPeriodFilter.AccountFID, TzSQLOperator.Equal, account, true);
            });
            if (err == TzCommandError.NoError)
                TZ_CI.AddOutTable(periods);
            return err;
        }

        /// <summary>ImportBudget: the budgets and amounts of the request, row by row.</summary>
        internal static TzCommandError ImportBudget(TzNetClient TZ_CI)
        {
            TzCommandError err = TzCommandError.NoError;
            if (TZ_CI.GetDataTableIn(TzTable.Budget) != null)
                err = TzTableCommands.Save(TZ_CI, TzTable.Budget);
            if (err != TzCommandError.NoError)
                return err;
            if (TZ_CI.GetDataTableIn(TzTable.BudgetPeriod) == null)
                return TzCommandError.InvalidArguments;
            return TzTableCommands.Save(TZ_CI, TzTable.BudgetPeriod);
        }

        /// <summary>
        /// The fiscal year wizard's copy of a budget: inserts <paramref name="budgetRow"/> (into
        /// <paramref name="dataTable"/>) and gives it one entry per account and period date of
        /// <paramref name="budgetPeriod"/> (the source budget's distinct period dates), moved into the
        /// budget's fiscal year. With a source budget the accounts, cost centers and amounts are those
        /// of its entries; without, every account of the budget's chart, with no amount.
        /// <paramref name="create"/> lists the new entries per account; <paramref name="budgetPeriod"/>
        /// then holds them (accountFID, DATEFROM).
        /// </summary>
        internal static TzCommandError SaveBudget(TzNetClient TZ_CI, TzDataRow budgetRow, bool isDefault, bool withPeriods, int sourceBudgetID,
            DataTable budgetPeriod, ref DataTable resultTable, ref DataTable dataTable, out Dictionary<int, List<int>> create)
        {
            create = new Dictionary<int, List<int>>();
            TzDBManager dbm = new TzDBManager(TZ_CI, TzTable.Budget);
            dbm.DataRow = budgetRow;
            dbm.SelFlt = dbm.SelFlt.All;
            TzCommandError err = dbm.dbInsert(out dataTable);
            if (err != TzCommandError.NoError)
                return err;
            resultTable = dataTable.Copy();
            if (!withPeriods || budgetPeriod == null)
                return TzCommandError.NoError;

            int budgetID = Convert.ToInt32(dataTable.Rows[0][Col(TzBudgetFilter.budgetID)]);
            int fiscalYearID = Convert.ToInt32(dataTable.Rows[0][Col(TzBudgetFilter.FiscalYearID)]);
            int months = MonthsToYear(TZ_CI, fiscalYearID);
            string dateFrom = Col(TzBudgetPeriodFilter.DATEFROM), account = Col(TzBudgetPeriodFilter.AccountFID);
            List<DateTime> dates = budgetPeriod.Rows.Cast<DataRow>().Where(r => r[dateFrom] != DBNull.Value)
                .Select(r => ((DateTime)r[dateFrom]).AddMonths(months)).Distinct().ToList();

            DataTable entries;
            if (sourceBudgetID > 0)
            {
                err = SelectPeriods(TZ_CI, out entries, d => d.Criteria.Add(TzBudgetPeriodFilter.budgetFID, TzSQLOperator.Equal, sourceBudgetID, true));
            }
            else
            {
                TzDBManager accounts = new TzDBManager(TZ_CI, TzTable.Account);
                accounts.SelFlt = accounts.SelFlt.Empty | TzAccountFilter.accID;
                accounts.Criteria.Add(TzAccountFilter.accCOAFID, TzSQLOperator.Equal, budgetRow[TzBudgetFilter.COAFID].Value, true);
                err = accounts.dbSelect(out entries);
                if (err == TzCommandError.NoError)
                    entries.Columns[Col(TzAccountFilter.accID)].ColumnName = account;
            }
            if (err != TzCommandError.NoError)
                return err;

            DataTable created = new DataTable(budgetPeriod.TableName);
            created.Columns.Add(account, typeof(int));
            created.Columns.Add(dateFrom, typeof(DateTime));
            foreach (DataRow entry in entries.Rows)
            {
                int accountID = Convert.ToInt32(entry[account]);
                IEnumerable<DateTime> entryDates = sourceBudgetID > 0 && entry[dateFrom] != DBNull.Value
                    ? new[] { ((DateTime)entry[dateFrom]).AddMonths(months) } : dates;
                foreach (DateTime date in entryDates)
                {
                    TzDBManager ins = new TzDBManager(TZ_CI, TzTable.BudgetPeriod);
                    ins.DataRow[TzBudgetPeriodFilter.budgetFID].Value = budgetID;
                    ins.DataRow[TzBudgetPeriodFilter.AccountFID].Value = accountID;
                    ins.DataRow[TzBudgetPeriodFilter.DATEFROM].Value = date;
                    ins.DataRow[TzBudgetPeriodFilter.Amount].Value = sourceBudgetID > 0 ? entry[Col(TzBudgetPeriodFilter.Amount)] : decimal.Zero;
                    if (sourceBudgetID > 0 && entry.Table.Columns.Contains(Col(TzBudgetPeriodFilter.CostCenterFID)))
                        ins.DataRow[TzBudgetPeriodFilter.CostCenterFID].Value = entry[Col(TzBudgetPeriodFilter.CostCenterFID)];
                    ins.SelFlt = ins.SelFlt.Empty | TzBudgetPeriodFilter.budgetPeriodID;
                    err = ins.dbInsert(out DataTable row);
                    if (err != TzCommandError.NoError)
                        return err;
                    if (!create.TryGetValue(accountID, out List<int> ids))
                        create[accountID] = ids = new List<int>();
                    ids.Add(Convert.ToInt32(row.Rows[0][0]));
                    created.Rows.Add(accountID, date);
                }
            }
            budgetPeriod.Clear();
            foreach (DataColumn column in created.Columns)
                if (!budgetPeriod.Columns.Contains(column.ColumnName))
                    budgetPeriod.Columns.Add(column.ColumnName, column.DataType);
            foreach (DataRow row in created.Rows)
            {
                DataRow copy = budgetPeriod.NewRow();
                copy[account] = row[account];
                copy[dateFrom] = row[dateFrom];
                budgetPeriod.Rows.Add(copy);
            }
            return TzCommandError.NoError;
        }

        /// <summary>
        /// Sets the amount of one budget entry (<paramref name="budgetPeriodID"/>) of the account
        /// in the budget and answers with the entry in <paramref name="result"/>.
        /// </summary>
        internal static TzCommandError SaveAmount(TzNetClient TZ_CI, int budgetID, int accountID, int budgetPeriodID, int fiscalYearID,
            DateTime date, decimal amount, TzBudgetPeriods from, TzBudgetPeriods until, ref DataTable result)
        {
            TzDBManager dbm = new TzDBManager(TZ_CI, TzTable.BudgetPeriod);
            dbm.DataRow[TzBudgetPeriodFilter.Amount].Value = amount;
            dbm.UpdFlt = dbm.UpdFlt.Empty | TzBudgetPeriodFilter.Amount;
            dbm.SelFlt = dbm.SelFlt.All;
            dbm.Criteria.Add(TzBudgetPeriodFilter.budgetPeriodID, TzSQLOperator.Equal, budgetPeriodID, true);
            dbm.Criteria.Add(TzBudgetPeriodFilter.budgetFID, TzSQLOperator.Equal, budgetID, true);
            dbm.Criteria.Add(TzBudgetPeriodFilter.AccountFID, TzSQLOperator.Equal, accountID, true);
            return dbm.dbUpdate(out result);
        }

        /// <summary>Months from the session's fiscal year to the given one (the shift of the copied period dates).</summary>
        static int MonthsToYear(TzNetClient TZ_CI, int fiscalYearID)
        {
            TzDBManager dbm = new TzDBManager(TZ_CI, TzTable.FiscalYear);
            dbm.SelFlt = dbm.SelFlt.Empty | TzFiscalYearFilter.fiscalYearID | TzFiscalYearFilter.dateFrom;
            dbm.Criteria.Add(TzFiscalYearFilter.fiscalYearID, TzSQLOperator.TSO_IN, new object[] { TZ_CI.FiscalYearID, fiscalYearID });
            if (dbm.dbSelect(out DataTable years) != TzCommandError.NoError || years.Rows.Count < 2)
                return 12;
            DateTime Start(int id) => (DateTime)years.Rows.Cast<DataRow>().First(r => Convert.ToInt32(r[Col(TzFiscalYearFilter.fiscalYearID)]) == id)[Col(TzFiscalYearFilter.dateFrom)];
            DateTime a = Start(TZ_CI.FiscalYearID), b = Start(fiscalYearID);
            return (b.Year - a.Year) * 12 + b.Month - a.Month;
        }

        static TzCommandError SelectPeriods(TzNetClient TZ_CI, out DataTable periods, Action<TzDBManager> criteria)
        {
            TzDBManager dbm = new TzDBManager(TZ_CI, TzTable.BudgetPeriod);
            dbm.SelFlt = dbm.SelFlt.All;
            criteria(dbm);
            TzCommandError err = dbm.dbSelect(out periods);
            if (err == TzCommandError.NoError)
                periods.TableName = TzTableProvider.Instance[TzTable.BudgetPeriod].TableName;
            return err;
        }

        static TzCommandError DeletePeriods(TzNetClient TZ_CI, Action<TzDBManager> criteria)
        {
            TzDBManager dbm = new TzDBManager(TZ_CI, TzTable.BudgetPeriod);
            criteria(dbm);
            return dbm.dbDelete();
        }

        /// <summary>Removes the entries of the request's budget (budgetFID) whose <paramref name="field"/> is one the request's rows name.</summary>
        static TzCommandError DeleteByRequest(TzNetClient TZ_CI, TzBudgetPeriodFilter field)
        {
            TzCommandError err = TzDataManager.CheckInputValues(TZ_CI, TzTable.BudgetPeriod, -1, TzFilter.EmptyFilter | TzBudgetPeriodFilter.budgetFID | field);
            if (err != TzCommandError.NoError)
                return err;
            DataTable input = TZ_CI.GetDataTableIn(TzTable.BudgetPeriod);
            foreach (var budget in input.Rows.Cast<DataRow>().GroupBy(r => r[Col(TzBudgetPeriodFilter.budgetFID)]))
            {
                err = DeletePeriods(TZ_CI, dbm =>
                {
                    dbm.Criteria.Add(TzBudgetPeriodFilter.budgetFID, TzSQLOperator.Equal, budget.Key, true);
                    dbm.Criteria.Add(field, TzSQLOperator.TSO_IN, budget.Select(r => r[Col(field)]).Distinct().ToArray());
                });
                if (err != TzCommandError.NoError)
                    return err;
            }
            TZ_CI.AddOutTable(input.Copy());
            return TzCommandError.NoError;
        }
    }
}
