/*
 * Imports per-user settings for the current client. Without withUserData the input rows are
 * dropped. For a new client the remaining rows are imported one at a time, and their default flags
 * are cleared unless this is a client migration or a backup restore. OnCheckRow maps each row's
 * user to the imported account and sets the current client, fiscal year, VAT period and default
 * report language. Import then reads all rows of the client GUID into refreshTable and sets
 * LastUse for the current user, and EndImport refreshes the user-client cache from that table.
 */
using System;
using System.Data;
using TelbeNix;
using IxtaVik;

namespace JalraRex
{
    internal class TzUserClientManager : TzTableManager
    {
        /// <summary>
        /// Filled by Import and used by EndImport; it stays null if Import returned before its
        /// select.
        /// </summary>
        private TzDataTable refreshTable;

        internal override TzTable TableEnum
        {
            get { return TzTable.UserClient; }
        }

        internal override void Init()
        {
            base.Init();
            isSetUserFID = false;
        }

        internal override TzCommandError Import()
        {
            TzCommandError error = TzCommandError.Ok;

            if (dt != null && !parent.withUserData)
            {
                dt.Rows.Clear();
            }

            // Rows are imported only for a new client, but the refresh below runs in every case.
            if (parent.IsNewClient && dt != null && dt.Rows.Count > 0)
            {
                foreach (DataRow table in dt.Rows)
                {
                    TzDataRow row = new TzDataRow(table);
                    if (!parent.isClientMigration && !parent.isBackupRestore)
                    {
                        row[TzUserClientFilter.IsDefManip].Value = false;
                        row[TzUserClientFilter.IsDefODS].Value = false;
                        row[TzUserClientFilter.IsDefUstMan].Value = false;
                    }
                    // allowErrors is false, and the first failing row ends the import.
                    error = base.ImportRow(row, false);
                    if (error != TzCommandError.Ok)
                    {
                        return error;
                    }
                }
            }

            dbm.Table = TableEnum;
            dbm.AutoSetDBID = true;
            dbm.SelFlt = dbm.SelFlt.All;
            dbm.FrnFlt = dbm.FrnFlt.All;
            dbm.Criteria.Add(TzUserClientFrnFilter.Client_GUID, TzSQLOperator.Equal, parent.clientGUID, true);
            error = dbm.dbSelect(out refreshTable);
            if (error != TzCommandError.Ok)
            {
                return error;
            }

            foreach (TzDataRow row in refreshTable.Rows)
            {
                int uid = row[TzUserClientFilter.UserFID].IntValue;
                if (uid == parent.userID)
                {
                    // LastUse is changed only in refreshTable; this method writes nothing back to
                    // the database.
                    row[TzUserClientFilter.LastUse].Value = TzIxtaVikHelper.SqlDateTime(DateTime.Now);
                }
            }

            return error;
        }

        internal override void EndImport()
        {
            base.EndImport();
            if (refreshTable != null)
            {
                TZ_CI.sqlHelper.UserClientCache.Refresh(refreshTable, false);
            }
        }

        internal override TzCommandError OnCheckRow(TzDataRow row)
        {
            int oldUserID = row[TzUserClientFilter.UserFID].IntValue;
            TzDataRow rowUser = parent.FindRow(TzTable.UserAccount, oldUserID);
            if (rowUser == null)
            { return AddError(new TzWarningItem(TzCommandError.tzAPPERR_NO_USER, row)); }

            row[TzUserClientFilter.UserFID].Value = rowUser.ID;
            row[TzUserClientFilter.ClientFID].Value = parent.clientID;
            row[TzUserClientFilter.FYearFID].Value = parent.fiscalYearID;
            row[TzUserClientFilter.VAT_PeriodFID].Value = parent.vatPeriodID;
            int defRepLanFid = parent.defRepLanguageFID;
            // -1 means no default report language. Otherwise the column gets whatever nlanFid
            // holds after FindID, starting from -1, because FindID's result is not checked.
            if (defRepLanFid != -1)
            {
                int nlanFid = -1;
                parent.FindID(TzTable.ReportLanguages, defRepLanFid, ref nlanFid);
                row[TzUserClientFilter.DefRepLanFID].Value = nlanFid;
            }

            return base.OnCheckRow(row);
        }

        internal override TzCommandError PrepareExportCriteria(TzCriteria criteria)
        {
            if (!parent.withUserData)
            {
                // Without user data the export is limited to the current user if one is known;
                // with user data no user filter is added.
                if (parent.userID != -1)
                {
                    criteria.Add(TzUserClientFilter.UserFID, TzSQLOperator.Equal, parent.userID, true);
                }
            }
            return base.PrepareExportCriteria(criteria);
        }

        internal override bool OnGetImportCheckLicense()
        {
            return parent.checkLicense;
        }

        internal override TzCommandError Export()
        {
            TzCommandError result = TzCommandError.Ok;
            // Without user data nothing is exported, and the result is Ok.
            if (!parent.withUserData)
            {
                return result;
            }

            return base.Export();
        }
    }
}
