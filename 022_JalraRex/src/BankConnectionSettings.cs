/*
 * Lists, deletes and saves bank connection settings for the current client. Each method checks the
 * incoming table first, then hands it to a database helper, and finally publishes the result
 * through AddOutTable on the same TZ_CI. Get limits its select to rows whose client GUID equals
 * TZ_CI.ClientID. Delete returns a copy of the rows it was asked to remove, and Save returns the
 * rows after they are imported.
 */
using System.Data;
using System.Collections.Generic;

namespace JalraRex;

public static class BankConnectionSettings
{
    #region public TzCommandError Get -> GetList
    internal static TzCommandError bllGetBankConnectionSettings(TzNetClient TZ_CI)
    {
        var table = TzTable.tzBankConnectionSettings;
        // Because the check is optional, a missing input table does not end the method. Its result
        // only decides whether the incoming GUIDs are read at all.
        var retError = TzDataManager.CheckOptionalInputValues(TZ_CI, table, -1, TzFilter.EmptyFilter | TzBankConnectionSettingsFilter.tzBCSFGUID);
        DataTable? tbBankConnectionSettings = null;
        if (retError == TzCommandError.tzNoError)
        {
            tbBankConnectionSettings = TZ_CI.GetDataTableIn(table);
        }

        // This runs even when the check failed, because retError is overwritten by dbSelect below.
        // In that case, or when the input has no rows, no GUID filter is added and every setting
        // of the client is listed.
        var dbm = new TzDBManager(TZ_CI, false);
        dbm.Table = TzTable.tzBankConnectionSettings;
        dbm.SelFlt = dbm.SelFlt.All;
        dbm.FrnFlt = dbm.FrnFlt.Empty | TzBankConnectionSettingsFrnFilter.tzBCSFrnGUID;
        dbm.Criteria.Add(TzBankConnectionSettingsFilter.tzBCSFClientGUID, TzSQLOperator.soEqual, TZ_CI.ClientID, true);
        // With incoming GUIDs, the select becomes ClientGUID = ClientID AND GUID IN (those GUIDs).
        if(tbBankConnectionSettings != null && tbBankConnectionSettings.Rows.Count > 0)
            dbm.Criteria.Add(TzBankConnectionSettingsFilter.tzBCSFGUID, TzSQLOperator.soIn, TZ_CI.TableColumnToArray(tbBankConnectionSettings, TzBankConnectionSettingsFilter.tzBCSFGUID), true);
        retError = dbm.dbSelect(out TzDataTable tbLU);
        if (retError != TzCommandError.tzNoError)
            return retError;
        TZ_CI.AddOutTable(tbLU);


        return retError;
    }
    #endregion
    #region public TzCommandError Delete
    internal static TzCommandError bllDeleteBankConnectionSettings(TzNetClient TZ_CI)
    {
        var table = TzTable.tzBankConnectionSettings;
        // Delete needs the GUID column in the incoming table.
        var retError = TzDataManager.CheckInputValues(TZ_CI, table, -1, TzFilter.EmptyFilter | TzBankConnectionSettingsFilter.tzBCSFGUID);
        if (retError != TzCommandError.tzNoError) return retError;

        var tbBankConnectionSettings = TZ_CI.GetDataTableIn(table);

        var remover = new TzRemover(tbBankConnectionSettings);
        retError = remover.Remove(TZ_CI, TZ_CI.ds_out!);
        if (retError != TzCommandError.tzNoError) return retError;

        // A copy is sent back, so the input DataTable is not attached to a second DataSet.
        TZ_CI.AddOutTable(tbBankConnectionSettings.Copy());
        return retError;
    }
    #endregion
    #region public TzCommandError Save
    internal static TzCommandError bllSaveBankConnectionSettings(TzNetClient TZ_CI)
    {
        var dm = new TzDataManager(TZ_CI, true);
        var table = TzTable.tzBankConnectionSettings;

        // The XOR removes the client GUID from the full filter set, so the caller must supply
        // every other column except that one.
        var retError = TzDataManager.CheckInputValues(TZ_CI, table, -1, new TzFilter(typeof(TzBankConnectionSettingsFilter)).All ^ TzBankConnectionSettingsFilter.tzBCSFClientGUID);
        if (retError != TzCommandError.tzNoError) return retError;

        var tbBankConnectionSettings = TZ_CI.GetDataTableIn(table);
        TzDataTable tbRet = new(TzTable.tzBankConnectionSettings);
        // Rows are imported one at a time, and the method returns at the first failed import. If
        // that happens, no output table is added.
        foreach (DataRow tbRow in tbBankConnectionSettings.Rows)
        {
            TzDataRow bankConnectionSettingsRow = new(tbRow);
            retError = dm.ImportLocalRow(bankConnectionSettingsRow);
            if (retError != TzCommandError.tzNoError) return retError;
            tbRet.Rows.Add(bankConnectionSettingsRow);
        }
        TZ_CI.AddOutTable(tbRet);
        return retError;
    }
    #endregion | SaveBankConnectionSettings
}
