/*
 * Handles currency master data. It reads a client's currencies, optionally with their rates
 * trimmed to a date window, saves or deletes currency rows and sets a currency's two cash account
 * IDs. It also writes incoming exchange rates into each listed client database. Reads go through
 * TzDBManager selects and results are appended to TZ_CI's output, while writes go through
 * TzDataManager.ImportLocalRow, TzRemover or direct update and insert. Most steps return at once
 * on a non-NoError result, so later steps stay unrun.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using IxtaVik;

namespace JalraRex
{
    internal class OnMDCurrency
    {
        /// <summary>
        /// On success it appends the currency table last and, when withDailyRates is true, a rate
        /// table before it. Those rates are read up to DRTo and trimmed so that each currency's
        /// history starts at DRFrom.
        /// </summary>
        internal static TzCommandError bllGet(TzNetClient TZ_CI)
        {
            TzCommandError err = TzCommandError.NoError;
            TzDBManager CurDBM = new TzDBManager(TZ_CI, TzTable.vwdwGet_Currency);
            CurDBM.Criteria.Add(TzCurrencyFilter.ClientFID, TzSQLOperator.Equal, TZ_CI.ClientID);

            TzDBDataViewManager dwm = null;
            err = TzDBDataViewManager.GetInstance(TZ_CI, TzDataViewEnum.OnMDCurrency, ref dwm);
            if (err != TzCommandError.NoError)
                return err;
            dwm.FillDBManager(CurDBM);
            DataTable Currencies = null;
            err = (TzCommandError)dwm.FillDBTable(CurDBM, ref Currencies);
            if (err != TzCommandError.NoError)
                return err;

            // The cast runs only after the optional check passes for a Boolean withDailyRates
            // column in Settings; when that check fails, the rate block is skipped and only
            // currencies are returned.
            if (SQLTransaction.CheckOnOptionalInputValues(TZ_CI.ds_in, "Settings", 1, new object[] { "withDailyRates", "System.Boolean" }) == TzCommandError.NoError && (bool)TZ_CI.ds_in.Tables["Settings"].Rows[0]["withDailyRates"])
            {
                DateTime DRFrom = DateTime.MinValue;
                DateTime DRTo = DateTime.MaxValue;

                // With a non-null valueDate, the window becomes the fiscal year of this client
                // that contains that day, looked up in the client cache by client GUID; the time
                // of day is dropped first so the comparisons use the day alone.
                if (SQLTransaction.CheckOnOptionalInputValues(TZ_CI.ds_in, "Settings", 1, new object[] { "valueDate", "System.DateTime" }) == TzCommandError.NoError && !TZ_CI.ds_in.Tables["Settings"].Rows[0].IsNull("valueDate"))
                {
                    DateTime valueDate = ((DateTime)TZ_CI.ds_in.Tables["Settings"].Rows[0]["valueDate"]).Date;

                    TzDataRow fyrow = TZ_CI.sqlHelper.ClientCache.FiscalYears.FirstOrDefault(fy => fy[TzFiscalYearFrnFilter.ClientFID].GuidValue == TZ_CI.ClientGUID && fy[TzFiscalYearFilter.DateFrom].DateValue <= valueDate && fy[TzFiscalYearFilter.DateTo].DateValue >= valueDate);

                    if (fyrow != null)
                    {
                        DRFrom = fyrow[TzFiscalYearFilter.DateFrom].DateValue;
                        DRTo = fyrow[TzFiscalYearFilter.DateTo].DateValue;
                    }
                    else // keep history: use all rates up to the value date
                    {
                        DRFrom = DateTime.MinValue;
                        DRTo = valueDate;
                    }
                }
                else
                {
                    // Without a usable valueDate, GetDates fills both bounds by reference, and a
                    // failure returns before any rate is read.
                    err = SQLTransaction.GetDates(TZ_CI, ref DRFrom, ref DRTo);    // all dates
                    if (err != TzCommandError.NoError)
                        return err;
                }

                // CurDBM is retargeted to the rate table rather than rebuilt; it selects all
                // columns plus the foreign IsoCode column.
                CurDBM.Table = TzTable.CurrencyRate;
                CurDBM.SelFlt = CurDBM.SelFlt.All;
                CurDBM.FrnFlt = CurDBM.FrnFlt.Empty | TzCurrencyRateFrnFilter.IsoCode;
                // Rates are limited to the IDs in the currency table just read and to dates up to
                // DRTo. There is no lower bound, so older rates come back and the loop below keeps
                // only the one in force at DRFrom. That loop relies on the ordering added next:
                // grouped by currency, newest first within each group.
                CurDBM.Criteria.Add(TzCurrencyRateFilter.CurrencyFID, TzSQLOperator.InList, SQLTransaction.TableColumnToArray(Currencies, TzCurrencyFilter.Currency));
                CurDBM.Criteria.Add(TzCurrencyRateFilter.Date, TzSQLOperator.LessThanEqual, DRTo);
                CurDBM.Order.Add(TzCurrencyRateFilter.CurrencyFID);
                CurDBM.Order.Add(TzCurrencyRateFilter.Date, SortOrder.Descending);

                DataTable CurrencyRates;
                err = CurDBM.dbSelect(out CurrencyRates);
                if (err != TzCommandError.NoError)
                    return err;

                // CurrentCurrency tracks the group being walked, and filled becomes true once that
                // group's rate valid at DRFrom has been found.
                int CurrentCurrency = -1;
                bool filled = false;

                // Replace first row in period with first of valid rates
                for (int i = 0; i < CurrencyRates.Rows.Count; i++)
                {
                    // Example with DRFrom at day 10 and one currency rated on days 20, 15, 8 and
                    // 3: days 20 and 15 stay, day 8 is the first at or before DRFrom so its
                    // dateFrom becomes day 10, and day 3 is removed.
                    DataRow CurrencyRate = CurrencyRates.Rows[i];

                    // A change of currencyFID resets filled, so each currency keeps its own
                    // opening rate.
                    if (CurrentCurrency == -1 || CurrentCurrency != (int)CurrencyRate["currencyFID"])     // New currency
                    {
                        CurrentCurrency = (int)CurrencyRate["currencyFID"];
                        filled = false;
                    }

                    // RemoveAt shifts later rows down, so i is decremented to visit the row that
                    // moved into slot i. A currency with no rate at or before DRFrom never sets
                    // filled and keeps all its rows.
                    if (filled) // Remove duplicated rates before start date
                        CurrencyRates.Rows.RemoveAt(i--);
                    else // If necessary replace dates of first rate of period
                    {
                        if ((DateTime)CurrencyRate["dateFrom"] <= DRFrom)   // First rate in period after start date
                        {
                            CurrencyRate["dateFrom"] = DRFrom;  // Adjust period start date
                            filled = true;
                        }
                    }
                }
                TZ_CI.AddOutTable(CurrencyRates);
            }

            TZ_CI.AddOutTable(Currencies);
            return err;
        }

        /// <summary>
        /// Reads currencies of the client whose ID arrives in the input Client table, not the
        /// session's client, and selects every column except ClientFID and Currency, which XOR
        /// removes from All.
        /// </summary>
        internal static TzCommandError bllGetByClientID(TzNetClient TZ_CI)
        {
            TzCommandError err = TzCommandError.NoError;

            err = TzDataManager.CheckInputValues(TZ_CI, TzTable.Client, 1, TzFilter.EmptyFilter | TzClientFilter.ClientID);
            if (err != TzCommandError.NoError)
                return err;

            int clientID = (int)TZ_CI.ds_in.Tables["Client"].Rows[0]["clientID"];
            TzDBManager CurDBM = new TzDBManager(TZ_CI, false);
            CurDBM.Table = TzTable.vwdwGet_Currency;
            CurDBM.SelFlt = CurDBM.SelFlt.All ^ TzCurrencyFilter.ClientFID ^ TzCurrencyFilter.Currency;
            CurDBM.Criteria.Add(TzCurrencyFilter.ClientFID, TzSQLOperator.Equal, clientID);
            DataTable Currencies;
            err = CurDBM.dbSelect(out Currencies);
            if (err != TzCommandError.NoError)
                return err;

            TZ_CI.AddOutTable(Currencies);
            return err;
        }


        /// <summary>
        /// Saves one currency row: every filter column except ClientFID must pass the check, only
        /// Rows[0] is imported, and the exported row is returned.
        /// </summary>
        internal static TzCommandError bllSave(TzNetClient TZ_CI)
        {
            TzCommandError err = TzCommandError.NoError;
            TzDataManager m_DataManager = new TzDataManager(TZ_CI, true);

            TzTable tblTable = TzTable.vwdwGet_Currency;

            err = TzDataManager.CheckInputValues(TZ_CI, tblTable, 1, new TzFilter(typeof(TzCurrencyFilter)).All ^ TzCurrencyFilter.ClientFID);
            if (err != TzCommandError.NoError)
                return err;

            DataTable CurrencyTable = TZ_CI.GetDataTableIn(tblTable);
            TzDataRow CurrencyRow = new TzDataRow(CurrencyTable.Rows[0]);

            err = m_DataManager.ImportLocalRow(CurrencyRow);
            if (err != TzCommandError.NoError)
                return err;
            TZ_CI.AddOutTable(CurrencyRow.ExportToDataTable());

            return err;
        }

        /// <summary>
        /// Only the two cash account fields come from the input. The stored row is read again by
        /// its key, so the row handed to ImportLocalRow carries the stored values of all other
        /// columns. An unknown key yields Dw_Unknown_Currency.
        /// </summary>
        internal static TzCommandError SetCurrencyAccount(TzNetClient TZ_CI)
        {
            TzCommandError err = TzCommandError.Failed;
            TzDataManager m_DataManager = new TzDataManager(TZ_CI, true);

            err = TzDataManager.CheckInputValues(TZ_CI, TzTable.vwdwGet_Currency, 1, new TzFilter(typeof(TzCurrencyFilter)).Empty | TzCurrencyFilter.CashAccountID | TzCurrencyFilter.PhoneCashAccountID | TzCurrencyFilter.ClientFID);
            if (err != TzCommandError.NoError)
                return err;

            DataTable CurrencyTable = TZ_CI.GetDataTableIn(TzTable.vwdwGet_Currency);
            TzDataRow DataRow = new TzDataRow(CurrencyTable.Rows[0]);

            // Both IDs are read here because DataRow is reassigned below to the stored row, which
            // replaces the input row.
            int iCashAccountID = DataRow[TzCurrencyFilter.CashAccountID].IntValue;
            int iPhoneCashAccountID = DataRow[TzCurrencyFilter.PhoneCashAccountID].IntValue;

            // Read currency row for saving
            TzDBManager CurDBM = new TzDBManager(TZ_CI, false);
            CurDBM.Table = TzTable.vwdwGet_Currency;
            CurDBM.SelFlt = CurDBM.SelFlt.All;
            CurDBM.Criteria.Add(TzCurrencyFilter.Currency, TzSQLOperator.Equal, DataRow.PKey.IntValue);

            err = CurDBM.dbSelect(out CurrencyTable);
            if (err != TzCommandError.NoError)
                return err;

            if (CurrencyTable.Rows.Count == 0)
                return TzCommandError.Dw_Unknown_Currency;

            DataRow = new TzDataRow(CurrencyTable.Rows[0]);
            DataRow[TzCurrencyFilter.CashAccountID].Value = iCashAccountID;
            DataRow[TzCurrencyFilter.PhoneCashAccountID].Value = iPhoneCashAccountID;

            err = m_DataManager.ImportLocalRow(DataRow);
            if (err != TzCommandError.NoError)
                return err;
            TZ_CI.AddOutTable(DataRow.ExportToDataTable());

            return err;
        }

        /// <summary>
        /// Deletes every currency row in the input, since the count -1 allows any number of rows
        /// keyed by Currency, and echoes a copy. No existence check runs first.
        /// </summary>
        internal static TzCommandError bllDelete(TzNetClient TZ_CI)
        {
            TzCommandError err = TzCommandError.NoError;
            TzTable Table = TzTable.vwdwGet_Currency;
            string sTableName = TzTableProvider.Instance.GetTableName(Table);

            err = TzDataManager.CheckInputValues(TZ_CI, Table, -1, TzFilter.EmptyFilter | TzCurrencyFilter.Currency);
            if (err != TzCommandError.NoError)
                return err;

            DataTable deldt = TZ_CI.GetDataTableIn(Table);

            TzRemover rem = new TzRemover(deldt);
            err = rem.Remove(TZ_CI, TZ_CI.ds_out);
            if (err != TzCommandError.NoError)
                return err;

            TZ_CI.AddOutTable(deldt.Copy());

            return err;
        }

        /// <summary>
        /// For each database listed in the Client input, copies the incoming rates into every local
        /// currency flagged SyncRates whose iso code matches. It updates the rate already stored
        /// for that currency and date, or inserts a new one.
        /// </summary>
        internal static TzCommandError SynchronizeRates(TzNetClient TZ_CI)
        {
            TzCommandError err = TzCommandError.NoError;

            err = TzDataManager.CheckInputValues(TZ_CI, TzTable.Client, -1, TzFilter.EmptyFilter | TzClientFilter.DW_Database);
            if (err != TzCommandError.NoError)
                return err;
            err = TzDataManager.CheckInputValues(TZ_CI, TzTable.vwdwGet_Currency, -1, TzFilter.EmptyFilter | TzCurrencyFilter.IsoCode | TzCurrencyFilter.Unit | TzCurrencyFilter.DecPlaces);
            if (err != TzCommandError.NoError)
                return err;

            // The input Currency table supplies isoCode, date, rate and unit for each incoming
            // rate; only IsoCode, Unit and DecPlaces are named in the check above.
            DataTable Currencies = TZ_CI.ds_in.Tables["Currency"];

            foreach (DataRow dr in TZ_CI.ds_in.Tables["Client"].Rows)
            {
                TzDataRow dw_DataRow = new TzDataRow(dr);
                if (err != TzCommandError.NoError)
                {
                    return err;
                }

                int iClientId;
                // FindDB resolves the database GUID to the local client ID used in the currency
                // filter. SetClientDB switches to that database before the managers below are
                // created.
                TZ_CI.sqlHelper.FindDB(dw_DataRow[TzClientFilter.DW_Database].GuidValue, out iClientId);
                TZ_CI.sqlHelper.SetClientDB(dw_DataRow[TzClientFilter.DW_Database].GuidValue);

                TzDBManager m_DBManager = new TzDBManager(TZ_CI, false);
                DataTable localCurs = null;
                DataTable localRates;

                m_DBManager.Table = TzTable.vwdwGet_Currency;
                m_DBManager.SelFlt = m_DBManager.SelFlt.All;
                m_DBManager.Criteria.Add(TzCurrencyFilter.ClientFID, TzSQLOperator.Equal, iClientId);
                m_DBManager.Criteria.Add(TzCurrencyFrnFilter.SyncRates, TzSQLOperator.Equal, true);

                err = m_DBManager.dbSelect(out localCurs);
                if (err != TzCommandError.NoError)
                {
                    return err;
                }

                foreach (DataRow localCurs0 in localCurs.Rows)
                {
                    // The local iso code is upper-cased and its single quotes doubled so it forms
                    // a valid literal in the DataTable.Select expression.
                    foreach (DataRow currency in Currencies.Select(string.Format("isoCode ='{0}'", localCurs0["isoCode"].ToString().ToUpper().Replace("'", "''"))))
                    {
                        DateTime date = (DateTime)currency["date"];

                        m_DBManager.Table = TzTable.CurrencyRate;
                        m_DBManager.SelFlt = m_DBManager.SelFlt.All;
                        m_DBManager.Criteria.Add(TzCurrencyRateFilter.CurrencyFID, TzSQLOperator.Equal, (int)localCurs0["currencyID"]);
                        m_DBManager.Criteria.Add(TzCurrencyRateFilter.Date, TzSQLOperator.Equal, date);
                        err = m_DBManager.dbSelect(out localRates);
                        if (err != TzCommandError.NoError)
                        {
                            return err;
                        }

                        // Converts to the local quoting unit: a rate of 1.25 per unit 1 for a
                        // currency kept per 100 becomes 1.25 × 100 / 1 = 125. The casts need
                        // decimal columns, and a zero incoming unit throws DivideByZeroException.
                        decimal rate = (decimal)currency["rate"] * (decimal)localCurs0["unit"] / (decimal)currency["unit"];

                        m_DBManager.Table = TzTable.CurrencyRate;

                        m_DBManager.DataRow[TzCurrencyRateFilter.CurrencyFID].Value = localCurs0["currencyID"];
                        m_DBManager.DataRow[TzCurrencyRateFilter.Rate].Value = rate;
                        m_DBManager.DataRow[TzCurrencyRateFilter.CreationTstamp].Value = DateTime.Now;
                        m_DBManager.DataRow[TzCurrencyRateFilter.CreationUserFID].Value = TZ_CI.UserID;

                        m_DBManager.DataRow[TzCurrencyRateFilter.Date].Value = date;

                        // An existing rate for the same currency and date is updated through its
                        // currencyRateID, writing only date, rate, creation stamp and user;
                        // otherwise a new row is inserted.
                        if (localRates.Rows.Count > 0)
                        {
                            m_DBManager.UpdFlt = m_DBManager.UpdFlt.Empty | TzCurrencyRateFilter.Date | TzCurrencyRateFilter.CreationTstamp | TzCurrencyRateFilter.Rate | TzCurrencyRateFilter.CreationUserFID;
                            m_DBManager.Criteria.Add(TzCurrencyRateFilter.CurrencyRateID, TzSQLOperator.Equal, localRates.Rows[0]["currencyRateID"]);
                            err = m_DBManager.dbUpdate();
                            if (err != TzCommandError.NoError)
                            {
                                return err;
                            }
                        }
                        else
                        {
                            err = m_DBManager.dbInsert();
                            if (err != TzCommandError.NoError)
                            {
                                return err;
                            }
                        }
                    }
                }
            }

            return TzCommandError.NoError;
        }
    }
}
