/*
 * Checks one Obbenix database on its SQL Server, brings it up to the server's schema version, and
 * can load its clients, fiscal years, VAT periods, users and links into the helper caches. The
 * steps run in a fixed order. It verifies the SQL instance and connects under a master program
 * name. It refuses the database if another server holds a session on it, or creates the database
 * if auto-create is on. It then reconnects, compares versions, checks free space, backs up and
 * updates. After that it syncs client files and report languages, and with initCache it also
 * rebuilds the caches. Every outcome is reported to system clients, logged, and written back onto
 * the db object in the final finally block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Data;
using Microsoft.Data.SqlClient;
using Obbenix.Scan;
using JalraRex.SqlQueries;
using JalraRex.Utils;
using JalraRex.Utils.Helpers;
using IxtaVik;

namespace JalraRex
{
    public partial class TzNetClient
    {
        #region CheckDB methods
        /// <summary>
        /// Returns a CommandErrorMessage whose Error is SUCCESS only when every step passed.
        /// initCache reloads the db from instance settings, drops DV_ tables and fills the caches.
        /// inform pushes the result to logged-in and system clients. assignUsers assigns newly
        /// loaded clients to users. checkSqlInstance forces the instance check. ds_in can carry a
        /// MigrationRepLanguage table. ds_out receives a DB table when other servers hold the
        /// database.
        /// </summary>
        internal async Task<IxtaVik.CommandErrorMessage> CheckDatabaseAsync(IxtaVik.ObbenixDB db, DataSet ds_out, bool initCache = false, bool inform = false,
            bool assignUsers = false, bool checkSqlInstance = false, DataSet ds_in = null, bool checkConnections = true)
        {
            // This one object collects the result; many steps only overwrite its Error, so a
            // Message set earlier can survive into the final report.
            CommandErrorMessage err = new CommandErrorMessage();

            TzServer.LogMessage(null, string.Format("{0} DB: {1} - ...", IDString, db.ToString()), LogLevel.Information);

            // Throws before the try block, so none of the finally reporting runs when no helper is
            // attached.
            if (this.sqlHelper == null) throw new ArgumentNullException("sqlHelper");
            // During a cache initialisation the helper is told to ignore the strong lock;
            // otherwise the lock is honoured.
            this.sqlHelper.ignoreStrongLock = initCache;

            bool cleanCache = false;
            bool dbAutoCreated = false;
            bool hasUpdates = false;
            string commandString = null;

            try
            {
                // Read before db can be replaced by the settings instance below, and used later
                // when users are refreshed.
                bool isSetInactiveUsers = db.IsSetInactiveUsers;
                bool localServerChanged;
                IxtaVik.ObbenixSQLServer sqlServer = this.sqlHelper.GetSqlServer(db, out localServerChanged);
                // The instance is checked when the caller asks or when GetSqlServer reports that
                // the local server changed; a failure ends the check here.
                if (checkSqlInstance || localServerChanged)
                {
                    err = await CheckSqlInstanceAsync(this.sqlHelper, sqlServer);
                    if (err.Error != TzCommandError.SUCCESS) return err;
                }

                // The db is added to the helper's cache before any connection is made.
                this.sqlHelper.dbCache.Add(db);
                // The value is discarded; the read is kept only for whatever the Current getter
                // does.
                _ = Server.Settings.Current;
                if (initCache)
                {
                    // Swaps the passed object for the instance registered in settings under the
                    // same ID. If none exists db becomes null, so the finally block skips every db
                    // update and the message comes from the error code.
                    db = this.InstanceSettings.DBSettings.GetDB(db.ID);
                    if (db == null)
                    {
                        err.Error = TzCommandError.DBNotFound;
                        return err;
                    }
                    if (db.IsInactive)
                    {
                        err.Error = TzCommandError.DBIsInactive;
                        return err;
                    }
                    // Marks the database as busy; the finally block clears isDBLocked whatever the
                    // result.
                    db.isDBLocked = true;
                    db.Message = "Database processing...";
                }
                else db.IsInactive = false;

                DataTable dt_SQLVersion;
                DataTable dt_Clients = null;
                DataTable dt_RepLanguage = null;

                Version sqlVersion;

                // The first connection is made only for MS SQL servers, under the program name
                // "OBBENIX Server Master". That name keeps this session out of the lock query
                // below.
                if (sqlServer.IsMsSQL)
                {
                    err.Error = this.sqlHelper.InitSQL(db, null, true, false, false, false, false, null, false, true, "OBBENIX Server Master", false, null);
                    if (err.Error != TzCommandError.SUCCESS && err.Error == TzCommandError.SQLCannotConnect)
                    {
                        // A connection failure is treated as a missing database only when
                        // AutoCreateDB is set; any other InitSQL error falls through to the lock
                        // check.
                        if (InstanceSettings.AutoCreateDB)
                        {
                            if (this.sqlHelper.ObbenixSqlConnection != null)
                            {
                                // Clears the pool for the failed connection so that later
                                // connections to the new database start fresh.
                                SqlConnection.ClearPool(this.sqlHelper.ObbenixSqlConnection.SqlConnection);
                            }
                            this.sqlHelper.DoneSQL(err.Error);
                            TzServer.LogMessage(null, "AutoCreate DB " + db.ID + " ...");
                            db.WithData = true;
                            // Template clients are left out during creation and added after the
                            // update step further down, through the dbAutoCreated flag.
                            db.IncludeTemplateClients = false;
                            err = await DBCreateAsync(db);
                            string message = string.Format("AutoCreate DB {0} ...{1}", db.ID, err);

                            Server.SendToSysClients(message, TzCommandError.AnswerConnectionInfo);
                            TzServer.LogMessage(null, message);

                            if (err.Error == TzCommandError.SUCCESS)
                            {
                                // A freshly created database is assumed to have no other server
                                // attached, so the lock query is skipped.
                                checkConnections = false;
                                dbAutoCreated = true;
                            }
                        }
                        // Reached when auto-create is off or failed; the SQL helper's last message
                        // is added to the localized text.
                        if (err.Error != TzCommandError.SUCCESS)
                        {
                            err.Message = TzLocalization.CreateText(260028, "Cannot create connection to SQL Server. {x}{0}", sqlHelper.SqlMessage);
                            return err;
                        }
                    }

                    if (checkConnections)
                    {
                        // Finds sessions from other servers on this same database. The match is
                        // made on the program name, and this check runs under the name "OBBENIX
                        // Server Master", so its own session is not counted.
                        commandString =
                        "SELECT DISTINCT [sysprocesses].[hostname] AS hostName, [sysdatabases].[name], [sysdatabases].[name] AS dbName " +
                        "FROM [sysprocesses] " +
                        "LEFT JOIN [sysdatabases] on [sysprocesses].[dbid] = [sysdatabases].[dbid] " +
                        "WHERE [sysprocesses].[program_name] = 'OBBENIX Server' AND [sysdatabases].[dbid] = DB_ID()";
                        err.Error = this.sqlHelper.DBM.dbExecToDataTable(commandString, out dt_SQLVersion);
                        if (err.Error != TzCommandError.SUCCESS) return err;

                        int rowCount = dt_SQLVersion.Rows.Count;
                        // Any matching session means another Obbenix Server uses this database, so
                        // the check stops with DBAccessError. For example, two rows from hosts A
                        // and B give two messages separated by a line break.
                        if (rowCount > 0)
                        {
                            StringBuilder strBuild = new StringBuilder();
                            bool asked = true;
                            List<ObbenixDB> dbList = new List<ObbenixDB>(rowCount);
                            for (int index = 0; index < rowCount; index++)
                            {
                                DataRow row = dt_SQLVersion.Rows[index];
                                // The flag puts a line break before every message except the
                                // first.
                                if (asked) asked = false;
                                else strBuild.AppendLine();
                                err.Message = TzLocalization.CreateText(260093, "Database '{0}' is currently locked. Another Obbenix Server connected from '{1}'",
                                    db.Database, row["hostName"].ToString().Trim());
                                // The same db object is added once per found session, so ds_out
                                // gets one row per host. Each row carries db.ID and the message
                                // left on db by the last loop pass.
                                dbList.Add(db);
                                strBuild.Append(err.Message);
                                db.Error = TzCommandError.DBAccessError;
                                db.Message = err.Message;
                            }
                            err.Message = strBuild.ToString();
                            if (ds_out != null)
                            {
                                DataTable dt = ds_out.Tables.Add("DB");
                                dt.Columns.Add("dbID", typeof(string));
                                dt.Columns.Add("msg", typeof(string));
                                dbList.ForEach(x => { dt.Rows.Add(x.ID, x.Message); });
                            }
                            TzServer.LogMessage(nameof(TzNetClient) + ".CheckSqlInstance", err.Message);
                            err.Error = TzCommandError.DBAccessError;
                            return err;
                        }
                    }
                }

                // Closes the master-named connection before reconnecting with the normal settings
                // for the real work.
                this.sqlHelper.DoneSQL(err.Error);
                err.Error = this.sqlHelper.InitSQL(db, null, true, true, false, false, true, null, false, false, null, false, null);
                if (err.Error != TzCommandError.SUCCESS)
                {
                    err.Message = TzLocalization.CreateText(260028, "Cannot create connection to SQL Server. {x}{0}", sqlHelper.SqlMessage);
                    return err;
                }

                // Clears version, size and count fields so that stale values from an earlier check
                // cannot leak into the report if a later step fails.
                db.dbVersion = new TzVersion();
                db.reportVersion = new TzVersion();
                db.IsLocal = true;
                db.DatabaseSize = "";
                db.CountClients = 0;
                db.CountUsers = 0;
                db.isUpdateNeeded = null;

                if (err.Error != TzCommandError.SUCCESS)
                {
                    err.Message = TzLocalization.CreateText(260029, "Cannot create connection to DataBase '{0}'. {x}{1}", db.Database, sqlHelper.SqlMessage);
                    db.Error = err.Error;
                    db.Message = err.Message;
                    return err;
                }

                // Fills DatabaseSize and related fields; the size is then announced to system
                // clients and logged.
                GetDBInfo(ref db, false);
                string msg = "Database '" + db.ID + "' Size: " + db.DatabaseSize;
                Server.SendToSysClients(msg, TzCommandError.AnswerConnectionInfo);
                TzServer.LogMessage(null, msg);
                TzDBManager dbManager = this.sqlHelper.DBM;
                commandString =
                "SELECT SERVERPROPERTY ('productversion') as ProductVersion";
                // The manager is reset before each query so that the table, filters and criteria
                // of the previous call do not carry over.
                dbManager.Reset();
                err.Error = dbManager.dbExecToDataTable(commandString, out dt_SQLVersion);
                if (err.Error != TzCommandError.SUCCESS)
                {
                    err.Message = TzErrorProvider.ErrorMessage(err.Error);
                    return err;
                }

                db.IsLocal = sqlServer.IsLocal;
                // SERVERPROPERTY returns a dotted string such as "10.50.1600.1". Version parses
                // it, and Major 10 or higher selects batches of 100 rows for bulk inserts.
                sqlVersion = new Version(dt_SQLVersion.Rows[0]["ProductVersion"].ToString());
                this.BulkInsertLimit = sqlVersion.Major >= 10 ? 100 : 1; //2008 & after

                bool IsUpdateNeeded = false;

                bool IsDBUpdated = true;
                bool IsClientUpdated = true;
                TzClientFiles clientFiles = new TzClientFiles();

                // Reads both versions from the database straight into the db fields; the
                // comparison below uses dbVersion.
                err.Error = this.GetDBAndReportVersions(dbManager, out db.dbVersion, out db.reportVersion);
                if (err.Error != TzCommandError.SUCCESS) return err;
                TzServer.LogMessage(null, string.Format("{0} DB: {1} - dbVersion={2}, reportVersion={3}, Server dbVersion={4}", IDString, db.ToString(),
                    db.dbVersion.ToString(), db.reportVersion.ToString(), TzServer.DBVersion.ToString()));
                // A database newer than this server cannot be handled, so the check fails with
                // ClientDBServerOld rather than updating.
                if (db.dbVersion.CompareTo(TzServer.DBVersion) > 0)
                {
                    err.Error = TzCommandError.ClientDBServerOld;
                    return err;
                }
                // Only an older database takes the update path. hasUpdates makes the finally block
                // report the size and any failed stage.
                if (TzServer.DBVersion.CompareTo(db.dbVersion) > 0)
                {
                    IsUpdateNeeded = true;
                    IsDBUpdated = false;
                    db.Message = "Database updating...";
                    db.isUpdateNeeded = true;

                    hasUpdates = true;

                    if (sqlServer.IsMsSQL)
                    {
                        // Free space detection...
                        string msg2 = null;
                        try
                        {
                            // Database Size
                            commandString =
                            "SELECT dbSize = CAST(SUM(size) * 8. / 1024 AS INT) FROM sys.master_files WITH(NOWAIT) WHERE database_id = DB_ID()";
                            dbManager.Reset();
                            err.Error = dbManager.dbExecToDataTable(commandString, out DataTable dt_Size);
                            if (err.Error != TzCommandError.SUCCESS) throw new Exception(TzErrorProvider.ErrorMessage(err.Error));
                            if (dt_Size == null) throw new Exception($"{IDString} DB: {db.ToString()} dbSize sql script: dt_Size is null");
                            if (dt_Size.Rows.Count == 0) throw new Exception($"{IDString} DB: {db.ToString()} dbSize sql script: database not found");
                            if (dt_Size.Columns.Count == 0) throw new Exception($"{IDString} DB: {db.ToString()} dt_Size: no columns");

                            object objSize = dt_Size.Rows[0][0];
                            if (objSize == null || objSize == DBNull.Value) throw new Exception($"{IDString} DB: {db.ToString()} Size: empty value");
                            // msg2 holds the raw value while the int cast runs, so a failed cast
                            // is logged with that value; it is cleared once the cast succeeds.
                            msg2 = objSize.ToString();
                            int dbSize = (int)objSize;
                            msg2 = null;

                            // The free-space test is skipped when the size is zero.
                            if (dbSize > 0)
                            {
                                // Data Drive Free Space
                                commandString = @"SELECT DISTINCT dovs.volume_mount_point AS Drive, CONVERT(INT,dovs.available_bytes/1048576.0) AS FreeMB
FROM sys.master_files mf CROSS APPLY sys.dm_os_volume_stats(mf.database_id, mf.FILE_ID) dovs
WHERE mf.database_id = DB_ID()";
                                dbManager.Reset();
                                err.Error = dbManager.dbExecToDataTable(commandString, out DataTable dt_FreeSpace);
                                if (err.Error != TzCommandError.SUCCESS) throw new Exception(TzErrorProvider.ErrorMessage(err.Error));
                                if (dt_FreeSpace == null) throw new Exception($"{IDString} DB: {db.ToString()} dbFreeSpace sql script: dt_FreeSpace is null");
                                if (dt_FreeSpace.Rows.Count == 0) throw new Exception($"{IDString} DB: {db.ToString()} dbFreeSpace sql script: database not found");
                                if (dt_FreeSpace.Columns.Count == 0) throw new Exception($"{IDString} DB: {db.ToString()} dt_FreeSpace: no columns");
                                if (!dt_FreeSpace.Columns.Contains("FreeMB")) throw new Exception($"{IDString} DB: {db.ToString()} dt_FreeSpace: FreeMB column not found");
                                if (!dt_FreeSpace.Columns.Contains("Drive")) throw new Exception($"{IDString} DB: {db.ToString()} dt_FreeSpace: Drive column not found");

                                // Only the first returned row is used, so when the files sit on
                                // several volumes just one volume's free space is checked.
                                object objFreespace = dt_FreeSpace.Rows[0]["FreeMB"];
                                if (objFreespace == null || objFreespace == DBNull.Value) throw new Exception($"{IDString} DB: {db.ToString()} FreeMB: empty value");
                                msg2 = objFreespace.ToString();
                                int freeSpace = (int)objFreespace;
                                msg2 = null;
                                objFreespace = dt_FreeSpace.Rows[0]["Drive"];
                                if (objFreespace == null || objFreespace == DBNull.Value) throw new Exception($"{IDString} DB: {db.ToString()} Drive: empty value");
                                string sDrive = objFreespace.ToString();

                                // For update we need additional DB + Client free space
                                // For initial upgrade we need DB size*2
                                int minFreeSpace = dbSize;
                                // In this branch IsDBUpdated is false and IsClientUpdated is still
                                // true. The minimum is therefore twice the database size: a 1000
                                // MB database needs 2000 MB free.
                                if (!IsDBUpdated) minFreeSpace += dbSize;
                                if (!IsClientUpdated) minFreeSpace += 10;

                                // Below the minimum the update is refused with SQLDBOutdated, and
                                // system clients get a low-space notice.
                                if (freeSpace < minFreeSpace)
                                {
                                    err.Error = TzCommandError.SQLDBOutdated;
                                    string sMsg = TzLocalization.CreateText(510191, "[{0}] Database: {1} Free space: {2} MB on Drive ( {3} )",
                                        TzLocalization.GetEnumText(TzCommandError.SQLDBSpaceLow), db, freeSpace, sDrive);
                                    TzServer.LogMessage(null, $"{IDString} DB: {db.ToString()}  {sMsg}");
                                    Server.SendToSysClients(sMsg, TzCommandError.SQLDBSpaceLow);
                                    return err;
                                }

                                // Between the minimum and SqlFreeSpaceFactor times the minimum,
                                // only a warning is sent and the update goes ahead. With a factor
                                // of 2 and a minimum of 2000, 3000 MB free warns but continues.
                                if (freeSpace < Server.Settings.SqlFreeSpaceFactor * minFreeSpace)
                                {
                                    string sMsg = TzLocalization.CreateText(510191, "[{0}] Database: {1} Free space: {2} MB on Drive ( {3} )",
                                        TzLocalization.GetEnumText(TzCommandError.SQLDBSpaceLow), db, freeSpace, sDrive);
                                    TzServer.LogMessage(null, $"{IDString} DB: {db.ToString()}  {sMsg}");
                                    Server.SendToSysClients(sMsg, TzCommandError.SQLDBSpaceLow);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            string sExMsg = $"{IDString} DB: {db.ToString()}" + ex.Message + (msg2 != null ? " Info: " + msg2 : "");
                            TzServer.LogMessage(null, "Free space detection exception: " + sExMsg);
                            TzServer.LogException(null, ex);
                        }
                    }

                    // Shrinking happens before the backup, and only when the AutoShrinkDB setting
                    // is true.
                    if (InstanceSettings.AutoShrinkDB.HasTrue()) AutoShrinkDB(db);

                    if (InstanceSettings.AutoBackupDB)
                    {
                        Server.SendToSysClients(string.Format(TzLocalization.Localize("ID_AUTOBACKUP_DB_STARTED"), db.ID), TzCommandError.AnswerConnectionInfo);
                        string backupPath = string.Empty;
                        string message = string.Empty;
                        try
                        {
                            TzServer.LogMessage(null, "AutoBackup DB " + db.ID + " ...");
                            backupPath = db.Server.GetAutoBackupPath(db);
                            // A failed backup returns before the database is changed; the finally
                            // block still logs the result and the backup path.
                            err = await DBBackupAsync(db, backupPath, true, null, true, false, false);
                            if (err.Error != TzCommandError.SUCCESS)
                            {
                                return err;
                            }
                        }
                        finally
                        {
                            // Runs even when the backup call throws, so every backup attempt
                            // leaves a log line.
                            TzServer.LogMessage(null, $"AutoBackup DB {db.ID} Result: {(err.Error == TzCommandError.SUCCESS ? "OK" : message)} Backup: {backupPath}");
                        }
                        Server.SendToSysClients(string.Format(TzLocalization.Localize("ID_AUTOBACKUP_DB_COMPLETED"), db.ID), TzCommandError.AnswerConnectionInfo);
                    }
                    Server.SendToSysClients(TzLocalization.CreateText(260094, "Update database '{0}' ...", db.ID), TzCommandError.AnswerConnectionInfo);
                    TzServer.LogMessage(null, $"{IDString} DB: {db.ToString()} - Update DB");
                    // Any update error is reported as SQLDBOutdated. Because IsDBUpdated stays
                    // false, the outer finally announces that the database update failed.
                    err.Error = UpdateDatabase(db);
                    TzServer.LogMessage(null, $"{IDString} DB: {db.ToString()} - Update DB Result: {err}");
                    if (err.Error != TzCommandError.SUCCESS)
                    {
                        err.Error = TzCommandError.SQLDBOutdated;
                        return err;
                    }
                    // The local reference is read again from sqlHelper.DBM so that the steps after
                    // the update use whatever manager the helper now holds.
                    dbManager = this.sqlHelper.DBM;
                    IsDBUpdated = true;
                    TzServer.LogMessage(null, $"{IDString} DB: {db.ToString()} - Update database completed");
                    Server.SendToSysClients(TzLocalization.CreateText(260096, "Update database '{0}' completed", db.ID), TzCommandError.AnswerConnectionInfo);
                }

                // Template clients are added only for a database created in this call, after it
                // has reached the current schema.
                if (dbAutoCreated)
                {
                    err = await DBIncludeTemplateClientsAsync(db);
                    if (err.Error != TzCommandError.SUCCESS) return err;
                }

                if (initCache)
                {
                    // The batch walks INFORMATION_SCHEMA.TABLES with a cursor and drops each table
                    // matched by LIKE 'DV_%'. In LIKE the underscore matches any single character.
                    dbManager.CommandText = "declare @cmd varchar(4000)\n" +
                    "declare cmds cursor for \n" +
                    "select 'drop table [' + Table_Name + ']' from INFORMATION_SCHEMA.TABLES where Table_Name like 'DV_%'\n" +
                    "open cmds\n" +
                    "while 1=1\n" +
                    "begin\n" +
                    "    fetch cmds into @cmd\n" +
                    "    if @@fetch_status != 0 break\n" +
                    "    exec(@cmd)\n" +
                    "end\n" +
                    "close cmds;\n" +
                    "deallocate cmds";
                    err.Error = dbManager.dbExec();
                    if (err.Error != TzCommandError.SUCCESS) return err;
                }

                dt_Clients = null;
                commandString = "SELECT * FROM Client";
                dbManager.Reset();
                err.Error = dbManager.dbExecToDataTable(commandString, out dt_Clients, "Client");
                if (err.Error != TzCommandError.SUCCESS) return err;
                // Synchronize compares the Client rows with the client files. NeedUpdate both adds
                // to IsUpdateNeeded and marks the clients as not yet updated.
                clientFiles.Synchronize(dt_Clients);
                IsUpdateNeeded |= clientFiles.NeedUpdate;
                IsClientUpdated = !clientFiles.NeedUpdate;

                dbManager.Table = TzTable.Report;
                dbManager.Reset();
                err.Error = dbManager.dbCount(out int repCount);
                if (err.Error != TzCommandError.SUCCESS) return err;

                DataTable dt_RepLanguageMigr = ds_in == null ? null : ds_in.Tables["MigrationRepLanguage"];
                // Migration report rows are imported only into an empty Report table, and only
                // when the caller supplied a MigrationRepLanguage table.
                if (repCount == 0 && dt_RepLanguageMigr != null)
                {
                    // Save Migration Report
                    TzDataTable dataTable = new TzDataTable(TzTable.Report, dt_RepLanguageMigr);
                    foreach (TzDataRow row in dataTable.Rows)
                    {
                        // The row with ID -1 is not a report. Its version and language resource
                        // are written into DBInfo, and the version also becomes db.reportVersion.
                        if (row.ID == -1)
                        {
                            db.reportVersion.Value = new Version(row[TzRepLanguageFilter.version].StringTrimValue);
                            dbManager.Table = TzTable.DBInfo;
                            dbManager.DataRow[TzDBInfoFilter.minVersion].Value = row[TzRepLanguageFilter.version].Value;
                            dbManager.DataRow[TzDBInfoFilter.LangRes].Value = row[TzRepLanguageFilter.Value].Value;
                            // Limits the update to the two DBInfo columns that were just set.
                            dbManager.UpdFlt = dbManager.UpdFlt.Empty
                                | TzDBInfoFilter.minVersion
                                | TzDBInfoFilter.LangRes;
                            err.Error = dbManager.dbUpdate();
                            if (err.Error != TzCommandError.SUCCESS) return err;
                            continue;
                        }
                        // Every other migration row is inserted with its own ID kept.
                        dbManager.DataRow = row;
                        err.Error = dbManager.dbInsertWithID();
                        if (err.Error != TzCommandError.SUCCESS) return err;
                    }
                }
                dbManager.Reset();
                commandString = "SELECT repLanguageID, name, version, isSystem FROM RepLanguage";
                err.Error = dbManager.dbExecToDataTable(commandString, out dt_RepLanguage, "RepLanguage");
                if (err.Error != TzCommandError.SUCCESS) return err;
                // Names are compared case-insensitively and the first occurrence keeps its name. A
                // later "Main" with ID 7 is renamed "Main#7" both in the database and in the
                // loaded row.
                HashSet<string> names = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                foreach (DataRow row in dt_RepLanguage.Rows)
                {
                    TzDataRow tzRow = new TzDataRow(row);
                    string name = tzRow[TzRepLanguageFilter.name].StringTrimValue;
                    if (names.Contains(name))
                    {
                        dbManager.Table = TzTable.Report;
                        dbManager.UpdFlt = dbManager.UpdFlt.Empty | TzRepLanguageFilter.name;
                        dbManager.DataRow[TzRepLanguageFilter.name].Value = row["name"] = name = name + "#" + tzRow.ID.ToString();
                        dbManager.Criteria.Add(TzRepLanguageFilter.id, TzSQLOperator.Equal, tzRow.ID);
                        err.Error = dbManager.dbUpdate();
                        if (err.Error != TzCommandError.SUCCESS) return err;
                        // The renamed row is tagged with the minimum version so the pass below
                        // drops it from the table.
                        tzRow[TzRepLanguageFilter.version].Value = TzVersion.MinVersion.ToString();
                    }
                    else names.Add(name);
                }

                // Appends a system row carrying the database's report version to the in-memory
                // table.
                TzDataRow defRow = new TzDataRow(dt_RepLanguage.NewRow());
                defRow[TzRepLanguageFilter.version].Value = db.reportVersion.ToString();
                defRow[TzRepLanguageFilter.isSystem].Value = true;
                defRow.ExportToDataRow(dt_RepLanguage);
                for (int index = 0; index < dt_RepLanguage.Rows.Count; index++)
                {
                    TzDataRow tzRow = new TzDataRow(dt_RepLanguage.Rows[index]);
                    if (new TzVersion(tzRow[TzRepLanguageFilter.version].StringTrimValue) == TzVersion.MinVersion)
                    {
                        // Decrementing the index after RemoveAt keeps the next row from being
                        // skipped, because every later row shifts down by one.
                        dt_RepLanguage.Rows.RemoveAt(index--);
                    }
                }

                try
                {
                    // Clients are recreated only when an update is pending and the client files
                    // reported NeedUpdate.
                    bool needCreateAllClients = IsUpdateNeeded && !IsClientUpdated;
                    // A plain check that had to recreate clients cleans the cache in the final
                    // block. A cache initialisation does not clean on success.
                    cleanCache = !initCache && needCreateAllClients;

                    if (initCache || needCreateAllClients)
                    {
                        TzCommandError cmdErr = ClientHelper.SelectClientsForCache(this, db, out IReadOnlyList<TzDataRow> tableClient);
                        if (cmdErr != TzCommandError.SUCCESS)
                        {
                            err = new CommandErrorMessage() { Error = cmdErr };
                            return err;
                        }
                        List<Guid> newLoadedClients = new List<Guid>();
                        //createAllClients
                        foreach (TzDataRow sqlClient in tableClient)
                        {
                            TzFilter changedFilter = TzFilter.EmptyFilter;
                            string clName = sqlClient[TzClientFilter.name].StringTrimValue;
                            Guid clientGuid = sqlClient[TzClientFilter.clientGUID].GuidValue;
                            // The shared lock keeps other threads from seeing or changing the
                            // client cache while a client's GUID and name are checked and it is
                            // added.
                            lock (TzSQLHelper.syncListClients)
                            {
                                // An empty GUID, or one already present in the cache, gets a fresh
                                // GUID, and clientGUID is marked as changed.
                                if (clientGuid == Guid.Empty || this.sqlHelper.ClientCache[clientGuid] != null) // id is bad or duplicated id
                                {
                                    changedFilter |= TzClientFilter.clientGUID;
                                    sqlClient[TzClientFilter.clientGUID].Value = clientGuid = Guid.NewGuid();
                                    TzServer.LogMessage(null, IDString + " " + string.Format("Change client '{0}' GUID", sqlClient[TzClientFilter.name].StringTrimValue));
                                }
                                // CheckName returns a name that does not clash with cached
                                // clients. If it differs, ignoring case, the client is renamed and
                                // system clients are told.
                                string newClName = this.sqlHelper.ClientCache.CheckName(clName, true);
                                if (!clName.EqualNoCase(newClName))
                                {
                                    changedFilter |= TzClientFilter.name;
                                    sqlClient[TzClientFilter.name].Value = newClName;
                                    TzServer.LogMessage(null, IDString + " " + string.Format("Rename client name '{0}' to '{1}'", clName, newClName));
                                    Server.SendToSysClients(TzLocalization.CreateText(260097, "Client with same name allready exists. Client name '{0}' renamed to '{1}'",
                                        clName, newClName), TzCommandError.AnswerConnectionInfo);
                                }
                                // Only the changed columns of this client row are written back to
                                // the database.
                                if (changedFilter.Count > 0)
                                {
                                    dbManager.DataRow = sqlClient;
                                    dbManager.UpdFlt = changedFilter;
                                    dbManager.Criteria.Add(TzClientFilter.id, TzSQLOperator.Equal, sqlClient.ID);
                                    err.Error = dbManager.dbUpdate();
                                    if (err.Error != TzCommandError.SUCCESS) return err;
                                }
                                // A client counts as newly loaded only when Add reports it was
                                // accepted into the cache.
                                if (this.sqlHelper.ClientCache.Add(sqlClient)) newLoadedClients.Add(clientGuid);
                            }
                        }

                        dbManager.Table = TzTable.FiscalYear;
                        dbManager.SelFlt = dbManager.SelFlt.All;
                        // Fiscal years are selected ordered by year and then month, with the
                        // client foreign key, and are stored in the cache under db.ID.
                        dbManager.FrnFlt = dbManager.FrnFlt.Empty | TzFiscalYearFrnFilter.clientID;
                        dbManager.Order.Add(TzFiscalYearFilter.year);
                        dbManager.Order.Add(TzFiscalYearFilter.monthInt);
                        err.Error = dbManager.dbSelect(out TzDataTable tableFiscalYear);
                        if (err.Error != TzCommandError.SUCCESS) return err;
                        this.sqlHelper.ClientCache.AddFiscalYears(db.ID, tableFiscalYear);

                        dbManager.Table = TzTable.Vat;
                        dbManager.SelFlt = dbManager.SelFlt.All;
                        dbManager.FrnFlt = dbManager.FrnFlt.All;
                        dbManager.Order.Add(TzVATPeriodFilter.asYear);
                        dbManager.Order.Add(TzVATPeriodFilter.asPeriod);
                        err.Error = dbManager.dbSelect(out TzDataTable tableVATPeriod);
                        if (err.Error != TzCommandError.SUCCESS) return err;
                        this.sqlHelper.ClientCache.AddVATPeriods(db.ID, tableVATPeriod);

                        dbManager.Table = TzTable.User;
                        dbManager.AutoSetDBID = true;
                        dbManager.SelFlt = dbManager.SelFlt.All;
                        dbManager.FrnFlt = dbManager.FrnFlt.All;
                        err.Error = dbManager.dbSelect(out TzDataTable tableAccount);
                        if (err.Error != TzCommandError.SUCCESS) return err;

                        List<TzDataRow> tableUser = new List<TzDataRow>();
                        foreach (TzDataRow row in tableAccount.Rows)
                        {
                            tableUser.Add(row);
                        }

                        // All user rows are passed on to refresh the user groups before links and
                        // accounts are processed.
                        err.Error = this.sqlHelper.RefreshUserGroups(tableUser);
                        if (err.Error != TzCommandError.SUCCESS) return err;

                        dbManager.Table = TzTable.UserClient;
                        dbManager.AutoSetDBID = true;
                        dbManager.SelFlt = dbManager.SelFlt.All;
                        dbManager.FrnFlt = dbManager.FrnFlt.All;
                        err.Error = dbManager.dbSelect(out TzDataTable tableUserClient);
                        if (err.Error != TzCommandError.SUCCESS) return err;

                        List<TzDataRow> tableUC = new List<TzDataRow>();
                        foreach (TzDataRow row in tableUserClient.Rows)
                        {
                            Guid clientGuid = row[TzUserClientFrnFilter.clientGuid].GuidValue;
                            // Links to clients that are missing from the cache are deleted from
                            // UserClient and kept out of tableUC.
                            if (this.sqlHelper.ClientCache[clientGuid] == null)
                            {
                                dbManager.Table = TzTable.UserClient;
                                dbManager.Criteria.Add(TzUserClientFilter.id, TzSQLOperator.Equal, row.ID);
                                err.Error = dbManager.dbDelete();
                                if (err.Error != TzCommandError.SUCCESS) return err;
                                continue;
                            }
                            tableUC.Add(row);
                        }
                        this.sqlHelper.UserClientCache.Refresh(tableUserClient, false);

                        dbManager.Table = TzTable.UserAccount;
                        dbManager.AutoSetDBID = true;
                        dbManager.SelFlt = dbManager.SelFlt.All;
                        dbManager.FrnFlt = dbManager.FrnFlt.All;
                        err.Error = dbManager.dbSelect(out TzDataTable tableAccountClient);
                        if (err.Error != TzCommandError.SUCCESS) return err;
                        List<TzDataRow> tableUCA = new List<TzDataRow>();
                        foreach (TzDataRow row in tableAccountClient.Rows)
                        {
                            // Links are matched to the account by name, ignoring case, and the
                            // most recently changed one becomes the account's current client GUID
                            // and change time.
                            List<TzDataRow> currRows = tableUC.Where(x => x[TzUserClientFrnFilter.name].StringTrimValue.EqualNoCase(row[TzUserAccountFilter.name].StringTrimValue))
                                                              .OrderByDescending(x => x[TzUserClientFilter.changed].DateTimeValue)
                                                              .ToList();
                            if (currRows.Count > 0)
                            {
                                row[TzUserAccountFrnFilter.currUserClientGUID].Value = currRows[0][TzUserClientFrnFilter.clientGuid].GuidValue;
                                row[TzUserAccountFrnFilter.currUserClientChanged].Value = currRows[0][TzUserClientFilter.changed].DateTimeValue;
                            }
                            else
                            {
                                // An account with no remaining link is deleted and not passed to
                                // RefreshUsers.
                                dbManager.Table = TzTable.UserAccount;
                                dbManager.Criteria.Add(TzUserAccountFilter.id, TzSQLOperator.Equal, row.ID);
                                err.Error = dbManager.dbDelete();
                                if (err.Error != TzCommandError.SUCCESS) return err;
                                continue;
                            }
                            tableUCA.Add(row);
                        }
                        err.Error = this.sqlHelper.RefreshUsers(tableUCA, isSetInactiveUsers);
                        if (err.Error != TzCommandError.SUCCESS) return err;
                        // When clients were newly loaded but no user-client link survived,
                        // assignment is forced even if the caller did not request it.
                        if (newLoadedClients.Count > 0 && tableUC.Count == 0)
                        {
                            assignUsers = true;
                        }
                        if (assignUsers)
                        {
                            // Only the clients added to the cache in this call are assigned.
                            err.Error = this.sqlHelper.AssignClients(db.ID, newLoadedClients);
                            if (err.Error != TzCommandError.SUCCESS) return err;
                        }
                        err.Error = this.sqlHelper.MasterSync();
                        if (err.Error != TzCommandError.SUCCESS) return err;
                    }

                    if (needCreateAllClients)
                    {
                        hasUpdates = true;
                        Server.SendToSysClients(TzLocalization.CreateText(260106, "Update clients '{0}' ...", db.ID), TzCommandError.AnswerConnectionInfo);
                        TzServer.LogMessage(null, $"{IDString} DB: {db.ToString()} - Update Clients");
                        // Any failure here is reported as SQLDBOutdated. IsClientUpdated stays
                        // false, so the outer finally announces that the client update failed.
                        err.Error = await UpdateClients(db, clientFiles);
                        TzServer.LogMessage(null, $"{IDString} DB: {db.ToString()} - Update Clients Result: {err}");
                        if (err.Error != TzCommandError.SUCCESS)
                        {
                            err.Error = TzCommandError.SQLDBOutdated;
                            return err;
                        }
                        IsClientUpdated = true;
                        TzServer.LogMessage(null, $"{IDString} DB: {db.ToString()} - Update clients completed");
                        Server.SendToSysClients(TzLocalization.CreateText(260107, "Update clients '{0}' completed", db.ID), TzCommandError.AnswerConnectionInfo);
                    }
                    if (IsUpdateNeeded)
                    {
                        // Cleared once both stages have finished, so the finally block below does
                        // not report a failure.
                        IsUpdateNeeded = false;
                        if (InstanceSettings.AutoShrinkDB.HasTrue())
                        {
                            TzServer.LogMessage(null, "AutoShrink DB " + db.ID + " ...");
                            err.Error = SQLServerQueries.ReindexShrinkDB(this, db, true, true, false);
                            // Errors from reindexing and shrinking are logged and then ignored,
                            // leaving the result at SUCCESS.
                            if (err.Error != TzCommandError.SUCCESS)
                            {
                                TzServer.LogMessage(null, $"AutoShrink DB {db.ID} Error: {err}");
                                err.Error = TzCommandError.SUCCESS;
                            }
                        }
                    }

                    GetDBInfo(ref db, true, false, false);
                }
                catch
                {
                    // An exception that arrives while the result still reads SUCCESS is turned
                    // into Internal and then rethrown to the outer handler.
                    if (err.Error == TzCommandError.SUCCESS) err.Error = TzCommandError.Internal;
                    throw;
                }
                finally
                {
                    // After any update work, the database size is reported again. If
                    // IsUpdateNeeded is still true, the method left before finishing, and the
                    // stage still marked not done is named as the failure.
                    if (hasUpdates)
                    {
                        GetDBInfo(ref db, false, false, false);
                        string message = "Database '" + db.ID + "' Size: " + db.DatabaseSize;
                        Server.SendToSysClients(message, TzCommandError.AnswerConnectionInfo);
                        TzServer.LogMessage(null, message);
                        if (IsUpdateNeeded)
                        {
                            if (!IsDBUpdated)
                            {
                                // Database Update did not yet complete
                                TzServer.LogMessage(null, $"{IDString} DB: {db.ToString()} - Update database failed. Result:{err}");
                                Server.SendToSysClients(TzLocalization.CreateText(260095, "Update database '{0}' failed. Result: {1}", db.ID, err),
                                    TzCommandError.AnswerConnectionInfo);
                            }
                            else if (!IsClientUpdated)
                            {
                                TzServer.LogMessage(null, $"{IDString} DB: {db.ToString()} - Update clients failed. Result:{err}");
                                Server.SendToSysClients(TzLocalization.CreateText(260108, "Update clients '{0}' failed. Result: {1}", db.ID, err),
                                    TzCommandError.AnswerConnectionInfo);
                            }
                        }
                    }
                }
            }
            catch (System.Threading.ThreadAbortException)
            {
                err.Error = TzCommandError.Aborted;
                throw;
            }
            catch (Exception ex)
            {
                TzServer.LogException(null, ex);
                if (err.Error == TzCommandError.SUCCESS) err.Error = TzCommandError.Internal;
                err.Message = TzLocalization.CreateText(260025, "Internal Exception: {x}{0}", ex.Message);
            }
            finally
            {
                // The default message is filled in only when no step set one.
                if (String.IsNullOrEmpty(err.Message))
                {
                    if (err.Error == TzCommandError.SUCCESS)
                    {
                        err.Message = TzLocalization.CreateText(260026, "Database '{0}' is correct. Version '{1}'.", db.ToString(), db.dbVersion);
                    }
                    else
                    {
                        err.Message = TzErrorProvider.ErrorMessage(err.Error);
                    }
                }
                TzServer.LogMessage(null, $"{IDString} DB: {db} - {err.Message}");

                // The second argument is false only after a successful cache initialisation, and
                // true in every other case.
                this.sqlHelper.DoneSQL(err.Error, (err.Error != TzCommandError.SUCCESS || !initCache));
                // db is null when the settings lookup found no database, so the status fields are
                // left alone.
                if (db != null)
                {
                    db.Error = err.Error;
                    if (err.Error == TzCommandError.SUCCESS)
                    {
                        db.IsCheckNeeded = false;
                        db.isUpdateNeeded = false;
                        db.Message = String.Empty;
                    }
                    else db.Message = err.Message;
                    db.isDBLocked = false;
                }

                // Success triggers another shrink when AutoShrinkDB is set. It also cleans the
                // cache after recreating clients, and with inform each logged-in client sends its
                // global clients.
                if (err.Error == TzCommandError.SUCCESS)
                {
                    if (InstanceSettings.AutoShrinkDB.HasTrue()) AutoShrinkDB(db);

                    if (cleanCache)
                    {
                        this.sqlHelper.CleanCache(db.ID, out List<string> cacheTables);
                    }
                    if (inform)
                    {
                        List<INetClient> loginClients = Server.GetLoginedClients();
                        if (loginClients.Count > 0)
                        {
                            foreach (INetClient netClient in loginClients)
                            {
                                netClient.SendGlobalClients(this);
                            }
                        }
                    }
                }
                else
                {
                    // A failed cache initialisation cleans the cache for this database, so partly
                    // loaded data is not left behind.
                    if (initCache && db != null) this.sqlHelper.CleanCache(db.ID, out List<string> cacheTables);
                }

                if (inform && db != null)
                {
                    // The packet carries the status that the finally block just wrote onto db, and
                    // the query is disposed after it is sent to system clients.
                    SystemDBInfoQueryData packet = new SystemDBInfoQueryData();
                    using (TzQuery query = packet.CreateQuery())
                    {
                        packet.dbID = db.ID;
                        packet.err = db.Error;
                        packet.dbSize = db.DatabaseSize;
                        packet.errMessage = db.Message;
                        packet.countClients = db.CountClients;
                        packet.countUsers = db.CountUsers;
                        packet.isInactive = db.IsInactive;

                        packet.ServerSend(query);
                        Server.SendToSysClients(query);
                    }
                }
            }
            return err;
        }
        #endregion
    }
}
