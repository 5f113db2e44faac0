/*
 * Serves depreciation master data for the session's client: it reads rows through the
 * OnMDDepreciation data view, saves one incoming row and deletes incoming rows by DepreciationID.
 * Each result goes out through AddOutTable. A non-NoError result from any step returns at once
 * without output.
 */
using System.Collections.Generic;
using System.Data;
using IxtaVik;

namespace JalraRex
{
    internal class OnMDDepreciation : SQLTransaction
    {
        #region Internal Functions
        internal static TzCommandError bllGet(TzNetClient TZ_CI)
        {
            TzCommandError err = TzCommandError.Failed;
            TzDBManager DepDBM = new TzDBManager(TZ_CI, TzTable.vwdwGet_Depreciation);
            // The filter uses the session's ClientID, so only that client's rows are read; the
            // data view then fills the manager before the table is read.
            DepDBM.Criteria.Add(TzDepreciationFilter.ClientFID, TzSQLOperator.Equal, TZ_CI.ClientID);
            TzDBDataViewManager dwm = null;
            err = TzDBDataViewManager.GetInstance(TZ_CI, TzDataViewEnum.OnMDDepreciation, ref dwm);
            if (err != TzCommandError.NoError)
                return err;
            dwm.FillDBManager(DepDBM);
            DataTable Depreciations = null;
            err = (TzCommandError)dwm.FillDBTable(DepDBM, ref Depreciations);
            if (err != TzCommandError.NoError)
                return err;
            TZ_CI.AddOutTable(Depreciations);
            return err;
        }
        #endregion
        internal static TzCommandError bllSave(TzNetClient TZ_CI)
        {
            TzCommandError err = TzCommandError.NoError;
            TzDataManager m_DataManager = new TzDataManager(TZ_CI, true);

            TzTable tblTable = TzTable.vwdwGet_Depreciation;

            // XOR removes ClientFID from the full filter, and the count 1 matches importing only
            // Rows[0].
            err = TzDataManager.CheckInputValues(TZ_CI, tblTable, 1, new TzFilter(typeof(TzDepreciationFilter)).All ^ TzDepreciationFilter.ClientFID);
            if (err != TzCommandError.NoError)
                return err;

            DataTable DepTable = TZ_CI.GetDataTableIn(tblTable);
            TzDataRow tzDepRow = new TzDataRow(DepTable.Rows[0]);

            err = m_DataManager.ImportLocalRow(tzDepRow);
            if (err != TzCommandError.NoError)
                return err;
            TZ_CI.AddOutTable(tzDepRow.ExportToDataTable());
            return err;
        }
        internal static TzCommandError bllDelete(TzNetClient TZ_CI)
        {
            TzCommandError err = TzCommandError.NoError;

            TzTable Table = TzTable.vwdwGet_Depreciation;
            string sTableName = TzTableProvider.Instance.GetTableName(Table);

            err = TzDataManager.CheckInputValues(TZ_CI, Table, -1, TzFilter.EmptyFilter | TzDepreciationFilter.DepreciationID);
            if (err != TzCommandError.NoError)
                return err;

            DataTable deldt = TZ_CI.GetDataTableIn(Table);

            // Every input row goes to TzRemover without an existence check, and a copy of the
            // input is returned.
            TzRemover rem = new TzRemover(deldt);
            err = rem.Remove(TZ_CI, TZ_CI.ds_out);
            if (err != TzCommandError.NoError)
                return err;
            TZ_CI.AddOutTable(deldt.Copy());

            return err;
        }
    }
}
