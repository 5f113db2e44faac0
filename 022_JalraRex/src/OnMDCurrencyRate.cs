/*
 * Serves exchange rates of one currency: it reads them within a date window, newest first, saves
 * one rate and returns it as stored, and deletes any number of rates by ID. Inputs are checked
 * first, and a non-NoError result ends the call before any output is added.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using IxtaVik;


namespace JalraRex
{
    internal class OnMDCurrencyRate : SQLTransaction
    {
        #region Internal Functions

        internal static TzCommandError bllGet(TzNetClient TZ_CI)
        {
            TzCommandError err = TzCommandError.NoError;
            TzTable Table = TzTable.CurrencyRate;
            string sTableName = TzTableProvider.Instance.GetTableName(Table);

            err = TzDataManager.CheckInputValues(TZ_CI, Table, 1, TzFilter.EmptyFilter | TzCurrencyRateFilter.CurrencyFID);
            if (err != TzCommandError.NoError)
                return err;

            DataTable CurrRates = TZ_CI.GetDataTableIn(Table);
            // Only the first input row's currencyFID is used, and the CurrRates variable is later
            // reused for the query result.
            int iCurrencyID = (int)CurrRates.Rows[0]["currencyFID"];
            DateTime date_from = DateTime.MinValue;
            DateTime date_to = DateTime.MaxValue;

            // GetDates may replace the MinValue and MaxValue defaults by reference; both bounds
            // are inclusive in the criteria below.
            err = SQLTransaction.GetDates(TZ_CI, ref date_from, ref date_to);    // all dates
            if (err != TzCommandError.NoError)
                return err;

            TzDBManager m_DBManager = new TzDBManager(TZ_CI, false);
            m_DBManager.Table = Table;
            m_DBManager.SelFlt = m_DBManager.SelFlt.All;
            // The foreign filter adds the foreign Currency column, and the order puts the newest
            // rate first.
            m_DBManager.FrnFlt = m_DBManager.FrnFlt.Empty | TzCurrencyRateFrnFilter.Currency;
            m_DBManager.Criteria.Add(TzCurrencyRateFilter.CurrencyFID, TzSQLOperator.Equal, iCurrencyID);
            m_DBManager.Criteria.Add(TzCurrencyRateFilter.Date, TzSQLOperator.GreaterThanEqual, date_from);
            m_DBManager.Criteria.Add(TzCurrencyRateFilter.Date, TzSQLOperator.LessThanEqual, date_to);
            m_DBManager.Order.Add(TzCurrencyRateFilter.Date, SortOrder.Descending);

            err = m_DBManager.dbSelect(out CurrRates);
            if (err != TzCommandError.NoError)
                return err;
            TZ_CI.AddOutTable(CurrRates);
            return err;
        }

        #endregion

        internal static TzCommandError bllSave(TzNetClient TZ_CI)
        {
            TzCommandError err = TzCommandError.NoError;
            TzDataManager m_DataManager = new TzDataManager(TZ_CI, true);

            TzTable tblTable = TzTable.CurrencyRate;

            // The check covers every rate column, unlike the country and currency saves, which
            // exclude ClientFID.
            err = TzDataManager.CheckInputValues(TZ_CI, tblTable, 1, new TzFilter(typeof(TzCurrencyRateFilter)).All);
            if (err != TzCommandError.NoError)
                return err;

            DataTable CurrencyRateTable = TZ_CI.GetDataTableIn(tblTable);
            TzDataRow CurrencyRateRow = new TzDataRow(CurrencyRateTable.Rows[0]);

            err = m_DataManager.ImportLocalRow(CurrencyRateRow);
            if (err != TzCommandError.NoError)
                return err;

            // After importing, the rate is read back by the saved row's ID. The output then
            // carries the stored values plus the foreign Currency column instead of an export of
            // the input row.
            TzDBManager DBM = new TzDBManager(TZ_CI, false);
            DBM.Table = TzTable.CurrencyRate;
            DBM.SelFlt = DBM.SelFlt.All;
            DBM.FrnFlt = DBM.FrnFlt.Empty | TzCurrencyRateFrnFilter.Currency;
            DBM.Criteria.Add(TzCurrencyRateFilter.CurrencyRateID, TzSQLOperator.Equal, CurrencyRateRow.ID);

            err = DBM.dbSelect(out CurrencyRateTable);
            if (err != TzCommandError.NoError)
                return err;

            TZ_CI.AddOutTable(CurrencyRateTable);
            return err;
        }

        internal static TzCommandError bllDelete(TzNetClient TZ_CI)
        {
            TzCommandError err = TzCommandError.NoError;
            TzTable Table = TzTable.CurrencyRate;
            string sTableName = TzTableProvider.Instance.GetTableName(Table);

            // The count -1 lets the input hold any number of rows, each identified by
            // CurrencyRateID, and all of them are passed to TzRemover.
            err = TzDataManager.CheckInputValues(TZ_CI, Table, -1, TzFilter.EmptyFilter | TzCurrencyRateFilter.CurrencyRateID);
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
    }
}
