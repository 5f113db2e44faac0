/*
 * Serves get, save and delete requests for zip code records: each method reads its input from the
 * client object and adds its result table to the client's output. Every step returns the first
 * status that is not Tzw_Ok, so the later steps and the output table are skipped on failure.
 * Delete finds the ids of the requested zip codes, counts party rows that use those ids, and
 * removes nothing if any exist.
 */
using System.Data;

namespace JalraRex
{
    internal class OnMDZipCode : SQLTransaction
    {
        internal static IxtaVik.TzCommandError bllGet(TzNetClient TZ_CI)
        {
            IxtaVik.TzCommandError result = IxtaVik.TzCommandError.Tzw_Void;
            IxtaVik.TzDBManager TZ_DBM = new IxtaVik.TzDBManager(TZ_CI, IxtaVik.TzTable.Tzd_ZipCode);

            TzDBDataViewManager TZ_VMan = null;
            // The view manager is created for the zip code view; it configures the DB manager and
            // then builds the output table from it.
            result = TzDBDataViewManager.GetInstance(TZ_CI, IxtaVik.TzDataViewEnum.ZipCode, ref TZ_VMan); if (result != IxtaVik.TzCommandError.Tzw_Ok) { return result; }
            TZ_VMan.FillDBManager(TZ_DBM, true);
            System.Data.DataTable TZ_DT_Out = null;
            result = TZ_VMan.FillDBTable(TZ_DBM, ref TZ_DT_Out); if (result != IxtaVik.TzCommandError.Tzw_Ok) { return result; }

            TZ_CI.AddOutTable(TZ_DT_Out);
            return result;
        }

        internal static IxtaVik.TzCommandError bllSave(TzNetClient TZ_CI)
        {
            IxtaVik.TzCommandError result = IxtaVik.TzCommandError.Tzw_Void;

            TzDataManager TZ_DMan = new TzDataManager(TZ_CI, true);

            IxtaVik.TzTable TZT_Current = IxtaVik.TzTable.Tzd_ZipCode;
            IxtaVik.TzFilter TZF_ZipCodeDO = new IxtaVik.TzFilter(typeof(IxtaVik.TzZipCodeFilter));

            result = TzDataManager.CheckInputValues(TZ_CI, TZT_Current, 1, TZF_ZipCodeDO.All);
            if (result != IxtaVik.TzCommandError.Tzw_Ok) { return result; }

            // ******************* Insert/Update record
            IxtaVik.TzDataRow TZ_DR_Out = new IxtaVik.TzDataRow(TZ_CI.GetDataTableIn(TZT_Current).Rows[0]);

            // Only the first row of the input table is imported. The exported copy of that row
            // becomes the output, so the caller gets the row as it was imported.
            result = TZ_DMan.ImportLocalRow(TZ_DR_Out);
            if (result != IxtaVik.TzCommandError.Tzw_Ok) { return result; }

            TZ_CI.AddOutTable(TZ_DR_Out.ExportToDataTable());
            return result;
        }

        internal static IxtaVik.TzCommandError bllDelete(TzNetClient TZ_CI)
        {
            IxtaVik.TzCommandError result = IxtaVik.TzCommandError.Tzw_Void;

            IxtaVik.TzTable TZT_Current = IxtaVik.TzTable.Tzd_ZipCode;
            string TZS_TableName = IxtaVik.TzTableProvider.Instance.GetTableName(TZT_Current);

            result = TzDataManager.CheckInputValues(TZ_CI, TZT_Current, -1, IxtaVik.TzFilter.EmptyFilter | IxtaVik.TzZipCodeFilter.PrimaryKey);
            if (result != IxtaVik.TzCommandError.Tzw_Ok) { return result; }

            DataTable TZ_DT_In = TZ_CI.GetDataTableIn(TZT_Current);

            #region Check on ebx_Party
            int TZL_Count = 0;
            IxtaVik.TzDBManager TZ_DBMan = new IxtaVik.TzDBManager(TZ_CI, false);
            TZ_DBMan.Table = IxtaVik.TzTable.Tzd_ZipCode;
            // The select returns only the id and primary key columns for rows whose ZipCode
            // matches any input value. These ids drive the party check and the removal.
            TZ_DBMan.SelFlt = TZ_DBMan.SelFlt.Empty | IxtaVik.TzZipCodeFilter.ZipCodeId | IxtaVik.TzZipCodeFilter.PrimaryKey;
            TZ_DBMan.Criteria.Add(IxtaVik.TzZipCodeFilter.ZipCode, IxtaVik.TzSQLOperator.In, TableColumnToArray(TZ_DT_In, IxtaVik.TzZipCodeFilter.ZipCode), true);
            // TZ_DT_In is overwritten here, so removal and output work on the rows read from the
            // database, not on the input rows.
            result = TZ_DBMan.dbSelect(out TZ_DT_In);
            if (result != IxtaVik.TzCommandError.Tzw_Ok) { return result; }

            TZ_DBMan.Table = IxtaVik.TzTable.Tzd_Party;
            // The same manager is reused against the party table to count rows whose ZipCodeId is
            // among the ids found.
            TZ_DBMan.Criteria.Add(IxtaVik.TzPartyFilter.ZipCodeId, IxtaVik.TzSQLOperator.In, TableColumnToArray(TZ_DT_In, IxtaVik.TzZipCodeFilter.ZipCodeId), true);
            result = TZ_DBMan.dbCount(out TZL_Count);
            if (result != IxtaVik.TzCommandError.Tzw_Ok) { return result; }
            if (TZL_Count > 0)
            {
                return IxtaVik.TzCommandError.Tze_ZipCodeAssocciatedToAnotherTable;
            }
            #endregion

            // ******************* Remove records
            IxtaVik.TzRemover TZ_Remover = new IxtaVik.TzRemover(TZ_DT_In);
            result = TZ_Remover.Remove(TZ_CI, (System.Data.DataSet)TZ_CI.ds_out);
            if (result != IxtaVik.TzCommandError.Tzw_Ok) { return result; }

            // A copy of the removed rows goes to the output.
            TZ_CI.AddOutTable(TZ_DT_In.Copy());

            return result;
        }
    }
}
