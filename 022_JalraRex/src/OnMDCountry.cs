/*
 * Serves country master data for the session's client: it reads the client's countries through a
 * data view, saves one incoming country row and deletes incoming country rows. Each method checks
 * its input table first where it has one. It stops at the first non-NoError result and appends a
 * result table through AddOutTable only on success.
 */
using System.Data;
using System.Collections.Generic;
using IxtaVik;

namespace JalraRex
{
    public class OnMDCountry
    {
        #region Internal Functions

        internal static TzCommandError bllGetCountries(TzNetClient TZ_CI)
        {
            TzCommandError err = TzCommandError.NoError;
            TzDBManager DBM = new TzDBManager(TZ_CI, false);
            DBM.SetTable(TzTable.Country);
            DBM.AddCriteria(TzCountryFilter.ClientFID, TzSQLOperator.Equal, TZ_CI.ClientID);
            TzDBDataViewManager dwm = null;
            // The data view manager is fetched after DBM already carries the table and the client
            // filter, so FillDBManager receives that prepared manager before FillDBTable runs the
            // read.
            err = TzDBDataViewManager.GetInstance(TZ_CI, TzDataViewEnum.OnMDCountry, ref dwm);
            if (err != TzCommandError.NoError)
                return err;
            dwm.FillDBManager(DBM);
            DataTable res = null;
            err = (TzCommandError)dwm.FillDBTable(DBM, ref res);
            if (err != TzCommandError.NoError)
                return err;
            TZ_CI.AddOutTable(res);
            return err;
        }
        #endregion

        internal static TzCommandError bllSaveCountries(TzNetClient TZ_CI)
        {
            TzCommandError err = TzCommandError.NoError;
            TzDataManager m_DataManager = new TzDataManager(TZ_CI, true);

            TzTable tblTable = TzTable.Country;

            // XOR against All drops ClientFID from the filter checked on the input, and the count
            // 1 matches reading only Rows[0] below.
            err = TzDataManager.CheckInputValues(TZ_CI, tblTable, 1, new TzFilter(typeof(TzCountryFilter)).All ^ TzCountryFilter.ClientFID);
            if (err != TzCommandError.NoError)
                return err;

            DataRow CountryRow = TZ_CI.GetDataTableIn(tblTable).Rows[0];

            TzDataRow TzCompanyRow = new TzDataRow(CountryRow);

            err = m_DataManager.ImportLocalRow(TzCompanyRow);
            if (err != TzCommandError.NoError)
                return err;

            TZ_CI.AddOutTable(TzCompanyRow.ExportToDataTable());
            return err;
        }

        internal static TzCommandError bllDeleteCountry(TzNetClient TZ_CI)
        {
            TzCommandError err = TzCommandError.NoError;
            TzTable Table = TzTable.Country;
            string sTableName = TzTableProvider.Instance.GetTableName(Table);

            err = TzDataManager.CheckInputValues(TZ_CI, Table, -1, TzFilter.EmptyFilter | TzCountryFilter.Country);
            if (err != TzCommandError.NoError)
                return err;

            DataTable deldt = TZ_CI.GetDataTableIn(Table);

            // The incoming countries are checked for existence before TzRemover runs, so a failing
            // check returns its error with nothing handed to the remover.
            err = SQLTransaction.CheckIfEntitiesExists(TZ_CI, deldt);
            if (err != TzCommandError.NoError)
                return err;


            TzRemover rem = new TzRemover(deldt);
            err = rem.Remove(TZ_CI, TZ_CI.ds_out);
            if (err != TzCommandError.NoError)
                return err;
            // A copy of the input table is returned, echoing the rows that were passed to the
            // remover.
            TZ_CI.AddOutTable(deldt.Copy());

            return err;
        }

    }
}
