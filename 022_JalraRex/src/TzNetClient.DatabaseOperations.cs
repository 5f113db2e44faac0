/*
 * Runs database administration commands for a server instance: creating, backing up, restoring,
 * activating, deactivating and deleting SQL databases, reading their version and size figures,
 * serving and clearing log files, and exporting user, group, language and client lists. The async
 * SQL operations each take a fresh manager from ServerServiceLocator, connect with the database's
 * own credentials and treat any non-null returned message as failure, mapped to _SqlExecutionErr.
 * Other methods work through the shared sqlHelper caches and the registered databases in
 * InstanceSettings.DBSettings. Command methods read their parameters from ds_in and publish
 * results with AddOutTable.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Security.Cryptography;
using IxtaVik;
using JalraRex.ExternalCloud;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using StiApi;
using DocuWare.Platform.ServerClient;
using System.Xml.Linq;
using System.Security;
using System.Net.Http;
using System.IdentityModel.Tokens.Jwt;
using System.Security.Claims;
using JalraRex.SqlQueries;
using System.Collections.Concurrent;
using System.Data.Common;
using JalraRex.Models;
using Microsoft.EntityFrameworkCore;
using Obbenix.Core.Common;
using Obbenix.Fa.Reporting.Contracts;
using Obbenix.Fa.Reporting.Migration;
using JalraRex.MasterDB;
using Obbenix.Core.Application;
using Obbenix.Core.Infrastructure;
using Obbenix.Fa.BuildingBlocks.Application;
using JalraRex.TlxOne.Events;
using MediatR.Contracts;
using Obbenix.Core.Messages;
using Obbenix.Fa.Vats.Migrations;
using Obbenix.Fa.LegacyServer.IntegrationEvents;
using Microsoft.Extensions.DependencyInjection;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace JalraRex
{
    public partial class TzNetClient : INetClient
    {
        #region db

        /// <summary>
        /// Connects with the database's credentials and creates either a full database (WithData,
        /// passing the script, path and template-client options) or an empty one. Every failure
        /// returns at once, skipping DisconnectAsync, though the using block still disposes the
        /// manager.
        /// </summary>
        internal async Task<CommandErrorMessage> DBCreateAsync(ObbenixDB db, bool checkDB = true)
        {
            CommandErrorMessage err = new();

            using (var dmo = ServerServiceLocator.CreateSqlManager())
            {
                err.Message = await dmo.ConnectAsync(
                    db.Instance, db.SSPI, db.Login, db.Password);

                if (err.Message != null)
                {
                    err.Error = TzCommandError._SqlExecutionErr;
                    return err;
                }

                if (db.WithData)
                {
                    err.Message = await dmo.CreateObbenixDBAsync(db.Database
                        , db.IsDefaultPath, db.UseScript, db.DataPath, db.LogPath, true, db.IncludeTemplateClients);
                    if (err.Message != null)
                    {
                        err.Error = TzCommandError._SqlExecutionErr;
                        return err;
                    }

                }
                else
                {
                    err.Message = await dmo.CreateDBAsync(db.Database
                        , db.IsDefaultPath, db.DataPath, db.LogPath);

                    if (err.Message != null)
                    {
                        err.Error = TzCommandError._SqlExecutionErr;
                        return err;
                    }

                }

                await dmo.DisconnectAsync();
            }

            // The consistency check runs only for databases created with data and only when a SQL
            // helper exists. Its result replaces err entirely, so the caller sees the check's
            // outcome instead of the creation result.
            if (checkDB && db.WithData && sqlHelper != null)
            {
                err = await CheckDatabaseAsync(db, null, false, false, false, false, null, true);

                return err;
            }

            return err;
        }

        /// <summary>
        /// Uses the same connect, call and disconnect pattern as DBCreateAsync. A non-null message
        /// from either the connect step or the template step ends the call with _SqlExecutionErr.
        /// </summary>
        internal async Task<CommandErrorMessage> DBIncludeTemplateClientsAsync(ObbenixDB db)
        {
            CommandErrorMessage err = new();

            using (var dmo = ServerServiceLocator.CreateSqlManager())
            {
                err.Message = await dmo.ConnectAsync(
                    db.Instance, db.SSPI, db.Login, db.Password);

                if (err.Message != null)
                {
                    err.Error = TzCommandError._SqlExecutionErr;
                    return err;
                }

                err.Message = await dmo.IncludeTemplateClientsAsync(db.Database);
                if (err.Message != null)
                {
                    err.Error = TzCommandError._SqlExecutionErr;
                    return err;
                }


                await dmo.DisconnectAsync();
            }

            return err;
        }

        /// <summary>
        /// Optionally reindexes and shrinks the database, then backs it up through the SQL manager
        /// and reports the size and final path that the manager produced. Remote servers are
        /// refused unless allowRemote is set. Exceptions are logged rather than rethrown, and every
        /// exit leaves a readable message on the result and in the client's error list.
        /// </summary>
        internal async Task<BackupMessage> DBBackupAsync(ObbenixDB db, string backupPath, bool allowRemote = false, string subDir = null, bool allowOverwrite = true, bool useZip = false,bool? reindex = true)
        {
            BackupMessage result = new();
            try
            {
                // ??= only fills a null argument from the instance setting, so an explicit false
                // skips reindexing even when AutoShrinkDB is on.
                reindex ??= InstanceSettings.AutoShrinkDB;

                if (reindex.HasTrue())
                {
                    // Reindexing runs through a separate helper before the backup connection is
                    // opened, and any error from it cancels the backup.
                    result.Error = SQLServerQueries.ReindexShrinkDB(this, db, true, true, true);
                    if (result.Error != TzCommandError._NoError)
                    {
                        return result;
                    }
                }

                using (var dmo = ServerServiceLocator.CreateSqlManager())
                {
                    result.Message = await dmo.ConnectAsync(db.Instance, db.SSPI, db.Login, db.Password);

                    if (result.Message != null)
                    {
                        result.Error = TzCommandError._SqlExecutionErr;
                        return result;
                    }

                    // The locality flag comes from the manager after connecting and is written
                    // back into db, so the caller can see whether the server was local.
                    db.IsLocal = dmo.isLocal;

                    if (!db.IsLocal && !allowRemote)
                    {
                        result.Error = TzCommandError._BackupFromRemoteServerFail;
                        return result;
                    }

                    result.Message = await dmo.BackupDBAsync(db.Database, backupPath
                        , subDir, allowOverwrite, useZip);
                    if (result.Message != null)
                    {
                        result.Error = TzCommandError._SqlExecutionErr;
                        return result;
                    }

                    result.BackupSize = dmo.backupSize;
                    result.BackupPath = dmo.backupPath;
                    await dmo.DisconnectAsync();
                }
            }
            catch (Exception e)
            {
                TzServer.LogException(null, e, false);
                // An error code set before the exception, such as a remote refusal, is kept. Only
                // a result still at _NoError becomes _InternalErr.
                result.Error = result.Error == TzCommandError._NoError ? TzCommandError._InternalErr : result.Error;
            }
            finally
            {
                // The finally block runs for the early returns as well. Any error code without
                // text gets its localized description, and any text at all is added to the
                // client's error messages.
                if (string.IsNullOrEmpty(result.Message) && result.Error != TzCommandError._NoError)
                {
                    result.Message = TzLocalization.GetEnumText(result.Error);
                }
                if (!string.IsNullOrEmpty(result.Message))
                {
                    AddErrorMessage(result.Message);
                }
            }

            return result;
        }

        /// <summary>
        /// Restores a database from backupPath on a connected server and refuses remote servers
        /// unless allowRemote is set. Exceptions are not caught here. The outer finally only
        /// supplies a localized message when an error code has no text.
        /// </summary>
        internal async Task<CommandErrorMessage> DBRestoreAsync(ObbenixDB db, string backupPath, bool a, bool allowRemote = false)
        {
            CommandErrorMessage err = new();

            try
            {
                using (var dmo = ServerServiceLocator.CreateSqlManager())
                {
                    err.Message = await dmo.ConnectAsync(
                        db.Instance, db.SSPI, db.Login, db.Password);

                    if (err.Message != null)
                    {
                        err.Error = TzCommandError._SqlExecutionErr;
                        return err;
                    }

                    db.IsLocal = dmo.isLocal;

                    if (!db.IsLocal && !allowRemote)
                    {
                        err.Error = TzCommandError._RestoreFromRemoteServerFail;
                        return err;
                    }

                    string tempBackupPath = null;
                    try
                    {
                        // For a local server whose configured BackupPath differs from its
                        // BackupDirectory, the backup is first copied to a temp file and restored
                        // from that copy. tempBackupPath keeps the original path and doubles as
                        // the marker that a copy exists.
                        if (db.IsLocal && db.Server != null && db.Server.BackupPath != db.Server.BackupDirectory)
                        {
                            //TZ-21282
                            tempBackupPath = backupPath;
                            backupPath = TzTypesSettings.GetTempFileName();
                            File.Copy(tempBackupPath, backupPath, true);
                        }

                        err.Message = await dmo.RestoreDBAsync(db.Database, backupPath);
                        if (err.Message != null)
                        {
                            err.Error = TzCommandError._SqlExecutionErr;
                            return err;
                        }
                    }
                    finally
                    {
                        // backupPath now names the temp copy, so only the copy is deleted and
                        // never the caller's file. A failed delete is logged and does not change
                        // the restore result.
                        if (!string.IsNullOrEmpty(tempBackupPath))
                        {
                            if (!TzUtils.DeleteFile(backupPath))
                                TzServer.LogMessage("", "Can't delete temp backup file " + backupPath);
                        }
                    }
                    await dmo.DisconnectAsync();
                }
            }
            finally
            {
                if (string.IsNullOrEmpty(err.Message) && err.Error != TzCommandError._NoError)
                {
                    err.Message = TzLocalization.GetEnumText(err.Error);
                }
            }

            return err;
        }

        /// <summary>
        /// Drops a database: a null db is a no-op returning no error, and a registered database
        /// replaces the passed object so its stored flags are used. An active database is
        /// deactivated first, and a deactivation error aborts before anything is dropped.
        /// </summary>
        internal async Task<CommandErrorMessage> DBDeleteAsync(ObbenixDB db, bool unregisterDB = false)
        {
            CommandErrorMessage err = new();
            if (db == null) return err;

            if (InstanceSettings.DBSettings.IsDBExists(db.ID))
                db = InstanceSettings.DBSettings.GetDB(db.ID);

            // deactivate DB
            if (sqlHelper != null && db != null && !db.IsInactive)
            {
                err.Error = DeactivateDB(db);

                if (err.Error != TzCommandError._NoError)
                {
                    return err;
                }
            }

            using (var dmo = ServerServiceLocator.CreateSqlManager())
            {
                err.Message = await dmo.ConnectAsync(
                    db.Instance, db.SSPI, db.Login, db.Password);

                if (err.Message != null)
                {
                    err.Error = TzCommandError._SqlExecutionErr;
                    return err;
                }

                err.Message = await dmo.DeleteDBAsync(db.Database);
                if (err.Message != null)
                {
                    err.Error = TzCommandError._SqlExecutionErr;
                    return err;
                }

                await dmo.DisconnectAsync();
            }

            // After a successful drop, the database leaves the helper's cache and, if unregisterDB
            // is set, the settings. The settings are then saved with OnServerSettingsChanged as
            // the callback so that system clients are told to reload.
            if (err.Error == TzCommandError._NoError && sqlHelper != null)
            {
                sqlHelper.dbCache.Remove(db.ID);
                if (unregisterDB)
                {
                    InstanceSettings.DBSettings.RemoveDB(db);
                }

                ServerServiceLocator.SettingsProvider.SaveInstanceSettings(InstanceSettings, OnServerSettingsChanged);
            }
            return err;
        }

        /// <summary>
        /// Report synchronization after a restore is gated by an instance setting; when it is off,
        /// only a log line is written.
        /// </summary>
        internal void ReportSynchronizationAfterDBRestore(ObbenixDB[] databases)
        {
            if (InstanceSettings.UseReportSynchronizationAfterDBRestore)
                ReportSynchronization(databases);
            else
                TzServer.LogMessage("Report synchronization skipped because Instance.UseReportSynchronizationAfterDBRestore is disabled");
        }

        /// <summary>
        /// Marks the registered database active before running CheckDatabaseAsync, so the check
        /// sees it as active. If the check fails, the finally block marks it inactive again. With
        /// allowErrors the error is cleared before the finally runs, so the database stays active
        /// despite a failed check. The temporary output DataSet is disposed on exit.
        /// </summary>
        internal async Task<TzCommandError> ActivateDBAsync(ObbenixDB db, bool inform = true, bool assignUsers = false, bool allowErrors = false, DataSet ds = null)
        {
            ObbenixDB currDB = InstanceSettings.DBSettings.GetDB(db.ID);

            if (currDB != null) currDB.IsInactive = false;

            CommandErrorMessage err = new();

            using var dsTempOutTables = new DataSet();

            try
            {
                err = await CheckDatabaseAsync(db, dsTempOutTables, inform: inform, assignUsers: assignUsers, ds_in: ds);

                if (err.Error != TzCommandError._NoError)
                {
                    if (allowErrors)
                        err.Error = TzCommandError._NoError;
                    return err.Error;
                }
            }
            finally
            {
                if (err.Error != TzCommandError._NoError && currDB != null)
                    currDB.IsInactive = true;
            }
            return err.Error;
        }

        /// <summary>
        /// Does nothing and reports success when the SQL cache is not initialized or no helper
        /// exists. Otherwise it opens the database, marks the registered copy inactive with
        /// _DBNotActiveErr and its localized text, and purges the cache entries for that database.
        /// CleanCache also returns the affected logins; with inform set, every connected client of
        /// those logins gets a refreshed global client list. The returned value can only be
        /// _NoError at that point.
        /// </summary>
        internal TzCommandError DeactivateDB(ObbenixDB db, bool inform = true)
        {
            if (!TzSQLHelper.IsCacheInited || sqlHelper == null)
                return TzCommandError._NoError;

            TzCommandError err = sqlHelper.InitSQL(db, null, true);
            if (err != TzCommandError._NoError)
                return err;

            // test db connection
            sqlHelper.DBM.dbTest();

            ObbenixDB currDB = InstanceSettings.DBSettings.GetDB(db.ID);

            if (currDB != null)
            {
                currDB.IsInactive = true;
                currDB.Error = TzCommandError._DBNotActiveErr;
                currDB.Message = TzLocalization.GetEnumText(currDB.Error);
            }

            sqlHelper.CleanCache(db.ID, out List<string> logins);
            sqlHelper.DoneSQL(TzCommandError._NoError, true);

            if (inform)
                foreach (string login in logins)
                    foreach (var TZ_CI in Server.FindClientsByUserID(login))
                        TZ_CI.SendGlobalClients(this);

            return err;

        }
        /// <summary>
        /// Reads the database and report versions from the first row of _FRM_Software. License
        /// checking and its automatic reset are switched off on the given manager and stay off for
        /// the caller. A missing table means the target is not an application database
        /// (_WrongDatabaseErr). The out versions stay default-constructed on every failure path.
        /// </summary>
        internal TzCommandError GetDBAndReportVersions(TzDBManager dbm, out TzVersion dbVersion, out TzVersion reportVersion)
        {
            dbVersion = new();
            reportVersion = new();

            dbm.CheckLicense = false;
            dbm.AutoResetCheckLicense = false;

            dbm.Table = TzTable._FRM_Software;
            var err = dbm.dbCheckTableOnExisting(out bool isExisting);
            if (err != TzCommandError._NoError)
            {
                return err;
            }
            if (!isExisting)
            {
                err = TzCommandError._WrongDatabaseErr;
                return err;
            }

            dbm.Table = TzTable._FRM_Software;
            dbm.SelFlt = dbm.SelFlt.Empty | TzDBInfoFilter.DBVersion | TzDBInfoFilter.ReportVersion;
            err = dbm.dbSelect(out TzDataTable tbl);
            if (err != TzCommandError._NoError)
            {
                return err;
            }

            TzDataRow dr = tbl.Rows[0];

            dbVersion = new(dr[TzDBInfoFilter.DBVersion].StringValue);
            reportVersion = new(dr[TzDBInfoFilter.ReportVersion].StringValue);

            return err;
        }

        internal TzCommandError GetSQLServerVersion(out string sqlServerVersion)
        {
            TzCommandError err = TzCommandError._NoError;
            sqlServerVersion = "...";

            TzDBManager dbm = new(this, false);
            DataTable dt = null;
            string sqlQuery = $"SELECT @@version as sqlVersion";

            err = dbm.dbExecToDataTable(sqlQuery, out dt);
            if (err != TzCommandError._NoError)
                return err;

            sqlServerVersion = dt.Rows[0]["sqlVersion"].ToString();

            return err;
        }

        /// <summary>
        /// Blocks the calling thread for the requested milliseconds. A Settings table with exactly
        /// one row overrides the argument, and its sleepTime value must hold a boxed int for the
        /// cast to succeed.
        /// </summary>
        internal TzCommandError bllSleep(int sleepTime = 0)
        {
            if (TZ_CI.ds_in != null)
            {
                DataTable param = TZ_CI.ds_in.Tables["Settings"];

                if (param != null && param.Rows.Count == 1)  // read parameters
                {
                    sleepTime = (int)param.Rows[0]["sleepTime"];
                }
            }
            System.Threading.Thread.Sleep(TimeSpan.FromMilliseconds(sleepTime));

            return TzCommandError._NoError;
        }

        /// <summary>
        /// Lists full paths of *.log files in the log directory, leaving out names that LogInfo
        /// classifies as archives. A missing directory still produces an empty Logs table.
        /// </summary>
        internal TzCommandError GetLogList()
        {
            DataTable dtLogs = new DataTable("Logs");
            dtLogs.Columns.Add("fileName");

            if (Directory.Exists(GetLogPath()))
            {
                foreach (string logFile in Directory.GetFiles(GetLogPath(), "*.log"))
                {
                    LogInfo logInfo = new LogInfo(logFile);

                    if (!logInfo.IsArchive)
                        dtLogs.Rows.Add(logFile);
                }
            }

            AddOutTable(dtLogs);

            return TzCommandError._NoError;
        }

        /// <summary>
        /// Validates that ds_in carries a Logs table with a string fileName, then lists the bare
        /// names of archive files sharing that log's base name. For example, "server.log" gives the
        /// prefix "server-", which matches "server-1.log" but not "serverX.log".
        /// </summary>
        internal TzCommandError GetLogArchives()
        {
            // read input tables
            TzCommandError err = CheckInputValues(ds_in, "Logs", 1, new TzParameter[] { new TzParameter("fileName", typeof(string)) });
            if (err != TzCommandError._NoError) return err;


            string logFilename = ds_in.Tables["Logs"].Rows[0]["fileName"].ToString();

            DataTable dtLogs = new DataTable("Logs");
            dtLogs.Columns.Add("fileName");


            if (Directory.Exists(GetLogArchivePath()))
            {
                string filterStr = Path.GetFileNameWithoutExtension(logFilename) + "-";

                foreach (string logFile in Directory.GetFiles(GetLogArchivePath()))
                {
                    string log = Path.GetFileName(logFile);

                    if (log.StartsWith(filterStr))
                    {
                        dtLogs.Rows.Add(log);
                    }
                }
            }

            AddOutTable(dtLogs);

            return TzCommandError._NoError;
        }

        /// <summary>
        /// Path.GetFileName strips any directory part from the requested name, so the file is
        /// always looked up directly inside the log or archive folder, chosen by LogInfo.IsArchive.
        /// The whole file is returned as a single content row, and a missing file throws from
        /// ReadAllText.
        /// </summary>
        internal TzCommandError GetLogContent()
        {
            // read input tables
            TzCommandError err = CheckInputValues(ds_in, "Logs", 1, new TzParameter[] { new TzParameter("fileName", typeof(string)) });
            if (err != TzCommandError._NoError) return err;

            string logFilename = Path.GetFileName(ds_in.Tables["Logs"].Rows[0]["fileName"].ToString());

            DataTable dtLogs = new DataTable("Logs");

            dtLogs.Columns.Add("content");

            string logPath = new LogInfo(logFilename).IsArchive
                             ? Path.Combine(GetLogArchivePath(), logFilename)
                             : Path.Combine(GetLogPath(), logFilename);

            dtLogs.Rows.Add(File.ReadAllText(logPath));

            AddOutTable(dtLogs);

            return TzCommandError._NoError;
        }

        /// <summary>
        /// Deletes the active log named by LogInfo.LogName plus the request's extension, together
        /// with every archive whose name starts with the request's base name and a dash. It then
        /// leaves an empty active log file in place.
        /// </summary>
        internal TzCommandError ClearLog()
        {
            // read input tables
            TzCommandError err = CheckInputValues(ds_in, "Logs", 1, new TzParameter[] { new TzParameter("fileName", typeof(string)) });
            if (err != TzCommandError._NoError) return err;

            string logFilename = ds_in.Tables["Logs"].Rows[0]["fileName"].ToString();

            LogInfo logInfo = new LogInfo(logFilename);
            List<string> lstLogs = new List<string>();

            string logFilePath = Path.Combine(GetLogPath(), logInfo.LogName + Path.GetExtension(logFilename));
            lstLogs.Add(logFilePath);

            if (Directory.Exists(GetLogArchivePath()))
            {
                string filterStr = Path.GetFileNameWithoutExtension(logFilename) + "-";

                string[] fs = Directory.GetFiles(GetLogArchivePath());
                foreach (string logFile in fs)
                {
                    if (Path.GetFileName(logFile).StartsWith(filterStr))
                    {
                        lstLogs.Add(logFile);
                    }
                }
            }

            foreach (string log in lstLogs)
            {
                if (File.Exists(log))
                    TzUtils.DeleteFile(log);
            }

            if (!File.Exists(logFilePath))
            {
                // File.Create returns an open stream; closing it at once leaves a zero-length file
                // unlocked for the logger.
                var fsRes = File.Create(logFilePath);
                fsRes.Close();
            }

            return TzCommandError._NoError;
        }
        #endregion

        #region db information
        /// <summary>
        /// Fills size, user-count and client-count figures into db, falling back to the helper's
        /// current database when db is null. Because db is passed by ref, the caller receives the
        /// registered instance when one exists. Early returns still run the finally block, which
        /// optionally closes the SQL session and records the outcome.
        /// </summary>
        internal void GetDBInfo(ref ObbenixDB db, bool initDB = true, bool doneDB = false, bool withResults = true)
        {
            if (db == null)
                db = sqlHelper.DB;

            if (InstanceSettings.DBSettings.IsDBExists(db.ID))
                db = InstanceSettings.DBSettings.GetDB(db.ID);

            TzCommandError err = TzCommandError._NoError;

            try
            {
                if (initDB)
                {
                    err = sqlHelper.InitSQL(db, null, true);

                    if (err != TzCommandError._NoError)
                        return;
                }

                TzDBManager dbm = sqlHelper.DBM;

                string sqlQuery = "EXEC sp_spaceused";
                err = dbm.dbExecToDataTable(sqlQuery, out DataTable dt);
                if (err != TzCommandError._NoError)
                    return;

                // sp_spaceused returns database_size as text, so it is stored as a string without
                // conversion.
                db.DatabaseSize = (string)dt.Rows[0]["database_size"];

                // count users
                dbm.Table = TzTable._FRM_UserAccount;
                err = dbm.dbCount(out db.CountUsers);
                if (err != TzCommandError._NoError)
                    return;

                // count clients
                dbm.Table = TzTable._RT_Clients;
                err = dbm.dbCount(out db.CountClients);
            }

            finally
            {
                if (doneDB)
                {
                    sqlHelper.DoneSQL(err);
                }



                // With withResults set, success clears the error and message only when this call
                // opened the database. A failure always records the error and keeps any message
                // already present, filling one from TzErrorProvider only when it is empty.
                if (withResults)
                {
                    if (err == TzCommandError._NoError)
                    {

                        if (initDB)
                        {
                            db.Error = err;
                            db.Message = null;
                        }
                    }
                    else
                    {
                        db.Error = err;

                        if (string.IsNullOrEmpty(db.Message))
                        {
                            db.Message = TzErrorProvider.ErrorMessage(db.Error);
                        }
                    }
                }
            }


        }

        /// <summary>
        /// Reloads the registered database and deletes and unregisters it only when its stored
        /// client count is zero and it carries no error. That count comes from an earlier GetDBInfo
        /// call rather than a fresh query. A failed delete is only logged.
        /// </summary>
        internal async Task RemoveDBIfNoClientsAsync(ObbenixDB db)
        {
            db = InstanceSettings.DBSettings.GetDB(db.ID);

            if (db.CountClients == 0 && db.Error == TzCommandError._NoError)
            {
                CommandErrorMessage err = await DBDeleteAsync(db, true);
                if (err.Error != TzCommandError._NoError)
                {
                    string txt = $"Delete db '{db}' failed. Message: {err.Message}";
                    TzServer.LogMessage("TzNetClient.RemoveDBIfNoClients", txt);
                }
            }
        }

        #endregion

        /// <summary>
        /// Verifies that the server accepts the database's credentials by connecting and
        /// disconnecting, without touching the database itself.
        /// </summary>
        private async Task<CommandErrorMessage> CheckConnectionDatabaseAsync(ObbenixDB db)
        {
            CommandErrorMessage err = new();

            using (var dmo = ServerServiceLocator.CreateSqlManager())
            {
                err.Message = await dmo.ConnectAsync(
                    db.Instance, db.SSPI, db.Login, db.Password);

                if (err.Message != null)
                {
                    err.Error = TzCommandError._SqlExecutionErr;
                    return err;
                }
                await dmo.DisconnectAsync();
            }
            return err;
        }

        private string GetLogPath()
        {
            return TzTypesSettings.LogDirectory;
        }

        /// <summary>
        /// Archived logs live in an Archives subfolder of the log directory.
        /// </summary>
        private string GetLogArchivePath()
        {
            return Path.Combine(TzTypesSettings.LogDirectory, "Archives");
        }

        /// <summary>
        /// Reacts only to changes of this client's own instance. It broadcasts an empty
        /// _UpdateInstSettings request marked _Success to the system clients.
        /// </summary>
        private void OnServerSettingsChanged(ObbenixInstance instance)
        {
            if (!instance.NameIs(InstanceSettings.Name))
                return;

            using (TzQuery query = new TzQuery(TzCommand._UpdateInstSettings))
            {
                query.QueryType = TzQueryType._Request;
                query.Empty = true;
                query.Result = TzCommandError._Success;
                Server.SendToSysClients(query);
            }
        }

        #region accounts and licenses

        /// <summary>
        /// Exports users, user groups, languages and clients as output tables, followed by company
        /// licenses and license info. The first license error stops the method and is returned.
        /// </summary>
        internal TzCommandError bllGetUserList()
        {

            // 0. Get users

            // 0.1 Get user list to send
            // admin - get all users
            // DB user - get related users
            List<UserAccount> userAccountsToSend;
            // Administrators receive every account sorted by login. Other users receive only
            // accounts that share at least one assigned client with them.
            if (!IsAdminUser())
            {
                userAccountsToSend = GetUserListByAssignedTenants();
            }
            else
            {
                userAccountsToSend = sqlHelper.UserAccounts
                   .OrderBy(x => x.login)
                   .ToList();
            }
            // 0.2 Get users from accoount
            TzDataTable dtbUsers = new(TzTable._FRM_UserAccount);
            foreach (UserAccount ua in userAccountsToSend)
            {
                // userID is set to 0 on each account before its row is added to the export table.
                ua.userID = 0;
                dtbUsers.Rows.Add(ua.Row);
            }

            TzFilter flt = dtbUsers.TableInfo.FilterPrimary.All
                            | TzUserAccountFrnFilter.LocID
                            | TzUserAccountFilter.LastModification
                            | TzUserAccountFilter.CreationDate;
            // XOR toggles IsLoggedIn, LastLogin, UserID and OsUserName in the filter. Any of these
            // already in the primary set is dropped from the export, and any absent one would be
            // added.
            flt ^= TzFilter.EmptyFilter
                   | TzUserAccountFilter.IsLoggedIn
                   | TzUserAccountFilter.LastLogin
                   | TzUserAccountFilter.UserID
                   | TzUserAccountFilter.OsUserName;

            AddOutTable(dtbUsers.Export(flt));



            // 0.3 Get user groups
            TzDataTable userGroup = GetUserGorupsTable();
            flt = userGroup.TableInfo.FilterPrimary.All | TzUserGroupFrnFilter.StatusID;
            AddOutTable(userGroup.Export(flt));

            // 0.4 Get languages
            TzDataTable dtbLanguages = new(TzTable._LOC_Language);
            foreach (LocLanguage lang in LocLanguage.Languages)
            {
                TzDataRow dr = dtbLanguages.NewRow();
                dr.ID = lang.id;
                dr[TzLocLanguageFilter.Language].Value = lang.name;
                dtbLanguages.Rows.Add(dr);
            }
            AddOutTable(dtbLanguages);


            // 0.5 Get clients
            List<TzDataRow> clientToSend = sqlHelper.ClientCache
                .Clients
                .OrderBy(x => x[TzClientFrnFilter.Status].StringTrimValue)
                .ToList()
                .OrderBy(x => x[TzClientFilter.CompanyName].StringTrimValue)
                .ToList();

            TzDataTable dtbClients = new(TzTable._RT_Clients);
            foreach (TzDataRow row in clientToSend) dtbClients.Rows.Add(row);

            flt = TzFilter.EmptyFilter
                | TzClientFilter.IsActive
                | TzClientFilter.CompanyName
                | TzClientFilter.ClientGuid
                | TzClientFilter.OsUserName
                | TzClientFrnFilter.Status;
            AddOutTable(dtbClients.Export(flt));

            TzCommandError err = GetCompanyLincenses();
            if (err != TzCommandError._NoError) return err;

            err = GetLicenseInfo();

            return err;
        }

        #region handle users by user profile level
        /// <summary>
        /// Throws for administrators, who must use the full list instead. It collects the client
        /// GUIDs assigned to the current login, then every login linked to any of those clients,
        /// matched case-insensitively. It returns the matching accounts sorted by login, which
        /// includes the caller whenever they have at least one client.
        /// </summary>
        private List<UserAccount> GetUserListByAssignedTenants()
        {
            if (IsAdminUser())
            {
                throw new InvalidOperationException("This method should not be called for system login and administrators.");
            }

            // find all clients assigned to the login/current user
            var assignedTenants = sqlHelper.UserClientCache
                .FindUserClients(TZ_CI.Login)
                .Select(uc => uc[TzUserClientFrnFilter.ClientGuid].GuidValue)
                .Distinct()
                .ToHashSet();

            var tenantsUsers = sqlHelper.UserClientCache
                .Where(uc => assignedTenants.Contains(uc[TzUserClientFrnFilter.ClientGuid].GuidValue))
                .Select(uc => uc[TzUserClientFrnFilter.Login].StringTrimValue)
                .ToHashSet(StringComparer.OrdinalIgnoreCase);
                       

            var userAccountsToSend = sqlHelper.UserAccounts
                .Where(ua => tenantsUsers.Contains(ua.login))
                .OrderBy(ua => ua.login)
                .ToList();

            return userAccountsToSend;
        }
        #endregion
        #region user management

        /// <summary>
        /// Publishes the user group table unchanged and always reports success.
        /// </summary>
        internal TzCommandError GetUserGroups()
        {
            AddOutTable(GetUserGorupsTable());
            return TzCommandError._NoError;
        }

        #endregion

        #endregion
    }
}
