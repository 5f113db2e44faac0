/*
 * Server-side handlers for settings and database-administration requests: each reads its
 * parameters from a row of the incoming DataSet (ds_in) and answers with result tables,
 * attachments, messages and a TzCommandError code. Saving instance settings works in a fixed
 * order. It parses the incoming database list from XML and compares it with the stored list in the
 * same serialized form, then validates and applies it and deactivates or activates changed
 * databases. Only then does it save through the settings provider, build the reply and queue a
 * restart or reconfigure the REST host. Backup, restore and delete handlers first require the
 * system login or access to the DB_BACKUP area, and act on ObbenixDB descriptors built from
 * request columns or stored settings. The batch restore sends an input box whose columns and
 * tempdomain attachment are the ones the single restore handler reads.
 */
using IxtaVik;
using System;
using System.Data;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Linq;

namespace JalraRex {
    #region client connection
    public partial class TzNetClient {

        #region settings

        /// <summary>
        /// Applies the first Settings row to an instance: the one named in an optional instance
        /// column, otherwise the current one. Optional flags are copied only when their column
        /// exists. The connection, database, REST and installCode columns are read with direct
        /// casts, so they must be present and non-null. Connection-level changes set restartNeeded
        /// and REST-level changes set changeRest; both are acted on only after the settings are
        /// saved and the reply is built.
        /// </summary>
        internal async Task<TzCommandError> bllSetServerSettingsAsync(CancellationToken token) {
            var err = TzCommandError.tzcmOK;
            // Starts as the server's own instance name and is replaced below when the row names an
            // instance.
            string instanceName = TzTypesSettings.ServerInstance;
            var setting = Server.Settings.Current;
            DataTable dt_Settings = ds_in.Tables["Settings"];
            // With no table or no row nothing is changed and the caller gets a protocol error.
            if (dt_Settings == null || dt_Settings.Rows.Count == 0) {
                return TzCommandError.tzcmProtocolError;
            }
            bool restartNeeded = false;
            DataRow dr_Settings = dt_Settings.Rows[0];
            // The rest of the method dereferences setting, so the named instance is expected to
            // resolve.
            if (dt_Settings.Columns.Contains("instance")) {
                instanceName = dt_Settings.Rows[0]["instance"].ToString();
                setting = Server.Settings.GetInstanceByName(instanceName);
            }
            if (dt_Settings.Columns.Contains("allowObbenixOnlineServices")) {
                // Only a real change of this flag notifies; writing the same value sends nothing.
                bool prev = setting.AllowObbenixOnlineServices;
                setting.AllowObbenixOnlineServices = (bool)dt_Settings.Rows[0]["allowObbenixOnlineServices"];
                if (prev != setting.AllowObbenixOnlineServices) {
                    using (TzQuery q = new TzQuery(TzCommand.tzPING)) {
                        q.QueryType = TzQueryType.tzqtSilent;
                        q.Empty = true;
                        // The ping's result encodes the new state. If prev is true the flag was
                        // just turned off, so NoContent is sent; if prev is false it was just
                        // turned on, so OK is sent.
                        q.Result = prev ? TzCommandError.tzcmNoContent : TzCommandError.tzcmOK;
                        Server.SendToPelvaTors(q);
                    }
                }
            }
            // These four optional fields go through DataRowHelper.GetSafeValue with a default of
            // false or an empty string, not through a direct cast like the flag above.
            if (dt_Settings.Columns.Contains("checkCertRevocation")) {
                setting.CheckCertRevocation = DataRowHelper.GetSafeValue(dt_Settings.Rows[0], "checkCertRevocation", false);
            }
            if (dt_Settings.Columns.Contains("allowCertificateLogin")) {
                setting.AllowCertificateLogin = DataRowHelper.GetSafeValue(dt_Settings.Rows[0], "allowCertificateLogin", false);
            }
            if (dt_Settings.Columns.Contains("certificateLoginField")) {
                setting.CertificateLoginField = DataRowHelper.GetSafeValue(dt_Settings.Rows[0], "certificateLoginField", string.Empty);
            }
            if (dt_Settings.Columns.Contains("certificateLoginRegex")) {
                setting.CertificateLoginRegex = DataRowHelper.GetSafeValue(dt_Settings.Rows[0], "certificateLoginRegex", string.Empty);
            }
            // A DBNull sendSystemInfo stores null rather than false, and the system info is sent
            // again whenever the column is present, whether or not the value changed.
            if (dt_Settings.Columns.Contains("sendSystemInfo")) {
                if (dr_Settings.IsNull("sendSystemInfo")) {
                    setting.SendSystemInfo = null;
                } else {
                    setting.SendSystemInfo = (bool)dt_Settings.Rows[0]["sendSystemInfo"];
                }
                await Server.SendSystemInfo(setting);
            }
            // Changing the server-wide instance name here also changes the name compared with
            // setting.Name when deciding whether to queue the restart near the end.
            if (dt_Settings.Columns.Contains("serverInstance")) {
                var new_TzTypesSettings_ServerInstance = (string)dr_Settings["serverInstance"];
                if (TzTypesSettings.ServerInstance != new_TzTypesSettings_ServerInstance) {
                    TzTypesSettings.ServerInstance = new_TzTypesSettings_ServerInstance;
                    restartNeeded = true;
                }
            }

            {
                // A new system login regenerates the password hash and requires a restart.
                string newSysLogin = (string)dr_Settings["sysLogin"];
                if (setting.SysLogin != newSysLogin) {
                    setting.SysLogin = newSysLogin;
                    setting.GeneratePassHash();
                    restartNeeded = true;
                }
            }
            {
                string newIP = (string)dr_Settings["ip"];
                if (setting.ServerIP != newIP) {
                    setting.ServerIP = newIP;
                    restartNeeded = true;
                }
            }
            {
                ushort newPort = (ushort)dr_Settings["port"];
                if (setting.ServerPort != newPort) {
                    setting.ServerPort = newPort;
                    restartNeeded = true;
                }
            }
            {
                // Without a certificate thumbprint OnlySSL is stored as false whatever was
                // requested. restartNeeded is set as soon as the request differs from the stored
                // value. Example: stored false, requested true, no thumbprint: the value stays
                // false and a restart is still flagged.
                bool newOnlySLL = (bool)dr_Settings["onlySSL"];
                if (setting.OnlySSL != newOnlySLL) {
                    setting.OnlySSL = string.IsNullOrEmpty(setting.CertThumbprint) ? false : newOnlySLL;
                    restartNeeded = true;
                }
            }
            {
                if (setting.AllowRemoteConnections != (bool)dr_Settings["allowRemoteConnections"]) {
                    setting.AllowRemoteConnections = (bool)dr_Settings["allowRemoteConnections"];
                    restartNeeded = true;
                }
            }

            // additionDB and removedDB seed the activation and deactivation lists. These two lists
            // are worked through by DeactivateDB and ActivateDBAsync after the REST fields are
            // applied.
            var additionDB = new List<ObbenixDB>();
            var modifiedDB = new List<ObbenixDB>();
            var removedDB = new List<ObbenixDB>();
            List<ObbenixDB> toActivateDBs = new List<ObbenixDB>();
            List<ObbenixDB> toDeactivateDBs = new List<ObbenixDB>();
            // Stays null unless the database XML changed. Then it maps each database ID,
            // case-insensitively, to the alias of the first instance that lists it.
            Dictionary<string, string> used_DB = null;
            string dbs = (string)dr_Settings["dbSettings"];
            var dbSettingsNew = new TzDBSettings();

            // Parsing and re-serializing with the same keys as the stored settings means both
            // strings compared below come from the same serializer and keys.
            dbSettingsNew.FromXML(dbs);

            dbs = dbSettingsNew.ToXML(TzSettingsKey.tkInstanceSettings, TzSettingsKey.tkSQLPasswordsEncoded);

            // dbsOLD is both the comparison baseline and the snapshot reloaded in the finally
            // block when validation fails.
            string dbsOLD = setting.DBSettings.ToXML(TzSettingsKey.tkInstanceSettings, TzSettingsKey.tkSQLPasswordsEncoded);

            // A detached copy of the stored list. The loop copies each live entry's message,
            // error, update flag, size and counts onto it so they can be put back after
            // setting.DBSettings is reloaded from XML.
            var dbSettingsOld = new TzDBSettings();
            dbSettingsOld.FromXML(dbsOLD);

            foreach (var db in dbSettingsOld.Databases) {
                var dbSetting = setting.DBSettings.GetDB(db.ID);
                db.Message = dbSetting.Message;
                db.Error = dbSetting.Error;
                db.isUpdateNeeded = dbSetting.isUpdateNeeded;
                db.DatabaseSize = dbSetting.DatabaseSize;
                db.CountUsers = dbSetting.CountUsers;
                db.CountClients = dbSetting.CountClients;
            }

            // Identical XML skips validation and reloading entirely, which leaves both activation
            // lists empty.
            if (dbsOLD != dbs) {
                try {
                    used_DB = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                    // Every instance is walked, this one included, so an ID already listed here
                    // maps to this instance's own alias.
                    foreach (var inst in Server.Settings.Instances) {
                        foreach (var usedDb in inst.DBSettings.Databases) {
                            if (!used_DB.ContainsKey(usedDb.ID)) {
                                used_DB.Add(usedDb.ID, inst.AliasName);
                            }
                        }
                    }

                    // One invalid database aborts the whole update with a message. The return
                    // still runs the finally block, which sees the error and reloads the old XML.
                    foreach (var db in dbSettingsNew.Databases) {
                        if (db.IsInvalid) {
                            TZ_CI.AddErrorMessage(TzLocalization.CreateText(TzClientMessages.CID_InvalidDatabaseConnection, "Invalid database: '{0}'", db), null, null);
                            err = TzCommandError.tzcmError;
                            return err;
                        }
                    }

                    // Added means present in the new list but not in this instance; removed means
                    // present now but absent from the new list. Added databases are queued for
                    // activation and removed ones for deactivation.
                    additionDB.AddRange(dbSettingsNew.Databases.Where(db => !setting.IsDBExists(db.ID)).ToArray());
                    removedDB.AddRange(setting.DBSettings.Databases.Where(db => !dbSettingsNew.IsDBExists(db.ID)).ToArray());
                    toActivateDBs.AddRange(additionDB);
                    toDeactivateDBs.AddRange(removedDB);
                    // The predicate has side effects. For each database in both lists whose
                    // IsInactive flag flipped, it queues deactivation or activation, then keeps
                    // the database in modifiedDB only if its serialized form differs. ToArray
                    // makes it run once per database.
                    modifiedDB.AddRange(dbSettingsNew.Databases
                        .Where(db => {
                            var kv = setting.DBSettings.GetDB(db.ID);
                            if (kv == null)
                                return false;
                            if (kv != null && db.IsInactive != kv.IsInactive) {
                                if (db.IsInactive) {
                                    toDeactivateDBs.Add(db);
                                } else {
                                    toActivateDBs.Add(db);
                                }
                            }
                            return ObbenixDB.ToXML(kv, TzSettingsKey.tkInstanceSettings) != ObbenixDB.ToXML(db, TzSettingsKey.tkInstanceSettings);
                        }).ToArray());

                    // An added database whose ID some instance already lists is rejected. If that
                    // alias is this instance's, the message says it is already registered;
                    // otherwise it names the other instance.
                    foreach (var addDb in additionDB) {
                        if (used_DB.ContainsKey(addDb.ID)) {
                            var otherInstance = used_DB[addDb.ID];
                            if (otherInstance.EqualNoCase(setting.AliasName)) {
                                TZ_CI.AddErrorMessage(TzLocalization.CreateText(TzClientMessages.CID_DatabaseAllreadyRegistered, "Database allready registered: '{0}'", addDb), null, null);
                            } else {
                                TZ_CI.AddErrorMessage(TzLocalization.CreateText(TzClientMessages.CID_DatabaseAllreadyRegisteredBy, "Database '{0}' is using by another Obbenix Instance: '{1}'", addDb, otherInstance), null, null);
                            }
                            err = TzCommandError.tzcmError;
                            return err;
                        }
                    }

                    // A different master database requires a restart even though the rest of the
                    // list is applied without one.
                    if (!setting.DBSettings.MasterDb.IsEquivalent(dbSettingsNew.MasterDb)) {
                        restartNeeded = true;
                    }
                } catch (Exception) {
                    err = TzCommandError.tzcmInvalidDatabaseConnection;
                } finally {
                    // Runs on every exit from the try: OK installs the new XML, and any error puts
                    // back the old one.
                    if (err == TzCommandError.tzcmOK) {
                        setting.DBSettings.FromXML(dbs);
                    } else {
                        setting.DBSettings.FromXML(dbsOLD);
                    }
                    // The status fields kept on the copy are put back on each reloaded entry whose
                    // ID existed before; new IDs get none.
                    foreach (var db in setting.DBSettings.Databases) {
                        var prevDb = dbSettingsOld.GetDB(db.ID);
                        if (prevDb != null) {
                            db.Message = prevDb.Message;
                            db.Error = prevDb.Error;
                            db.isUpdateNeeded = prevDb.isUpdateNeeded;
                            db.DatabaseSize = prevDb.DatabaseSize;
                            db.CountUsers = prevDb.CountUsers;
                            db.CountClients = prevDb.CountClients;
                        }
                    }
                }
            }
            // These fields control the hosted REST API and web app. A change sets changeRest, not
            // restartNeeded, and is handled at the end by restarting, starting or stopping only
            // the REST host.
            bool changeRest = false;
            {
                bool newHostRest = (bool)dr_Settings["hostRestApi"];
                if (setting.HostRestApi != newHostRest) {
                    setting.HostRestApi = newHostRest;
                    changeRest = true;
                }
            }
            {
                bool newHostWeb = (bool)dr_Settings["hostWebApp"];
                if (setting.HostWebApp != newHostWeb) {
                    setting.HostWebApp = newHostWeb;
                    changeRest = true;
                }
            }
            {
                string restAddress = (string)dr_Settings["restAddress"];
                if (setting.RestAddress != restAddress) {
                    setting.RestAddress = restAddress;
                    changeRest = true;
                }
            }
            {
                ushort newRestPort = (ushort)dr_Settings["restApiPort"];
                if (setting.RestApiPort != newRestPort) {
                    setting.RestApiPort = newRestPort;
                    changeRest = true;
                }
            }
            {
                string newRestCert = (string)dr_Settings["restCertThumbprint"];
                if (setting.RestCertThumbprint != newRestCert) {
                    setting.RestCertThumbprint = newRestCert;
                    changeRest = true;
                }
            }
            {
                // The external URL is stored but does not count as a REST change.
                string newExtUrl = (string)dr_Settings["externalRestUrl"];
                if (setting.ExternalRestUrl != newExtUrl) {
                    setting.ExternalRestUrl = newExtUrl;
                }
            }

            // Only databases active in the old snapshot are deactivated, so one already inactive
            // is skipped. The first failure returns at once, before the settings are saved below.
            foreach (ObbenixDB db in toDeactivateDBs) {
                if (!dbSettingsOld.GetDB(db.ID).IsInactive) {
                    err = DeactivateDB(db, true);
                    if (err != TzCommandError.tzcmOK) {
                        return err;
                    }
                }
            }

            // Added and reactivated databases are activated in list order; a failure likewise
            // returns before the save.
            if (toActivateDBs.Count > 0) {
                foreach (ObbenixDB db in toActivateDBs) {
                    err = await ActivateDBAsync(db, true);
                    if (err != TzCommandError.tzcmOK) {
                        return err;
                    }
                }
            }

            // The save comes after all activations succeeded and before the reply and any restart.
            ServerServiceLocator.SettingsProvider.SaveInstanceSettings(setting, OnServerSettingsChanged);

            // The reply's Info table carries a passkey generated from the upper-cased install
            // code, so abc and ABC give the same passkey.
            string install_code = (string)dr_Settings["installCode"];
            var outdt = new DataTable("Info");
            outdt.Columns.Add("passkey", typeof(string));
            DataRow outdr = outdt.NewRow();
            outdr["passkey"] = setting.GeneratePassKey(install_code.ToUpper());
            outdt.Rows.Add(outdr);
            AddOutTable(outdt, null, true);

            // A restart is queued only for the instance the server runs as, compared with the
            // possibly just-changed server instance name. The queued callback resets the SQL
            // helper and restarts only when it receives OK.
            if (setting.Name == TzTypesSettings.ServerInstance && restartNeeded) {
                QueueMethod((e, x) => {
                    if (e == TzCommandError.tzcmOK) {
                        TzSQLHelper.Reset();
                        Server.Restart();
                    }
                });
            }
            // Its error code becomes the result; a failure returns before the login and REST
            // steps.
            err = bllGetServerSettings();
            if (err != TzCommandError.tzcmOK) {
                return err;
            }
            // When the edited instance is the one this connection belongs to, the connection's
            // Login follows the possibly changed system login.
            if (setting.NameIs(InstanceSettings.Name)) {
                Login = setting.SysLogin;
            }
            // If a REST setting changed and hosting is on, the settings are first pushed to a
            // running host, which is stopped and started only if that push fails. A stopped host
            // is started, and turning hosting off stops it.
            if (changeRest) {
                if (setting.HostRestApi) {
                    if (Server.IsRestStarted) {
                        if (!Server.SendSettingsToRest(setting)) {
                            Server.StopRestAPI();
                            Server.StartRestAPI();
                        }
                    }
                    else
                        Server.StartRestAPI();
                }
                else
                    Server.StopRestAPI();
            }

            return err;
        }

        /// <summary>
        /// Only the backup path of the named instance is changed and saved. An unknown instance
        /// name changes nothing and still returns OK, and both the instance and backupDBPath
        /// columns must be present.
        /// </summary>
        internal TzCommandError bllSetInstanceSettings() {
            var drSettings = ds_in.Tables["Settings"].Rows[0];
            string instance = (string)drSettings["instance"];
            string backupDBPath = (string)drSettings["backupDBPath"];
            ObbenixInstance setting = Server.Settings.GetInstanceByName(instance);
            if (setting != null) {
                setting.BackupDBPath = backupDBPath;
                ServerServiceLocator.SettingsProvider.SaveInstanceSettings(setting, OnServerSettingsChanged);
            }
            return TzCommandError.tzcmOK;
        }

        /// <summary>
        /// Changes the system password of the current instance, not of a named one. The old
        /// password must equal the stored one, then the new password must equal its confirmation,
        /// checked in that order. The reply carries a passkey from the upper-cased install code, as
        /// in bllSetServerSettingsAsync.
        /// </summary>
        internal TzCommandError bllSetPassword() {
            var err = TzCommandError.tzcmOK;

            var drSettings = ds_in.Tables["SystemLogin"].Rows[0];
            string previousPassword = (string)drSettings["password"];
            string newPassword = (string)drSettings["newPassword"];
            string verifedPassword = (string)drSettings["verifyPassword"];
            string install_code = (string)drSettings["installCode"];

            if (previousPassword != Server.Settings.Current.SysPassword) {
                return TzCommandError.tzcmInvalidPassword; // Invalid current instance passowrd;
            }
            if (newPassword != verifedPassword) {
                return TzCommandError.tzcmNewPasswordNotMatch; // New Passwords dos not match
            }
            // The passkey is generated after the new password is set and saved.
            var insttanceSettings = Server.Settings.Current;
            insttanceSettings.SysPassword = newPassword;
            ServerServiceLocator.SettingsProvider.SaveInstanceSettings(insttanceSettings, OnServerSettingsChanged);
            var outdt = new DataTable("Info");
            outdt.Columns.Add("passkey", typeof(string));
            DataRow outdr = outdt.NewRow();
            outdr["passkey"] = insttanceSettings.GeneratePassKey(install_code.ToUpper());
            outdt.Rows.Add(outdr);
            AddOutTable(outdt, null, true);

            return err;
        }

        /// <summary>
        /// Builds a database descriptor from the Settings row and hands it to DBCreateAsync. Every
        /// listed column is read with a direct cast, so each must be present and non-null. An
        /// error's message, when one is returned, is added to the reply.
        /// </summary>
        internal async Task<TzCommandError> bllDBCreateAsync(CancellationToken token) {
            var dr_Settings = ds_in.Tables["Settings"].Rows[0];
            string instance = (string)dr_Settings["instance"];
            string login = (string)dr_Settings["login"];
            string password = (string)dr_Settings["password"];
            string database = (string)dr_Settings["database"];
            bool sspi = (bool)dr_Settings["sspi"];
            bool withData = (bool)dr_Settings["withData"];
            bool useScript = (bool)dr_Settings["useScript"];
            bool isDefaultPath = (bool)dr_Settings["isDefaultPath"];
            string dbDataPath = (string)dr_Settings["dbDataPath"];
            string dbLogPath = (string)dr_Settings["dbLogPath"];
            bool includeTemplateClients = (bool)dr_Settings["includeTemplateClients"];
            var dbSetting = new ObbenixDB {
                Instance = instance, Login = login, Password = password,
                Database = database, SSPI = sspi, WithData = withData,
                IsDefaultPath = isDefaultPath, UseScript = useScript, DataPath = dbDataPath, LogPath = dbLogPath,
                IncludeTemplateClients = includeTemplateClients
            };

            var m = await DBCreateAsync(dbSetting, true);
            if (m.Error != TzCommandError.tzcmOK && m.Message != null)
                AddErrorMessage(m.Message);
            return m.Error;
        }

        /// <summary>
        /// Backs up each checked database of each checked server in the given settings tree, one at
        /// a time. Each database is bracketed by two progress queries: state false before, and
        /// state true after with its result. Its error, message, path and size are written back
        /// onto the tree, which is returned as XML in a Result table.
        /// </summary>
        internal async Task<TzCommandError> bllDBBackupBatchAsync(CancellationToken token) {
            var err = TzCommandError.tzcmOK;
            if (!IsSysLogin && !Access(TzAccessArea.DB_BACKUP, TzAccessMethod.tzamView))
                return TzCommandError.tzcmAccessDenied;
            DataTable dtSettings = ds_in.Tables["Settings"];
            TzDBSettings settings;
            // Without exactly one row carrying a non-null dbSettings the tree is empty, so nothing
            // is checked and the handler ends with EmptyCommand.
            if (dtSettings == null || dtSettings.Rows.Count != 1 || !dtSettings.Columns.Contains("dbSettings") || dtSettings.Rows[0].IsNull("dbSettings")) {
                settings = new TzDBSettings();
            } else {
                settings = TzDBSettings.SettingsFromXML(dtSettings.Rows[0]["dbSettings"].ToString());
            }
            // Becomes false once any checked database is found, even if its backup then fails.
            bool empty = true;
            foreach (ObbenixSQLServer s in settings.Servers) {
                    if (s.Checked) {
                        foreach (ObbenixDB db in s.Databases) {
                            if (db.Checked) {
                                empty = false;
                                db.Error = TzCommandError.tzcmOK;
                                try {
                                    // Announces the start for this database; the closing query
                                    // uses the same dbID, state, path, msg layout.
                                    using (TzQuery q = CreateQuery(TzCommand.tzPROGRESSBAR)) {
                                        q.Cmd = TzCommand.tzBACKUP;
                                        q.QueryType = TzQueryType.tzqtSilent;
                                        q.Result = TzCommandError.tzcmOK;
                                        DataTable dt = q.DS.Tables.Add("DB");
                                        dt.Columns.Add("dbID", typeof(string));
                                        dt.Columns.Add("state", typeof(bool));
                                        dt.Columns.Add("path", typeof(string));
                                        dt.Columns.Add("msg", typeof(string));
                                        dt.Rows.Add(db.ID, false, db.BackupPath, string.Empty);
                                        SendQuery(q);
                                    }

                                    TzServer.LogMessage(null, "Backup DB " + db.ID + " ...");
                                    string backupPath = db.BackupPath;
                                    // The date subdirectory is passed only when UseDateSubdir is
                                    // set, overwrite and zip come from the tree, and remote paths
                                    // are allowed.
                                    var bm = await DBBackupAsync(db, backupPath, allowRemote: true, settings.UseDateSubdir ? settings.SubDir : null, settings.AllowOverwrite, settings.UseZip, true);
                                    TzServer.LogMessage(null, "Backup DB " + db.ID + " Result: " + (bm.Error == TzCommandError.tzcmOK ? "OK" : bm.Message));
                                    db.Error = bm.Error;
                                    db.Message = bm.Message;
                                    db.BackupPath = bm.BackupPath;
                                    db.BackupSize = bm.BackupSize;
                                } catch (ThreadAbortException) {
                                    throw;
                                } catch (Exception ex) {
                                    string msg = ex.GetBaseException().Message;
                                    db.Error = TzCommandError.tzcmInvalidDatabaseConnection;
                                    db.Message = msg;
                                } finally {
                                    // On success the backup is added once to the database's list,
                                    // as a path relative to the server's backup folder. Example:
                                    // server path /backups and backup /backups/a.backup give
                                    // a.backup, since Substring skips the folder's 8 characters
                                    // plus one separator. This requires the backup path to start
                                    // with the server path and a separator.
                                    if (db.Error == TzCommandError.tzcmOK) {
                                        string backup = db.BackupPath.Substring(s.BackupPath.Length + 1);
                                        if (db.Backups.Find(b => b == backup) == null)
                                            db.Backups.Add(backup);
                                    }
                                    // The closing progress row reports OK on success, otherwise
                                    // the database's message.
                                    using (TzQuery q = CreateQuery(TzCommand.tzPROGRESSBAR)) {
                                        q.Cmd = TzCommand.tzBACKUP;
                                        q.QueryType = TzQueryType.tzqtSilent;
                                        q.Result = db.Error;
                                        DataTable dt = q.DS.Tables.Add("DB");
                                        dt.Columns.Add("dbID", typeof(string));
                                        dt.Columns.Add("state", typeof(bool));
                                        dt.Columns.Add("path", typeof(string));
                                        dt.Columns.Add("msg", typeof(string));
                                        dt.Rows.Add(db.ID, true, db.BackupPath, db.Error == TzCommandError.tzcmOK ? "OK" : db.Message);
                                        SendQuery(q);
                                    }
                                }
                                err = TzCommandError.tzcmOK;
                            }
                        }
                    }
                }
            if (empty) {
                return TzCommandError.tzcmEmptyCommand;
            }

            // The returned tree is serialized with the stored-settings keys plus tkAllBackups.
            DataTable dtOut = ds_out.Tables.Add("Result");
            dtOut.Columns.Add("dbSettings", typeof(string));
            dtOut.Rows.Add(settings.ToXML(TzSettingsKey.tkInstanceSettings, TzSettingsKey.tkSQLPasswordsEncoded, TzSettingsKey.tkAllBackups));
            return TzCommandError.tzcmOK;
        }

        /// <summary>
        /// Backs up one database to a temporary file and attaches it to the request. The target
        /// starts as a copy of this instance's first database. It is replaced by the calling
        /// client's database when that client's record is cached, then overridden column by column
        /// from the Settings row.
        /// </summary>
        internal async Task<TzCommandError> bllDBBackupAsync(CancellationToken token) {
            if (!IsSysLogin && !Access(TzAccessArea.DB_BACKUP, TzAccessMethod.tzamView))
                return TzCommandError.tzcmAccessDenied;
            ObbenixDB db = new ObbenixDB();
            if (InstanceSettings.DBSettings.Databases.Count > 0) {
                db.Import(InstanceSettings.DBSettings.Databases[0]);
            }
            // A cached client record switches the target to the database ID stored on it, dropping
            // the default copied above.
            if (ClientGUID != Guid.Empty) {
                var dr = TzSQLHelper.InternalClientCache[ClientGUID];
                if (dr != null)
                    db = ObbenixDB.FromID(dr[TzClientFrnFilter.client_DB].StringTrimValue);
            }
            bool withDocs = false;
            bool withCompression = false;
            DataTable dtSettings = ds_in.Tables["Settings"];
            if (dtSettings != null && dtSettings.Rows.Count > 0) {
                DataRow dr = dtSettings.Rows[0];
                if (dtSettings.Columns.Contains("withDocs"))
                    withDocs = (bool)dr["withDocs"];
                if (dtSettings.Columns.Contains("withCompression"))
                    withCompression = (bool)dr["withCompression"];
                // A dbSettings column is refused here with NotMatchParameters, after the two
                // option flags were read.
                if (dtSettings.Columns.Contains("dbSettings")) {
                    return TzCommandError.tzcmNotMatchParameters;
                }
                string instance = db.Instance;
                string database = db.Database;
                if (dtSettings.Columns.Contains("instance")) {
                    instance = (string)dr["instance"];
                }
                if (dtSettings.Columns.Contains("database")) {
                    database = (string)dr["database"];
                }

                if (dtSettings.Columns.Contains("login")) {
                    db.Login = (string)dr["login"];
                }
                if (dtSettings.Columns.Contains("password")) {
                    db.Password = (string)dr["password"];
                }
                if (dtSettings.Columns.Contains("sspi")) {
                    db.SSPI = (bool)dr["sspi"];
                }

                if (db.Instance != instance || db.Database != database) {
                    db.Instance = instance;
                    db.Database = database;
                }
            }

            // The temporary file is named after the database with a .backup extension. It is
            // written with remote paths not allowed, no subdirectory, overwrite on and zip off.
            string backupPath = TzTypesSettings.GetTempFileFullPath(db.Database + ".backup");
            var m = await DBBackupAsync(db, backupPath, false, null, true, false, false);
            if (m.Error == TzCommandError.tzcmOK) {
                var inputs = new System.Collections.Generic.List<string>();
                inputs.Add(backupPath);
                TzQueryAttachment attDocs;

                // With docs, the archive root folder returned for the current instance's archive
                // path joins the inputs when it is not empty.
                if (withDocs) {
                    var d = OnTransactionFileManager.ArchiveRootFolder(Server.Settings.Current.ArchivePath);
                    if (!string.IsNullOrEmpty(d)) {
                        inputs.Add(d);
                    }
                }
                // Compression swaps the extension (Sales.backup becomes Sales.zip), zips every
                // input into that file and deletes the inputs, so only the zip is attached.
                if (withCompression) {
                    backupPath = Path.ChangeExtension(backupPath, ".zip");
                    TzUtils.ZipAll(TzZipFilesAs.tzzfaAutomatic, inputs.ToArray(), backupPath);
                    TzUtils.DeleteFiles(inputs.ToArray());
                }
                // The attachment is marked removable unless the request is internal.
                attDocs = new TzQueryAttachment("backup", backupPath, false, 0);
                attDocs.removable = !IsInternal;
                sendQuery.Attachments.Add(attDocs);
            }else {
                // A failed backup leaves no temporary file behind.
                TzUtils.DeleteFile(backupPath);
            }

            return m.Error;
        }

        /// <summary>
        /// Lists the backup files found on disk, as backup messages, for each database of the given
        /// tree or, without one, of every instance, and returns the tree. Unlike the batch backup,
        /// Checked flags are not consulted.
        /// </summary>
        internal async Task<TzCommandError> bllDBRestoreBatchPrepareAsync(CancellationToken token) {
            if (!IsSysLogin && !Access(TzAccessArea.DB_BACKUP, TzAccessMethod.tzamManage))
                return TzCommandError.tzcmAccessDenied;
            DataTable dtSettings = ds_in.Tables["Settings"];
            TzDBSettings settings;
            if (dtSettings == null || dtSettings.Rows.Count != 1 || !dtSettings.Columns.Contains("dbSettings") || dtSettings.Rows[0].IsNull("dbSettings")) {
                settings = new TzDBSettings();
                foreach(var i in Server.Settings.Instances) {
                    settings.AddDatabases(i.DBSettings.Databases);
                }
            } else {
                settings = TzDBSettings.SettingsFromXML(dtSettings.Rows[0]["dbSettings"].ToString());
            }

            bool empty = true;
            foreach (ObbenixSQLServer s in settings.Servers) {
                    foreach (ObbenixDB db in s.Databases) {
                            empty = false;
                            db.Error = TzCommandError.tzcmOK;
                        // The folder is the database's first backup entry or, failing that, the
                        // server's backup path. An empty or missing folder marks the database with
                        // InvalidPath and moves on to the next one.
                        string path = db.Backups.FirstOrDefault();
                        if (string.IsNullOrEmpty(path)) {
                                path = s.BackupPath;
                            }
                        if (string.IsNullOrEmpty(path)) {
                            TZ_CI.AddErrorMessage(TzLocalization.CreateText(TzClientMessages.CID_InvalidServerBackupPath, "Backup path is empty: {0}", path), null, null);
                            db.Error = TzCommandError.tzcmInvalidPath;
                            continue;
                            }
                            if (!Directory.Exists(path)) {
                                TZ_CI.AddErrorMessage(TzLocalization.CreateText(TzClientMessages.CID_InvalidServerBackupPath, "Invalid backup path: {0}", path), null, null);
                                db.Error = TzCommandError.tzcmInvalidPath;
                                continue;
                            }
                            // Only files named after the database and ending in .backup are
                            // listed, oldest creation date first. Example: database Sales matches
                            // Sales.backup and Sales_1.backup.
                            string[] fs = Directory.GetFiles(path, db.Database + "*.backup");
                            var xfiles = new List<TzFileInfo>();
                            foreach (string f in fs)
                                xfiles.Add(new TzFileInfo(f));
                            var x = xfiles.OrderBy(e => e.CreatedDate);
                            xfiles = new List<TzFileInfo>(x);

                            foreach (TzFileInfo f in xfiles) {
                                TZ_CI.AddMessage(null, f.FullName, TzMessageResultType.tzmsgBackup);
                            }
                    }
            }
            // EmptyCommand only when the tree holds no database at all; databases with bad folders
            // still count.
            if (empty) {
                return TzCommandError.tzcmEmptyCommand;
            }
            DataTable dtOut = ds_out.Tables.Add("Result");
            dtOut.Columns.Add("dbSettings", typeof(string));
            dtOut.Rows.Add(settings.ToXML(TzSettingsKey.tkInstanceSettings, TzSettingsKey.tkSQLPasswordsEncoded, TzSettingsKey.tkAllBackups));
            return TzCommandError.tzcmOK;
        }

        /// <summary>
        /// Walks the same databases and backup files as the prepare step and, for each file oldest
        /// first, asks the client in an input box to confirm restoring it. Connection fields travel
        /// as hidden items and the password as an editable one. A hidden success checkbox carries
        /// back whether the restore completed.
        /// </summary>
        internal async Task<TzCommandError> bllDBRestoreBatchAsync(CancellationToken token) {
            var err = TzCommandError.tzcmOK;
            if (!IsSysLogin && !Access(TzAccessArea.DB_BACKUP, TzAccessMethod.tzamManage))
                return TzCommandError.tzcmAccessDenied;
            DataTable dtSettings = ds_in.Tables["Settings"];
            TzDBSettings settings;
            if (dtSettings == null || dtSettings.Rows.Count != 1 || !dtSettings.Columns.Contains("dbSettings") || dtSettings.Rows[0].IsNull("dbSettings")) {
                settings = new TzDBSettings();
                foreach (var i in Server.Settings.Instances) {
                    settings.AddDatabases(i.DBSettings.Databases);
                }
            } else {
                settings = TzDBSettings.SettingsFromXML(dtSettings.Rows[0]["dbSettings"].ToString());
            }

            bool empty = true;
            foreach (ObbenixSQLServer s in settings.Servers) {
                foreach (ObbenixDB db in s.Databases) {
                    empty = false;
                    db.Error = TzCommandError.tzcmOK;
                    string paths = db.Backups.FirstOrDefault();
                    if (string.IsNullOrEmpty(paths)) {
                        paths = s.BackupPath;
                    }
                    if (string.IsNullOrEmpty(paths)) {
                        TZ_CI.AddErrorMessage(TzLocalization.CreateText(TzClientMessages.CID_InvalidServerBackupPath, "Backup path is empty: {0}", paths), null, null);
                        db.Error = TzCommandError.tzcmInvalidPath;
                        continue;
                    }
                    if (!Directory.Exists(paths)) {
                        TZ_CI.AddErrorMessage(TzLocalization.CreateText(TzClientMessages.CID_InvalidServerBackupPath, "Invalid backup path: {0}", paths), null, null);
                        db.Error = TzCommandError.tzcmInvalidPath;
                        continue;
                    }
                    string[] fs = Directory.GetFiles(paths, db.Database + "*.backup");
                    var xfiles = new List<TzFileInfo>();
                    foreach (string f in fs)
                        xfiles.Add(new TzFileInfo(f));
                    var x = xfiles.OrderBy(e => e.CreatedDate);
                    xfiles = new List<TzFileInfo>(x);

                    foreach (TzFileInfo f in xfiles) {
                        db.ID = null;
                        TzInputBox tzvar = new TzInputBox();

                        TzInputBoxItem item_instance = new TzInputBoxItem {
                            ObjectValue = db.Instance,
                            ReturnResultType = ParamType.ptString,
                            VarType = TzInputBoxType.tspText,
                            Visible = false
                        };
                        TzInputBoxItem item_database = new TzInputBoxItem {
                            ObjectValue = db.Database,
                            ReturnResultType = ParamType.ptString,
                            VarType = TzInputBoxType.tspText,
                            Visible = false
                        };
                        TzInputBoxItem item_login = new TzInputBoxItem {
                            ObjectValue = db.Login,
                            ReturnResultType = ParamType.ptString,
                            VarType = TzInputBoxType.tspText,
                            Visible = false
                        };
                        TzInputBoxItem item_password = new TzInputBoxItem {
                            ObjectValue = db.Password,
                            ReturnResultType = ParamType.ptString,
                            VarType = TzInputBoxType.tspPassword,
                            MaxSize = 60,
                            Size = InputBoxItemSizeType.tsSmall,
                            ReadOnly = null
                        };
                        TzInputBoxItem item_sspi = new TzInputBoxItem {
                            ObjectValue = db.SSPI,
                            ReturnResultType = ParamType.ptBoolean,
                            VarType = TzInputBoxType.tspCheckBox,
                            Visible = false
                        };
                        TzInputBoxItem item_createSuccess = new TzInputBoxItem {
                            ObjectValue = false,
                            ReturnResultType = ParamType.ptBoolean,
                            VarType = TzInputBoxType.tspCheckBox,
                            Visible = false
                        };
                        // The prompt names instance/database, then asks to confirm the file's full
                        // path.
                        var message = string.Concat(
                            Messages.DatabaseDetails,
                            db.Instance,
                            "/",
                            db.Database,
                            Environment.NewLine + Environment.NewLine,
                            TzLocalization.cLocalizedText(TzClientMessages.CID_RestoreBackupConfirm, "Do you confirm restoring {0}?", f.FullName),
                            Environment.NewLine
                        );

                        tzvar.Add(message, item_instance);
                        tzvar.Add(null, item_database);
                        tzvar.Add(TzLocalization.cLocalizedText(TzClientMessages.CID_DBVerifyInputLoginName, "Login Name"), item_login);
                        tzvar.Add(TzLocalization.cLocalizedText(TzClientMessages.CID_DBVerifyInputPassword, "Password"), item_password);
                        tzvar.Add(TzLocalization.cLocalizedText(TzClientMessages.CID_DBVerifyInputSSPI, "Use Windows Authentication"), item_sspi);
                        tzvar.Add(TzLocalization.cLocalizedText(TzClientMessages.CID_TOPALDBCreationSuccess, "Restore To Database Compleat"), item_createSuccess);
                        // The request's Settings row uses the column names bllDBRestoreAsync reads
                        // (instance, database, login, password, sspi). The file path travels as an
                        // attachment coded tempdomain, which that handler looks for.
                        TzQuery q = CreateQuery(TzCommand.tzRESTOREBATCHREQUEST);
                        DataTable request = q.DS.Tables.Add("Settings");
                        foreach (string column in new[] { "instance", "database", "login", "password" })
                            request.Columns.Add(column, typeof(string));
                        request.Columns.Add("sspi", typeof(bool));
                        q.DS.Tables[0].Rows.Add(new object[] { db.Instance, db.Database, db.Login, db.Password, db.SSPI });
                        tzvar.Attachments.Add(new TzQueryAttachment("tempdomain", f.FullName));
                        // A false return ends the batch and returns err.
                        if (!SendQueryInputBox(q, tzvar, item_password, out _)) {
                            if (err == TzCommandError.tzcmInvalidOperation)
                                return TzCommandError.tzcmOK;
                            return err;
                        }
                        err = TzCommandError.tzcmOK;
                        // Assigns and tests at once: empty becomes true when the success box came
                        // back unticked, which stops this database's files. After the file loop,
                        // empty false ends this server's databases and moves to the next server,
                        // and empty true moves to the next database.
                        if (empty = (bool)item_createSuccess.ObjectValue == false)
                            break;
                    }
                    if (!empty)
                        break;
                }
            }
            // EmptyCommand when the tree had no database, or when an unticked answer was the last
            // thing to set empty.
            if (empty) {
                return TzCommandError.tzcmEmptyCommand;
            }
            return TzCommandError.tzcmOK;
        }

        /// <summary>
        /// Restores one database from a backup file attached under the code tempdomain or from a
        /// file named in the Settings row. The restore runs directly, or after the user confirms
        /// when a BackupInfo table supplies the target names.
        /// </summary>
        internal async Task<TzCommandError> bllDBRestoreAsync(CancellationToken token) {
            if (!IsSysLogin && !Access(TzAccessArea.DB_BACKUP, TzAccessMethod.tzamManage))
                return TzCommandError.tzcmAccessDenied;
            string externalBackupPath = null;

            // The request must hold exactly one table with exactly one row.
            if (ds_in.Tables.Count != 1 || ds_in.Tables[0].Rows.Count != 1) {
                return TzCommandError.tzcmInvalidParameters;
            }
            DataRow dr_Settings = ds_in.Tables["Settings"].Rows[0];
            string path;
            string instance = (string)dr_Settings["instance"];
            string login = (string)dr_Settings["login"];
            string password = (string)dr_Settings["password"];
            string database = (string)dr_Settings["database"];
            bool sspi = (bool)dr_Settings["sspi"];

            // With a BackupFile table the attached tempdomain path is required; without that
            // attachment the result is FileNotFound.
            if (sendQuery != null && ds_in.Tables.Contains("BackupFile")) {
                foreach (TzQueryAttachment att in sendQuery.Attachments) {
                    if (att.code == "tempdomain") {
                        externalBackupPath = att.Path;
                        break;
                    }

                }
                if (string.IsNullOrEmpty(externalBackupPath)) {
                    return TzCommandError.tzcmFileNotFound;
                }
            }

            ObbenixDB db = new ObbenixDB { Login = login, Password = password, Instance = instance, Database = database, SSPI = sspi };

            if (!string.IsNullOrEmpty(externalBackupPath)) {
                path = externalBackupPath;
            } else {
                // Without an attachment the folder comes from the descriptor's first backup entry
                // or, failing that, from BackupPath after cFillMasterDB. A folder that does not
                // exist gives FileNotFound.
                path = db.Backups.FirstOrDefault();
                if (string.IsNullOrEmpty(path)) {
                    TzSQLHelper.cFillMasterDB(db, default);
                    path = db.BackupPath;
                }
                if (string.IsNullOrEmpty(path)) {
                    return TzCommandError.tzcmOutOfMemory;
                }
                if (!Directory.Exists(path)) {
                    return TzCommandError.tzcmFileNotFound;
                }
                if (string.IsNullOrEmpty(db.Backups.FirstOrDefault()) == true)
                    db.Backups.Add(Path.Combine(path, ((string)dr_Settings["file"])));
                // The file column is joined to the folder, and if that file does not exist the
                // column is tried as a path of its own. Example: folder /b and file x.backup try
                // /b/x.backup, then x.backup.
                path = Path.Combine(path, ((string)dr_Settings["file"]));
                if (!File.Exists(path)) {
                    if (File.Exists(((string)dr_Settings["file"])))
                        path = (string)dr_Settings["file"];
                    else
                        return TzCommandError.tzcmFileNotFound;
                }
            }
            // Only the first non-null BackupInfo row is used. It gives the database a new
            // sequential ID and supplies the database, company and instance names for the
            // confirmed restore.
            DataTable dt = ds_in.Tables["BackupInfo"];
            if (dt != null) {
                foreach (DataRow dr in dt.Rows) {
                    if (dr == null) continue;
                    db.ID = IxtaVik.TzGUIDExt.CreateSequentialGuid(2024, 12, 6).AsStringLowerClean();
                    return RestoreObbenixDBWithConfirmation(path, (string)dr["databaseName"], (string)dr["companyName"], (string)dr["instance"], db).Result;
                }
            }
            // Without BackupInfo the file is restored straight into the named database.
            return RestoreObbenixDB(path, db).Result;
        }

        /// <summary>
        /// Deletes the database registered under the instance and database names, using the
        /// request's credentials, then removes it from that instance's settings and saves them. An
        /// unregistered database gives NoContent and a failed delete gives InvalidPath, both
        /// without touching the settings.
        /// </summary>
        internal async Task<TzCommandError> bllDBDeleteAsync(CancellationToken token) {
            if (!IsSysLogin && !Access(TzAccessArea.DB_BACKUP, TzAccessMethod.tzamManage))
                return TzCommandError.tzcmAccessDenied;
            DataRow dr_Settings = ds_in.Tables["Settings"].Rows[0];
            string instance = (string)dr_Settings["instance"];
            string login = (string)dr_Settings["login"];
            string password = (string)dr_Settings["password"];
            string database = (string)dr_Settings["database"];
            bool sspi = (bool)dr_Settings["sspi"];
            ObbenixDB db = ObbenixDB.Get(instance, database);
            if (db == null) {
                return TzCommandError.tzcmNoContent;
            }
            db.Login = login;
            db.Password = password;
            db.SSPI = sspi;
            if ((await DBDeleteAsync(db)).Error != TzCommandError._NoError) {
                return TzCommandError.tzcmInvalidPath;
            }
            ObbenixInstance obbenixInstance = Server.Settings.GetInstanceByName(instance);
            obbenixInstance.RemoveDatabase(db.ID);
            SettingsProviderExtension.SaveInstanceSettings(ServerServiceLocator.SettingsProvider, obbenixInstance, OnServerSettingsChanged);
            return TzCommandError.tzcmOK;
        }

        /// <summary>The restore of a backup file into the database (on its SQL server); an error's message goes to the answer.</summary>
        private async Task<TzCommandError> RestoreObbenixDB(string backupFile, ObbenixDB db) {
            // Any message DBRestoreAsync returns goes to the reply, on success as well as on
            // failure.
            CommandErrorMessage report = await DBRestoreAsync(db, backupFile, true);
            if (!string.IsNullOrEmpty(report.Message))
                AddErrorMessage(report.Message);
            return report.Error;
        }

        /// <summary>
        /// The restore into the named database once the user has confirmed it in an input box (the
        /// database, the company and the backup file named); ConfirmWasCanceled when not confirmed.
        /// </summary>
        private async Task<TzCommandError> RestoreObbenixDBWithConfirmation(string backupFile, string databaseName, string companyName, string instance, ObbenixDB db) {
            // The database name from the confirmation always replaces the descriptor's; the
            // instance does only when one is given.
            db.Database = databaseName;
            if (!string.IsNullOrEmpty(instance))
                db.Instance = instance;
            var inputBox = new TzInputBox();
            var confirm = new TzInputBoxItem { ObjectValue = false, ReturnResultType = ParamType.ptBoolean, VarType = TzInputBoxType.tspCheckBox };
            inputBox.Add(string.Concat(Messages.DatabaseDetails, db.Instance, "/", db.Database, Environment.NewLine, companyName, Environment.NewLine,
                TzLocalization.cLocalizedText(TzClientMessages.CID_RestoreBackupConfirm, "Do you confirm restoring {0}?", backupFile)), confirm);
            // A send that does not succeed returns the error it reported; otherwise the checkbox
            // holds the user's answer.
            using (TzQuery q = CreateQuery(TzCommand.DBRestore)) {
                if (!SendQueryInputBox(q, inputBox, confirm, out TzCommandError err))
                    return err;
            }
            // An unticked box ends with ConfirmWasCanceled and no restore.
            if (!(bool)confirm.ObjectValue)
                return TzCommandError.ConfirmWasCanceled;
            return await RestoreObbenixDB(backupFile, db);
        }

        /// <summary>The texts of the database admin questions.</summary>
        private static class Messages {
            /// <summary>
            /// Built on each read through the localization lookup, with an English default.
            /// </summary>
            internal static string DatabaseDetails => TzLocalization.CreateText(TzClientMessages.CID_DatabaseDetails, "Database: ");
        }

        #endregion
    }
    #endregion
}
