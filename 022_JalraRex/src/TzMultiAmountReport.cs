/*
 * Base for chart-of-accounts reports that show up to ColumnCount (12 by default) configurable
 * amount columns per account. CreateFilter adds a numbered family of filter columns per slot, and
 * GetFilter resolves each slot's date jokers into concrete dates and fiscal-year names against the
 * client's fiscal years. GetDataMember then loads one source table per slot according to its
 * column type, and OnFillAmountFields reads each account's amounts from those tables by slot
 * position. After the amounts are filled, SetDifferenceAmounts gives Formula columns the balance
 * minus all other amounts, or their script result. The amount tables and formula map are filled in
 * GetDataMember and read during row filling, so that call order is required.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Globalization;
using IxtaVik;

namespace JalraRex
{
    /// <summary>
    /// Slot numbers run from 1 to ColumnCount and are appended to every per-slot column name, so
    /// slot 3 uses columnType3, dateFrom3 and amount3, and its table sits at m_amountTables[2].
    /// </summary>
    internal abstract class TzMultiAmountReport : TzGLCOABaseReport
    {
        /// <summary>
        /// balances collection, required during calculation.
        /// </summary>
        private readonly List<DataTable> m_amountTables = new List<DataTable>();
        
        /// <summary>
        /// column index, saldo script
        /// </summary>
        private readonly Dictionary<int, string> ht_index_coaAmountScript = new Dictionary<int, string>();
        
        /// <summary>
        /// Holds all fiscal years of the client ordered by dateFrom. GetFilter loads it and uses
        /// it, and TzMultiBalanceReport.GetFilter also reads it to name columns; it is null until
        /// GetFilter runs.
        /// </summary>
        protected DataTable dtFiscalYear;
        /// <summary>
        /// Evaluates Formula column scripts against a finished account row in SetDifferenceAmounts.
        /// </summary>
        private readonly TzScriptManagerPolish_CoaAmount scriptManager = new TzScriptManagerPolish_CoaAmount();

        /// <summary>
        /// Every per-slot loop and column name in this class and its subclass derives from this
        /// count, so overriding it changes the filter layout and the amountN fields together.
        /// </summary>
        protected virtual int ColumnCount
        {
            get { return 12; }
        }

        /// <summary>
        /// Produces amount1 through amountN, for example amount1 to amount12 with the default
        /// count.
        /// </summary>
        protected override string[] AmountFields
        {
            get
            {
                List<string> amountFields = new List<string>();
                for (int index = 1; index <= ColumnCount; index++)
                    amountFields.Add("amount" + index.ToString());
                return amountFields.ToArray();
            }
        }

        protected override bool RespectToBalance
        {
            get { return false; }
        }

        /// <summary>
        /// Appends columnType1 through columnTypeN to the base list of filter columns that are
        /// copied automatically.
        /// </summary>
        protected override List<string> GetAutoCopiedCoumns()
        {
            List<string> autoCopiedCoumns = base.GetAutoCopiedCoumns();
            for (int index = 1; index <= ColumnCount; index++)
                autoCopiedCoumns.Add("columnType" + index.ToString());
            return autoCopiedCoumns;
        }

        protected override Dictionary<string, string> GetAutoCopyFYDictionary()
        {
            return base.GetAutoCopyFYDictionary();
        }

        public override bool IsFiscalYearDependentFilter
        {
            get { return false; }
        }
        
        /// <summary>
        /// Each loop adds one column per slot and seeds its default in the single filter row: type
        /// None, fiscal year -1, empty texts and jokers, DateTime.MinValue dates and false flags.
        /// Rows[0] must already exist from the base call.
        /// </summary>
        internal override TzCommandError CreateFilter(TzNetClient TZ_CI)
        {
            TzCommandError eCommand = base.CreateFilter(TZ_CI);
            if (eCommand != TzCommandError.None)
                return eCommand;
            
            for (int index = 1; index <= ColumnCount; index++)
            {
                m_reportFilter.Columns.Add("columnType" + index.ToString(), typeof(int));
                m_reportFilter.Rows[0]["columnType" + index.ToString()] = (int)TzAmountReportColumnType.None;
            }
            for (int i = 1; i <= ColumnCount; i++)
            {
                m_reportFilter.Columns.Add("fiscalYearFID" + i.ToString(), typeof(int));
                m_reportFilter.Rows[0]["fiscalYearFID" + i.ToString()] = -1;
            }
            for (int i = 1; i <= ColumnCount; i++)
            {
                m_reportFilter.Columns.Add("FY" + i.ToString(), typeof(string));
                m_reportFilter.Rows[0]["FY" + i.ToString()] = string.Empty;
            }
            
            for (int index = 1; index <= ColumnCount; index++)
            {
                m_reportFilter.Columns.Add("dateFrom" + index.ToString(), typeof(DateTime));
                m_reportFilter.Rows[0]["dateFrom" + index.ToString()] = DateTime.MinValue;
            }
            for (int index = 1; index <= ColumnCount; index++)
            {
                m_reportFilter.Columns.Add("dateUntil" + index.ToString(), typeof(DateTime));
                m_reportFilter.Rows[0]["dateUntil" + index.ToString()] = DateTime.MinValue;
            }
            
            for (int index = 1; index <= ColumnCount; index++)
            {
                m_reportFilter.Columns.Add("dateFromJoker" + index.ToString(), typeof(string));
                m_reportFilter.Rows[0]["dateFromJoker" + index.ToString()] = string.Empty;
            }
            for (int index = 1; index <= ColumnCount; index++)
            {
                m_reportFilter.Columns.Add("dateUntilJoker" + index.ToString(), typeof(string));
                m_reportFilter.Rows[0]["dateUntilJoker" + index.ToString()] = string.Empty;
            }
            for (int index = 1; index <= ColumnCount; index++)
            {
                m_reportFilter.Columns.Add("columnBalanceTitle" + index.ToString(), typeof(string));
                m_reportFilter.Rows[0]["columnBalanceTitle" + index.ToString()] = string.Empty;
            }
            for (int index = 1; index <= ColumnCount; index++)
            {
                m_reportFilter.Columns.Add("columnPLTitle" + index.ToString(), typeof(string));
                m_reportFilter.Rows[0]["columnPLTitle" + index.ToString()] = string.Empty;
            }
            for (int index = 1; index <= ColumnCount; index++)
            {
                m_reportFilter.Columns.Add("columnFormula" + index.ToString(), typeof(string));
                m_reportFilter.Rows[0]["columnFormula" + index.ToString()] = string.Empty;
            }
            for (int index = 1; index <= ColumnCount; index++)
            {
                m_reportFilter.Columns.Add("columnIsPercentage" + index.ToString(), typeof(bool));
                m_reportFilter.Rows[0]["columnIsPercentage" + index.ToString()] = false;
            }
            for (int index = 1; index <= ColumnCount; index++)
            {
                m_reportFilter.Columns.Add("columnInclCompare" + index.ToString(), typeof(bool));
                m_reportFilter.Rows[0]["columnInclCompare" + index.ToString()] = false;
            }
            for (int index = 1; index <= ColumnCount; index++)
            {
                m_reportFilter.Columns.Add("columnItemFID" + index.ToString(), typeof(int));
                m_reportFilter.Rows[0]["columnItemFID" + index.ToString()] = -1;
            }

            return TzCommandError.None;
        }

        internal override TzCommandError GetFilter(TzNetClient TZ_CI, DataTable dtFilter)
        {
            TzCommandError eCommand = base.GetFilter(TZ_CI, dtFilter);
            if (eCommand != TzCommandError.None)
                return eCommand;

            for (int i = 1; i <= ColumnCount; i++)
            {
                // When either joker of a slot is empty, both are rebuilt. A slot without a fiscal
                // year (-1) gets the fixed pair of literals below. A slot with a fiscal year gets
                // its stored dates formatted day/month/year, where '/' in a .NET custom format
                // becomes the current culture's date separator.
                if (m_reportFilter.Rows[0]["dateFromJoker" + i.ToString()].ToString().Trim() == string.Empty ||
                    m_reportFilter.Rows[0]["dateUntilJoker" + i.ToString()].ToString().Trim() == string.Empty)
                {
                    // for 'columnType+i' = balance must only be empty if invalid fiscal year id has been selected
                    if ((int)m_reportFilter.Rows[0]["fiscalYearFID" + i.ToString()] == -1)
                    {
                        m_reportFilter.Rows[0]["dateFromJoker" + i.ToString()] = "</</<";
                        m_reportFilter.Rows[0]["dateUntilJoker" + i.ToString()] = ">/>/>";
                    }
                    else
                    {
                        m_reportFilter.Rows[0]["dateFromJoker" + i.ToString()] = ((DateTime)m_reportFilter.Rows[0]["dateFrom" + i.ToString()]).ToString("dd/MM/yyyy");
                        m_reportFilter.Rows[0]["dateUntilJoker" + i.ToString()] = ((DateTime)m_reportFilter.Rows[0]["dateUntil" + i.ToString()]).ToString("dd/MM/yyyy");
                    }
                }

            }

            // fiscal year dependent date calculation
            TzDBManager db_CI = new TzDBManager(TZ_CI) { Table = TzTable.FiscalYear };
            // All fiscal years of the client, ordered by dateFrom, so Rows[0] is the earliest and
            // the last row is the latest; the fallback below relies on that order.
            db_CI.SelFlt = db_CI.SelFlt.All;
            db_CI.Criteria.Add(TzFiscalYearFilter.clientID, TzSQLOperator.EqualTo, TZ_CI.ClientID);
            db_CI.Order.Add(TzFiscalYearFilter.dateFrom);
            eCommand = db_CI.dbSelect(out dtFiscalYear);
            if (eCommand != TzCommandError.None)
                return eCommand;

            dtFiscalYear.TableName = "AllFiscalYears";


            // Jokers are resolved relative to the current fiscal year's range; arFY[0] is read
            // directly, so the current fiscal year must be among the client's years.
            DataRow[] arFY = dtFiscalYear.Select("fiscalYearID = " + TZ_CI.FiscalYearID.ToString());
            TzDateTimeJockerManager jm = new TzDateTimeJockerManager((DateTime)arFY[0]["dateFrom"], (DateTime)arFY[0]["dateUntil"]);
            DateTime dtFrom = default(DateTime), dtUntil = default(DateTime);
            for (int i = 1; i <= ColumnCount; i++)
            {
                // A joker that GetDate cannot resolve falls back to today's date for that bound.
                if (jm.GetDate(m_reportFilter.Rows[0]["dateFromJoker" + i.ToString()].ToString().Trim(), out dtFrom))
                    m_reportFilter.Rows[0]["dateFrom" + i.ToString()] = dtFrom;
                else
                    m_reportFilter.Rows[0]["dateFrom" + i.ToString()] = DateTime.Today;
                if (jm.GetDate(m_reportFilter.Rows[0]["dateUntilJoker" + i.ToString()].ToString().Trim(), out dtUntil))
                    m_reportFilter.Rows[0]["dateUntil" + i.ToString()] = dtUntil;
                else
                    m_reportFilter.Rows[0]["dateUntil" + i.ToString()] = DateTime.Today;

                // Finds the fiscal year containing the slot's start date; the date is written in
                // invariant short format inside #...# because DataTable filter expressions parse
                // date literals that way.
                DataRow[] arFYCols = dtFiscalYear.Select(
                    string.Format("dateFrom <= #{0}# AND dateUntil >= #{0}#", ((DateTime)m_reportFilter.Rows[0]["dateFrom" + i.ToString()]).ToString("d", CultureInfo.InvariantCulture)));
                // When no fiscal year contains the start date, the slot is moved to a whole fiscal
                // year. It takes the latest year if the value GetDate returned for the until joker
                // lies after that year's end, otherwise the earliest year. So a range lying wholly
                // after the last fiscal year becomes that last year, and one lying before the
                // first becomes the first. The FY name is set in both branches.
                if (arFYCols.Length == 0)
                {
                    DataRow _lastRow = dtFiscalYear.Rows.Cast<DataRow>().Last();
                    if (dtUntil > (DateTime)_lastRow["dateUntil"])
                    {
                        dtFrom = (DateTime)_lastRow["dateFrom"];
                        dtUntil = (DateTime)_lastRow["dateUntil"];
                        m_reportFilter.Rows[0]["FY" + i.ToString()] = _lastRow["name"];
                    }
                    else
                    {
                        dtFrom = (DateTime)dtFiscalYear.Rows[0]["dateFrom"];
                        dtUntil = (DateTime)dtFiscalYear.Rows[0]["dateUntil"];
                        m_reportFilter.Rows[0]["FY" + i.ToString()] = dtFiscalYear.Rows[0]["name"];
                    }

                    m_reportFilter.Rows[0]["dateFrom" + i.ToString()] = dtFrom;
                    m_reportFilter.Rows[0]["dateUntil" + i.ToString()] = dtUntil;
                }
                else
                    m_reportFilter.Rows[0]["FY" + i.ToString()] = arFYCols[0]["name"];
            }

            // The fiscal year list goes to the filter output under the name AllFiscalYears.
            TzReportBase.AddOutReportFilterTable(TZ_CI, dtFiscalYear);
            
            return eCommand;
        }

        /// <summary>
        /// Builds m_amountTables with one entry per slot, in slot order, adding null where a slot
        /// needs no table (None, Formula, or BudgetValue without a budget). OnFillAmountFields can
        /// then index it by slot minus one. Formula slots only record their script text for
        /// SetDifferenceAmounts. The base GetDataMember runs last, after every table exists.
        /// </summary>
        internal override TzCommandError GetDataMember(TzNetClient TZ_CI)
        {
            
            // read all account FID's for empty tables.
            TzCommandError eCommand = TzCommandError.None;
            DataTable dtAccountList = null;

            TzDBManager db_CI = new TzDBManager(TZ_CI);
            db_CI.Table = TzTable.Account;
            db_CI.SelFlt = db_CI.SelFlt.Empty | TzAccountFilter.accountID;
            db_CI.Criteria.Add(TzAccountFrnFilter.clientFID, TzSQLOperator.EqualTo, TZ_CI.ClientID);
            eCommand = db_CI.dbSelect(out dtAccountList);
            if (eCommand != TzCommandError.None)
                return eCommand;

            // The client's account IDs are handed to every calculator call below.
            IList m_accountFIDIDList = SQLTransaction.TableColumnToArray(dtAccountList, TzAccountFilter.accountID);

            for (int _aIndex = 1; _aIndex <= ColumnCount; _aIndex++)
            {
                DataTable dtBudget = null;
                switch ((TzAmountReportColumnType)FilterRow["columnType" + _aIndex.ToString()])
                {
                    case TzAmountReportColumnType.None:
                        break;
                    case TzAmountReportColumnType.Balance:
                        // Balance slots load account balances for the slot's resolved date range;
                        // OnFillAmountFields later reads balance or balanceCF from this table.
                        eCommand = TzReportCalculator.GetAccountsBalancesWithDataView(
                            TZ_CI,
                            m_accountFIDIDList,
                            (DateTime)FilterRow["dateFrom" + _aIndex.ToString()],
                            (DateTime)FilterRow["dateUntil" + _aIndex.ToString()],
                            ref dtBudget);
                        if (eCommand != TzCommandError.None)
                            return eCommand;
                        break;
                    case TzAmountReportColumnType.BudgetValue:
                        // separated budget filter
                        if ((int)FilterRow["columnItemFID" + _aIndex.ToString()] != -1)
                        {
                            // read all account budget periods
                            db_CI.Table = TzTable.BudgetPeriod;
                            // Loads every period of the chosen budget; GetBudget later filters
                            // them by account and month.
                            db_CI.SelFlt = db_CI.SelFlt.All;
                            db_CI.Criteria.Add(TzBudgetPeriodFilter.budgetFID, TzSQLOperator.EqualTo, (int)FilterRow["columnItemFID" + _aIndex.ToString()]);
                            eCommand = db_CI.dbSelect(out dtBudget);
                            if (eCommand != TzCommandError.None)
                                return eCommand;
                        }
                        break;
                    // OnFillAmountFields reads the amount column of this table by accountFID.
                    case TzAmountReportColumnType.CostCenter:
                        // calulcate already cost center balances
                        eCommand = TzReportCalculator.GetCostCenterAmount(
                            TZ_CI,
                            m_accountFIDIDList,
                            (string)FilterRow["columnFrom" + _aIndex.ToString()],
                            (string)FilterRow["columnTo" + _aIndex.ToString()],
                            (string)FilterRow["columns" + _aIndex.ToString()],
                            (DateTime)FilterRow["dateFrom" + _aIndex.ToString()],
                            (DateTime)FilterRow["dateUntil" + _aIndex.ToString()],
                            TZ_CI.ClientID,
                            ref dtBudget);
                        if (eCommand != TzCommandError.None)
                            return eCommand;
                        break;
                    // Cost-center budget slots are the only type whose amount goes through the
                    // credit sign handling after the switch in OnFillAmountFields.
                    case TzAmountReportColumnType.CostCenterBudget:
                        // calulcate already cost center budgets
                        eCommand = TzReportCalculator.GetCostCenterBudget(
                            TZ_CI,
                            m_accountFIDIDList,
                            (string)FilterRow["columnFrom" + _aIndex.ToString()],
                            (string)FilterRow["columnTo" + _aIndex.ToString()],
                            (int)FilterRow["columnItemFID" + _aIndex.ToString()],
                            (DateTime)FilterRow["dateFrom" + _aIndex.ToString()],
                            (DateTime)FilterRow["dateUntil" + _aIndex.ToString()],
                            TZ_CI.ClientID,
                            ref dtBudget);
                        if (eCommand != TzCommandError.None)
                            return eCommand;
                        break;
                    case TzAmountReportColumnType.Formula:
                        ht_index_coaAmountScript.Add(_aIndex, (string)FilterRow["columnFormula" + _aIndex.ToString()]);
                        break;
                }
                // Added for every slot, including null ones, to keep list positions aligned with
                // slot numbers.
                m_amountTables.Add(dtBudget);
            }

            return base.GetDataMember(TZ_CI);
        }
        
        internal override TzCommandError FinalyzeDataSet(TzNetClient TZ_CI)
        {
            TzDSStringBuilder sbReport = TzReportUtils.GetReportStringBuilder(this.Type);
            sbReport.DS = TZ_CI.ds_out;
            // Each balance and P&L title is passed through ParseLocalizedText, with the builder
            // bound to the output data set, and the result replaces the stored title before the
            // base finishes.
            for (int index = 1; index <= ColumnCount; index++)
            {
                FilterRow["columnBalanceTitle" + index.ToString()] = sbReport.ParseLocalizedText(FilterRow["columnBalanceTitle" + index.ToString()].ToString());
                FilterRow["columnPLTitle" + index.ToString()] = sbReport.ParseLocalizedText(FilterRow["columnPLTitle" + index.ToString()].ToString());
            }
            return base.FinalyzeDataSet(TZ_CI);
        }

        protected override TzCommandError OnFillAmountFields(int accountFID, DataRow drAccount)
        {
            for (int index = 1; index <= ColumnCount; index++)
            {
                // Each slot starts at 0, so slot types that leave through continue, such as None
                // and Formula, keep 0; Formula values are filled later by SetDifferenceAmounts.
                drAccount["amount" + index.ToString()] = 0;
                // Requires GetDataMember to have added one table per slot.
                DataTable dtAmount = m_amountTables[index - 1];
                switch ((TzAmountReportColumnType)FilterRow["columnType" + index.ToString()])
                {
                    case TzAmountReportColumnType.None:
                        continue;
                    case TzAmountReportColumnType.Balance:
                        // The columnIsCF flag read below is created by
                        // TzMultiBalanceReport.CreateFilter; the first row found for the account
                        // supplies the value.
                        if (dtAmount == null) continue;
                        // please don't change it.
                        
                        if ((bool)FilterRow["columnIsCF" + index.ToString()])
                            drAccount["amount" + index.ToString()] = dtAmount.Select("accountID = " + accountFID.ToString())[0]["balanceCF"];
                        else
                            drAccount["amount" + index.ToString()] = dtAmount.Select("accountID = " + accountFID.ToString())[0]["balance"];
                        continue;
                    case TzAmountReportColumnType.BudgetValue:
                        if (dtAmount == null) continue;
                        drAccount["amount" + index.ToString()] = GetBudget(dtAmount, drAccount, accountFID,
                            (DateTime)FilterRow["dateFrom" + index.ToString()],
                            (DateTime)FilterRow["dateUntil" + index.ToString()]);
                        continue;
                    case TzAmountReportColumnType.CostCenter:
                        if (dtAmount == null) continue;
                        drAccount["amount" + index.ToString()] = dtAmount.Select("accountFID = " + accountFID.ToString())[0]["amount"];
                        continue;
                    case TzAmountReportColumnType.CostCenterBudget:
                        // Only CostCenterBudget leaves the switch; every other type has already
                        // continued to the next slot.
                        break;
                    default: continue;
                }

                if (dtAmount != null)
                {
                    // An account with no row in the cost-center budget table gets 0.
                    DataRow[] drFound = dtAmount.Select("accountFID = " + accountFID.ToString());
                    if (drFound.Length == 0)
                    {
                        drAccount["amount" + index.ToString()] = 0;
                    }
                    else
                    {
                        // For credit accounts the loaded amount has its sign flipped: 150 becomes
                        // -150, -40 becomes 40, and 0 stays 0.
                        drAccount["amount" + index.ToString()] = drFound[0]["amount"];
                        // negate all amount of the 'Crebit' account type. (cost/liabilities)
                        if ((bool)drAccount["isCredit"])
                        {
                            // a negative credit amount is equal to normal positive balance, so is vise versa configured.
                            if ((decimal)drAccount["amount" + index.ToString()] > 0)
                                drAccount["amount" + index.ToString()] = -Math.Abs((decimal)drAccount["amount" + index.ToString()]);
                            else
                                drAccount["amount" + index.ToString()] = Math.Abs((decimal)drAccount["amount" + index.ToString()]);
                        }
                    }
                }
            }

            // The base filling runs only after all slots of the row are set.
            return base.OnFillAmountFields(accountFID, drAccount);
        }

        /// <summary>
        /// Runs SetDifferenceAmounts once the row's amounts are complete.
        /// </summary>
        protected override void PostAmountCalculation(DataRow targetRow)
        {
            SetDifferenceAmounts(targetRow);
        }

        /// <summary>
        /// Every Formula slot gets the same difference: the balance minus the sum of all amountN
        /// fields as they stand on entry. For example, a balance of 100 with slot amounts 30 and 50
        /// and a Formula slot at 0 gives 20. A non-empty formula then replaces this with the script
        /// result, but only when GetAmount leaves errorMsg as an empty string; errorMsg starts as
        /// null and is shared across slots.
        /// </summary>
        private void SetDifferenceAmounts(DataRow drAccount)
        {
            decimal _difResult = (decimal)drAccount["balance"];
            for (int _amIndex = 1; _amIndex <= ColumnCount; _amIndex++)
                _difResult -= (decimal)drAccount["amount" + _amIndex.ToString()];
            string errorMsg = null;
            for (int _amIndex = 1; _amIndex <= ColumnCount; _amIndex++)
            {
                if ((int)FilterRow["columnType" + _amIndex.ToString()] == (int)TzAmountReportColumnType.Formula)
                {
                    drAccount["amount" + _amIndex.ToString()] = _difResult;
                    if (FilterRow["columnFormula" + _amIndex.ToString()].ToString().Trim() != string.Empty)
                    {
                        decimal _result = scriptManager.GetAmount(drAccount, ht_index_coaAmountScript[_amIndex], ref errorMsg);
                        if (errorMsg == string.Empty)
                            drAccount["amount" + _amIndex.ToString()] = _result;
                    }

                }
            }
        }

        /// <summary>
        /// The difference is recomputed for both rows after the base call, so it uses the amounts
        /// the base leaves in each row.
        /// </summary>
        protected override void OnSetAmountsMirror(DataRow drAccountRow, DataRow drMirrorRow)
        {
            base.OnSetAmountsMirror(drAccountRow, drMirrorRow);
            SetDifferenceAmounts(drAccountRow);
            SetDifferenceAmounts(drMirrorRow);
        }

        /// <summary>
        /// Sums the account's budget periods whose year and month fall within dateFrom..dateUntil,
        /// ignoring days. With dateFrom in March and dateUntil in May of one year, periods from
        /// February through June of 10 each give 30. Expense and Income accounts get the sum
        /// negated, here -30, and the result is rounded to two decimals with Math.Round's default
        /// to-even midpoint rule.
        /// </summary>
        private static decimal GetBudget(DataTable dtBudgetPeriod, DataRow drAccount, int accountFID, DateTime dateFrom, DateTime dateUntil)
        {
            decimal dReturn = 0;
            DataRow[] arBudgetPeriod = dtBudgetPeriod.Select("accountFID = " + accountFID.ToString());
            foreach (DataRow drBudgetPeriod in arBudgetPeriod)
            {
                if (((DateTime)drBudgetPeriod["periodDate"]).Year == dateFrom.Year && ((DateTime)drBudgetPeriod["periodDate"]).Month < dateFrom.Month)
                    continue;
                if (((DateTime)drBudgetPeriod["periodDate"]).Year < dateFrom.Year)
                    continue;
                if (((DateTime)drBudgetPeriod["periodDate"]).Year == dateUntil.Year && ((DateTime)drBudgetPeriod["periodDate"]).Month > dateUntil.Month)
                    continue;
                if (((DateTime)drBudgetPeriod["periodDate"]).Year > dateUntil.Year)
                    continue;

                dReturn += (decimal)drBudgetPeriod["amount"];
            }
            if ((int)drAccount["accountType"] == (int)TzAccountTypeEnum.Expense || (int)drAccount["accountType"] == (int)TzAccountTypeEnum.Income)
                dReturn = -dReturn;
            return Math.Round(dReturn, 2);
        }
        
        /// <summary>
        /// Maps amountN to compareAmountN by exact name, for example amount3 to compareAmount3; any
        /// other name goes to the base.
        /// </summary>
        protected override string OnGetCompareField(string fieldName)
        {
            for (int index = 1; index <= ColumnCount; index++)
                if (fieldName == "amount" + index.ToString()) return "compareAmount" + index.ToString();
            return base.OnGetCompareField(fieldName);
        }
        
        /// <summary>
        /// Adds FID1 through FIDN to the columns the base removes.
        /// </summary>
        protected override void OnGetColumnsForRemove(List<string> colmns)
        {
            base.OnGetColumnsForRemove(colmns);
            for (int _aIndex = 1; _aIndex <= ColumnCount; _aIndex++)
                colmns.Add("FID" + _aIndex.ToString());
        }
    }
}
