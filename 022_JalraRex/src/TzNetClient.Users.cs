/*
 * Assigns and removes user-to-client links, deletes user accounts and user groups, saves per-user
 * and per-user-client configuration, creates per-user fiscal-year rows, and stores or reads user
 * and system certificates. Each bll method reads its input from the request DataSet (ds_in or the
 * passed set), changes database rows through a TzDBManager taken from sqlHelper or newly built,
 * and keeps sqlHelper's caches in step with those changes. bllSetUsedClient relies on
 * CreateUserFiscalYear_by_FiscalYear to give every user of a newly linked client a row for each
 * fiscal year. Results go back as TzCommandError codes, and some methods also add tables to the
 * output set.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using JalraRex.MasterDB;
using IxtaVik;
using UserAccount = JalraRex.MasterDB.UserAccount;
namespace JalraRex {
    public partial class TzNetClient : INetClient {
        #region User Client
        /// <summary>
        /// Handles each UserClient input row in turn, and the first failing check ends the whole
        /// batch. When netClients is given, the connected clients that need a refresh are added to
        /// it and no push is sent. Otherwise each of them gets SendGlobalClients at once.
        /// </summary>
        internal TzCommandError bllSetUsedClient(DataSet ds, List<INetClient> netClients = null) {
            // With no rows, nothing is touched, so no default client, notification or
            // database-info refresh happens.
            var table = new TzDataTable(TzTable.UserClient, ds);
            if (table.Rows.Count == 0)
            {
                return TzCommandError.c_ok;
            }

            // dbIDs collects every database touched so that their info is reloaded once, after the
            // loop. usedClients keys logins without regard to case.
            var dbIDs = new HashSet<string>();
            var usedClients = new Dictionary<string, Guid>(StringComparer.OrdinalIgnoreCase);
            foreach (TzDataRow row in table.Rows)
            {
                // createNewIfNotExist selects between linking the user to the client (true) and
                // unlinking it (false).
                var login = row[TzUserClientFrnFilter.userLogin].StringTrimValue;
                var addIfNeed = row[TzUserClientFrnFilter.createNewIfNotExist].BooleanValue;
                var clientGUID = row[TzUserClientFrnFilter.clientGUID].GuidValue;
                var clientRow = sqlHelper.ClientCache[clientGUID];
                if (clientRow is null)
                {
                    TzServer.LogMessage((string)null, String.Format("Client GUID={0} not found", clientGUID));
                    return TzCommandError.c_record_not_exists; //Client not found
                }

                // Only the first client GUID seen for a login is kept. Later rows for the same
                // login do not replace it, so that first GUID is what SetDefaultClient receives.
                if (!usedClients.ContainsKey(login))
                {
                    usedClients.Add(login, clientGUID);
                }
                var clientId = clientRow.ID;
                var dbID = clientRow[TzClientFrnFilter.dbID].StringTrimValue;
                dbIDs.Add(dbID);
                // The SQL context is switched to the database that owns this client before any
                // user or link lookup, so the following DBM calls work against that database.
                var coopInstance = InstanceSettings.DBSettings[dbID];
                err = sqlHelper.InitSQL(coopInstance);
                if (err != TzCommandError.c_ok)
                    return err;
                var userRow = sqlHelper.FindUser(login, dbID);
                if (userRow == null)
                {
                    if (addIfNeed) //Add user
                    {
                        // A missing user is created only in link mode. In unlink mode the lookup
                        // falls back to FindUser without a database id.
                        err = sqlHelper.GetUserOrCreate(login, dbID, out userRow);
                        if (err != TzCommandError.c_ok)
                            return err;
                    }
                    else
                        userRow = sqlHelper.FindUser(login);
                }
                if (userRow == null)
                {
                    TzServer.LogMessage((string)null, "User login=" + login + " not found");
                    return TzCommandError.c_record_not_exists; // UserLogin not found
                }
                // Looks up the links for this login, client and database. More than one is treated
                // as a data error that stops the batch.
                var userClientRows = sqlHelper.UserClientCache.FindUserClients(login, clientGUID, dbID).OrderByDescending(x => x[TzUserClientFilter.lastWorkingDate].DateTimeValue).ToList();
                if (userClientRows.Count > 1)
                {
                    TzServer.LogMessage((string)null, String.Format("UserClient duplicated rows. Count={0}, User={1}, Client GUID={2}", userClientRows.Count, login, clientGUID));
                    return TzCommandError.c_batch_error;
                }
                if (userClientRows.Count == 1)
                {
                    // Link mode with an existing link has nothing to do and continues at once, so
                    // it also skips the license check below.
                    var userClientId = userClientRows[0].ID;
                    if (addIfNeed)
                        continue;
                    var dbm = sqlHelper.DBM;
                    dbm.Table = TzTable.ObbenixUserClient;
                    // Unlink mode deletes the link row, then the user's fiscal-year rows for the
                    // client's numeric ID, then updates the cache entry.
                    dbm.Criteria.Add(TzUserClientFilter.ID, TzSQLOperator.Equal, userClientId);
                    err = dbm.dbDelete();
                    if (err != TzCommandError.c_ok)
                        return err;

                    dbm.Table = TzTable.ObbenixUserFiscalYear;
                    dbm.Criteria.Add(TzUserFiscalYearFrnFilter.userLogin, TzSQLOperator.Equal, login);
                    dbm.Criteria.Add(TzUserFiscalYearFrnFilter.FID, TzSQLOperator.Equal, clientId);
                    err = dbm.dbDelete();
                    if (err != TzCommandError.c_ok)
                        return err;
                    sqlHelper.UserClientCache.Refresh(userClientRows[0], true);
                    // After an unlink, the license check below receives an empty client GUID
                    // instead of the client that was removed.
                    clientGUID = Guid.Empty;
                }

                else //count == 0
                {
                    // Unlink mode with no existing link continues without a change or a license
                    // check.
                    if (!addIfNeed)
                        continue;

                    if (userRow == null)
                        return TzCommandError.c_record_not_exists;
                    var fiscalYearId = -1;
                    var vatPeriodId = -1;
                    var userGroupFid = -1;
                    // The client's fiscal years are ordered by begin date. The first one that ends
                    // after today is picked, and when none does, the latest one is used. For
                    // example, with years ending in the past and one ending later this year, the
                    // later one is chosen.
                    var orderedFiscalYearRows = sqlHelper.ClientCache.FiscalYears
                        .Where(fy => fy[TzFiscalYearFrnFilter.clientGUID].GuidValue == clientGUID)
                        .OrderBy(fy => fy[TzFiscalYearFilter.beginDate].DateValue);
                    var fiscalYearRow = orderedFiscalYearRows
                        .Where(fy => fy[TzFiscalYearFilter.endDate].DateValue > DateTime.Today)
                        .FirstOrDefault();
                    if (fiscalYearRow is null)
                        fiscalYearRow = orderedFiscalYearRows.LastOrDefault();

                    // The working date is today clamped into the chosen year. If the year starts
                    // after today, its begin date is used. If it ended on or before today, its end
                    // date is used. With no fiscal year, both ids stay at -1 and today is kept.
                    var date = DateTime.Today;
                    if (fiscalYearRow is not null)
                    {
                        fiscalYearId = fiscalYearRow.ID;
                        var bDate = fiscalYearRow[TzFiscalYearFilter.beginDate].DateValue;
                        var eDate = fiscalYearRow[TzFiscalYearFilter.endDate].DateValue;
                        if (DateTime.Today <= bDate)
                            date = bDate;
                        else if (DateTime.Today >= eDate)
                            date = eDate;
                    }

                    // Picks the earliest-starting VAT period of the client whose start and end
                    // dates include the working date. If none matches, vatPeriodId stays at -1.
                    var vatRow = sqlHelper.ClientCache.VATPeriods
                        .Where(vp => vp[TzVATPeriodFrnFilter.FID].GuidValue == clientGUID)
                        .OrderBy(vp => vp[TzVATPeriodFilter.startDate].DateValue)
                        .Where(vp => date >= vp[TzVATPeriodFilter.startDate].DateValue && date <= vp[TzVATPeriodFrnFilter.endDate].DateValue)
                        .FirstOrDefault();
                    if (vatRow is not null)
                        vatPeriodId = vatRow.ID;

                    // Reads the client's default user group from IsDefault. A database without
                    // that row stops the batch with c_batch_error.
                    var dbm = sqlHelper.DBM;
                    dbm.Table = TzTable.IsDefault;
                    dbm.SelFlt = dbm.SelFlt.Empty | TzIsDefaultFilter.userGroupFID;
                    dbm.Criteria.Add(TzIsDefaultFilter.clientID, TzSQLOperator.Equal, clientId);
                    var tableUG = (TzDataTable)null;
                    err = dbm.dbSelect(out tableUG);
                    if (err != TzCommandError.c_ok)
                        return err;
                    if (tableUG.Rows.Count == 0)
                    {
                        TzServer.LogMessage((string)null, "IsDefault not exist in database '" + dbID + "'");
                        return TzCommandError.c_batch_error;
                    }
                    userGroupFid = tableUG.Rows[0][TzIsDefaultFilter.userGroupFID].IntValue;
                    dbm.Table = TzTable.ObbenixUserClient;
                    dbm.AutoSetDBID = true;
                    dbm.DataRow[TzUserClientFilter.userID].Value = userRow.userID;
                    dbm.DataRow[TzUserClientFilter.clientID].Value = clientId;
                    dbm.DataRow[TzUserClientFilter.fiscalYearFID].Value = fiscalYearId;
                    dbm.DataRow[TzUserClientFilter.vatPeriodFID].Value = vatPeriodId;
                    dbm.DataRow[TzUserClientFilter.userGroupFID].Value = userGroupFid;
                    // lastWorkingDate starts at the smallest value SQL Server's datetime type
                    // accepts, so a new link sorts last among links ordered by that date.
                    dbm.DataRow[TzUserClientFilter.lastWorkingDate].Value = System.Data.SqlTypes.SqlDateTime.MinValue.Value;
                    dbm.SelFlt = dbm.SelFlt.All;
                    dbm.FrnFlt = dbm.FrnFlt.All;
                    var dtUC = (TzDataTable)null;

                    // A failed link insert is only logged. The error is reset to c_ok, the cache
                    // is not updated, and the fiscal-year step still runs.
                    err = dbm.dbInsert(out dtUC);
                    if (err != TzCommandError.c_ok)
                    {
                        TzServer.LogMessage((string)null, "bllSetUsedClient.Insert UserClient err: " + err.ToString());
                        err = TzCommandError.c_ok;
                    }
                    else
                        sqlHelper.UserClientCache.Refresh(dtUC.Rows[0], false);

                    // Makes sure every user linked to this client has a user fiscal-year row for
                    // each of the client's fiscal years. The first error from that step ends the
                    // batch.
                    foreach (var fyRow in orderedFiscalYearRows)
                    {
                        int useFiscalYearId;
                        err = CreateUserFiscalYear_by_FiscalYear(fyRow.ID, out useFiscalYearId);
                        if (err != TzCommandError.c_ok)
                            return err;
                    }
                }

                //Check user license
                err = CheckClientFeatures(userRow.licenseName, sqlHelper, clientGUID);

                if (err != TzCommandError.c_ok)
                {
                    TzServer.LogMessage((string)null, "CheckClientFeatures err: " + err.ToString());
                    err = TzCommandError.c_ok;
                }
            }

            // Runs only after all rows succeed. It sets each login's default client and finds
            // every connected network client that uses that login. Errors from SetDefaultClient
            // are logged and ignored.
            foreach (var login in usedClients.Keys)
            {
                var clientId = usedClients[login];
                err = SetDefaultClient(ref clientId, login);
                if (err != TzCommandError.c_ok)
                {
                    TzServer.LogMessage((string)null, "SetDefaultClient err: " + err.ToString());
                    err = TzCommandError.c_ok;
                }

                var netClientsUsingUser = Server.FindAllClientsByUserID(login);
                foreach (var nc in netClientsUsingUser)
                {
                    if (netClients != null)
                        netClients.Add(nc);
                    else
                        nc.SendGlobalClients(this);
                }
            }
            // Reloads the stored info of each touched database once, so its cached user data
            // matches the changes made above.
            foreach (var dbid in dbIDs)
            {
                var coopDB = sqlHelper.GetDB(dbid, true, false, false);
                GetDBInfo(ref coopDB);
            }
            return TzCommandError.c_ok;
        }
        #endregion

        #region User Account
        /// <summary>
        /// Expects one UserAccount row with a login. It refuses to delete the last admin or a user
        /// who is logged in, then removes the user from each database before removing the account
        /// record.
        /// </summary>
        internal TzCommandError bllDeleteUserAccount() {
            var err = CheckOnInputValues(ds_in, "UserAccount", 1, new object[] { "login", "System.String", -1 });
            if (err != TzCommandError.c_ok)
                return err;
            var dt = ds_in.Tables["UserAccount"];
            var strLogin = (string)dt.Rows[0]["login"];
            UserAccount user = sqlHelper.UserService.GetUser(strLogin);
            if (user == null)
                return TzCommandError.c_record_not_exists;
            // An admin may be deleted only if at least one other active admin exists that does not
            // use a group license. Otherwise c_CantDeleteLastAdmin is returned.
            if ((user.IsAdmin
                && sqlHelper.UserAccounts.FindAll(x => !x.IsLogin(strLogin) && x.IsAdmin && !x.isInactive && !x.useGroupLicense).Count == 0)
                )
                return TzCommandError.c_CantDeleteLastAdmin; //can't delete last admin account
            if (Server.CheckIsLogined(strLogin))
            {
                return TzCommandError.c_CantDeleteLoginedUser; //can't delete user while he is working
            }


            // Gets the per-database user records for this login. The first failed delete stops the
            // loop, which leaves databases handled earlier already changed.
            var users = sqlHelper.GetDBUsersByLogin(
                strLogin,
                true);
            foreach (var u in users)
            {
                err = DeleteUserAccount(u);
                if (err != TzCommandError.c_ok)
                    return err;
                var coopDB = sqlHelper.GetDB(u.dbID, true, false, false);
                GetDBInfo(ref coopDB);
            }

            // The output row is built from the full primary column set with the password hash,
            // salt, config and MFA secret columns toggled out, so those columns are not sent back.
            user = sqlHelper.DeleteUser(strLogin, null, users);
            AddOutTable(user.Row.ExportToDataTable(user.Row.TableInfo.FilterPrimary.All
                ^ TzUserAccountFilter.passwordHash
                ^ TzUserAccountFilter.passwordSalt
                ^ TzUserAccountFilter.config
                ^ TzUserAccountFilter.mfaSecret));
            return TzCommandError.c_ok;
        }
        #endregion

        #region User Group
        /// <summary>
        /// Deletes a user group by name from every database that has it, then from the shared group
        /// list. System groups and groups still assigned to any account are refused.
        /// </summary>
        internal TzCommandError bllDeleteUserGroup() {
            TzCommandError err = TzCommandError.c_ok;
            var tableName = TzTable.ObbenixUserGroup;

            err = TzDataManager.CheckInputValues(this, tableName, 1,
                TzFilter.EmptyFilter |
                TzUserGroupFilter.userGroupName);
            if (err != TzCommandError.c_ok)
                return err;

            var dataTable = GetDataTableIn(tableName);
            var row = new TzDataRow(dataTable.Rows[0]);
            var userGroupName = row[TzUserGroupFilter.userGroupName].StringTrimValue;

            var defGr = sqlHelper.UserGroupService.GetUserGroup(userGroupName);
            if (defGr == null)
                return TzCommandError.c_record_not_exists;

            if (defGr.isSystem)
                return TzCommandError.c_system_record_cant_delete;

            // Any account whose group name matches without regard to case blocks the delete with
            // c_user_group_in_use.
            if (sqlHelper.UserAccounts.Where(x => x.userGroupName.EqualNoCase(userGroupName)).ToList().Count > 0)
                return TzCommandError.c_user_group_in_use;

            var allGroups = sqlHelper.GetDBUserGroupsByName(userGroupName, true);

            foreach (var ug in allGroups)
            {
                // Each database's SQL context is opened before its row is deleted. The first
                // failure stops the loop, so databases handled earlier stay changed.
                var coopDB = InstanceSettings.DBSettings[ug.dbID];
                err = sqlHelper.InitSQL(coopDB);
                if (err != TzCommandError.c_ok)
                    return err;

                var dbManager = sqlHelper.DBM;
                dbManager.Table = TzTable.ObbenixUserGroup;
                dbManager.Criteria.Add(TzUserGroupFilter.ID, TzSQLOperator.Equal, ug.userGroupID);
                err = dbManager.dbDelete();
                if (err != TzCommandError.c_ok)
                    return err;

                // TzRemover records the removed group row in ds_out for the caller. After that the
                // per-database cache entry is dropped.
                var tDel = new TzRemover(ug.Row.ExportToDataTable());
                err = tDel.Remove(this, ds_out);
                if (err != TzCommandError.c_ok)
                    return err;

                sqlHelper.DeleteUserGroup(ug.name, ug.dbID, null, false);
            }
            // The shared group entry is removed only after every per-database copy is gone, and
            // its row is returned in the output.
            sqlHelper.DeleteUserGroup(defGr.name, null, null, true);

            AddOutTable(defGr.Row.ExportToDataTable());
            return TzCommandError.c_ok;
        }
        #endregion

        #region User Configuration
        /// <summary>
        /// Saves the user-level config first and the user-client config second. If the first fails,
        /// the second is not tried.
        /// </summary>
        internal TzCommandError bllSaveUserConfig()
        {
            var err = SaveUserConfig();
            if (err != TzCommandError.c_ok)
                return err;

            err = SaveUserClientConfig();
            return err;
        }
        /// <summary>
        /// The config string is optional. If the User table with userConfigString is absent or
        /// invalid, nothing is saved and c_ok is returned.
        /// </summary>
        internal TzCommandError SaveUserConfig()
        {
            var err = TzCommandError.c_ok;
            var inDs = this.ds_in;
            var outDs = this.ds_out;
            if (CheckOnInputValues(inDs, "User", 1, new object[] { "userConfigString", "System.String", -1 }) == TzCommandError.c_ok)
            {
                var userConfigString = (string)inDs.Tables["User"].Rows[0]["userConfigString"];
                // If the current login has no account, the method returns c_mfa_error_response.
                // Otherwise only the config column is written, holding the zipped string.
                var u = sqlHelper.UserService.GetUser(this.Login);
                if(u == null)
                    return TzCommandError.c_mfa_error_response;

                u.config = TzUtils.Zip(userConfigString);
                err = sqlHelper.UserService.SaveUser(u, TzFilter.EmptyFilter | TzUserAccountFilter.config, false);
                return err;
            }
            return err;
        }
        /// <summary>
        /// Skips the save when the session has no current client. The zipped string is written to
        /// the cached link row, if one exists, and to the database row matched by the session's
        /// UserID and ClientID.
        /// </summary>
        internal TzCommandError SaveUserClientConfig()
        {
            var err = TzCommandError.c_ok;
            if (ClientGUID == Guid.Empty)
            {
                return err;
            }
            var dbm = new TzDBManager(this);
            var inDs = this.ds_in;
            var outDs = this.ds_out;
            if (CheckOnInputValues(inDs, "User", 1, new object[] { "userClientConfigString", "System.String", -1 }) == TzCommandError.c_ok)
            {
                var userClientConfig = TzUtils.Zip((string)inDs.Tables["User"].Rows[0]["userClientConfigString"]);
                var uc = sqlHelper.FindUserClient(Login, ClientGUID);
                if (uc is not null)
                {
                    uc[TzUserClientFilter.userClientConfig].Value = userClientConfig;
                }
                var reqTable = (DataTable)null;
                dbm.Table = TzTable.ObbenixUserClient;
                dbm.CommandTimeout = 30;
                // UpdFlt limits the update to the config column, so the other link fields stay as
                // they are. The query may run for up to 30 seconds.
                dbm.DataRow[TzUserClientFilter.userClientConfig].Value = userClientConfig;
                dbm.UpdFlt = dbm.UpdFlt.Empty | TzUserClientFilter.userClientConfig;
                dbm.Criteria.Add(TzUserClientFilter.userID, TzSQLOperator.Equal, UserID);
                dbm.Criteria.Add(TzUserClientFilter.clientID, TzSQLOperator.Equal, ClientID);
                err = dbm.dbUpdate(out reqTable);
                return err;
            }
            return err;
        }
        /// <summary>
        /// Makes sure each user linked to the fiscal year's client has a user fiscal-year row.
        /// Existing rows are left unchanged. userFiscalYearID returns the row id for the session's
        /// own user, or -1 when that user is not linked.
        /// </summary>
        internal TzCommandError CreateUserFiscalYear_by_FiscalYear(int fiscalYearID, out int userFiscalYearID) {
            var err = TzCommandError.c_ok;
            var dbm = new TzDBManager(this);
            userFiscalYearID = -1;
            var ty = (TzDataTable)null;
            dbm.Table = TzTable.ObbenixFiscalYear;
            dbm.SelFlt = dbm.SelFlt.Empty | TzFiscalYearFilter.isCurrent;
            dbm.Criteria.Add(TzFiscalYearFilter.ID, TzSQLOperator.Equal, fiscalYearID);
            err = dbm.dbSelect(out ty);
            if (err != TzCommandError.c_ok)
                return err;
            // Reads the first selected row without checking the count, so the fiscal year id must
            // exist.
            var isCurrent = ty.Rows[0][TzFiscalYearFilter.isCurrent].IntValue;

            var tuse = (TzDataTable)null;
            dbm.Table = TzTable.ObbenixUserClient;
            dbm.SelFlt = dbm.SelFlt.Empty | TzUserClientFilter.userID;
            // The client is found through the cached fiscal year's client GUID. If the year or its
            // client is not in the cache, the session's current ClientID is used.
            var fyCacheRow = sqlHelper.ClientCache.FiscalYears.FirstOrDefault(fy => fy.ID == fiscalYearID);
            var fyClientRow = fyCacheRow is null ? null : sqlHelper.ClientCache[fyCacheRow[TzFiscalYearFrnFilter.clientGUID].GuidValue];
            var targetClientId = fyClientRow is null ? ClientID : fyClientRow.ID;
            dbm.Criteria.Add(TzUserClientFilter.clientID, TzSQLOperator.Equal, targetClientId);
            err = dbm.dbSelect(out tuse);
            if (err != TzCommandError.c_ok)
                return err;
            foreach (TzDataRow _r in tuse.Rows)
            {
                var userId = _r[TzUserClientFilter.userID].IntValue;

                dbm.Table = TzTable.ObbenixUserFiscalYear;
                dbm.SelFlt = dbm.SelFlt.Empty | TzUserFiscalYearFilter.ID;
                dbm.Criteria.Add(TzUserFiscalYearFilter.userID, TzSQLOperator.Equal, userId);
                dbm.Criteria.Add(TzUserFiscalYearFilter.FiscalYearFID, TzSQLOperator.Equal, fiscalYearID);
                var dtUserFiscalYear = (TzDataTable)null;
                err = dbm.dbSelect(out dtUserFiscalYear);
                if (err != TzCommandError.c_ok)
                    return err;
                // Only users without a row get one. The isDefault flag and every
                // authorization-date field are set to the fiscal year's isCurrent value.
                if (dtUserFiscalYear.Rows.Count == 0)
                {
                    dtUserFiscalYear = null;
                    dbm.Table = TzTable.ObbenixUserFiscalYear;
                    dbm.SelFlt = dbm.SelFlt.Empty | TzUserFiscalYearFilter.ID;
                    dbm.DataRow[TzUserFiscalYearFilter.FiscalYearFID].Value = fiscalYearID;
                    dbm.DataRow[TzUserFiscalYearFilter.userID].Value = userId;
                    dbm.DataRow[TzUserFiscalYearFilter.isDefault].Value = isCurrent;
                    dbm.DataRow[TzUserFiscalYearFilter.ACCOUNTSentryAuthDate].Value = isCurrent;
                    dbm.DataRow[TzUserFiscalYearFilter.COASCENTRYAuthDate].Value = isCurrent;
                    dbm.DataRow[TzUserFiscalYearFilter.stockSentryAuthDate].Value = isCurrent;
                    dbm.DataRow[TzUserFiscalYearFilter.VATREQUESTAuthDate].Value = isCurrent;
                    dbm.DataRow[TzUserFiscalYearFilter.VATREQUESTOutboxAuthDate].Value = isCurrent;
                    dbm.DataRow[TzUserFiscalYearFilter.VATREQUESTSentryAuthDate].Value = isCurrent;
                    dbm.DataRow[TzUserFiscalYearFilter.financeAuthDate].Value = isCurrent;
                    dbm.DataRow[TzUserFiscalYearFilter.stockAuthDate].Value = isCurrent;
                    err = dbm.dbInsert(out dtUserFiscalYear);
                    if (err != TzCommandError.c_ok)
                        return err;
                }
                // When the row already existed, dtUserFiscalYear is the select result, so its
                // first row still supplies the id.
                if (userId == UserID)
                    userFiscalYearID = dtUserFiscalYear.Rows[0].ID;
            }
            return err;
        }
        #endregion User Configuration
        #region User Certificate
        /// <summary>
        /// Takes a login, certificate bytes and a system flag. A system certificate's thumbprint
        /// goes into the instance settings, and a user certificate's thumbprint goes onto that
        /// user's account. Empty certificate bytes store an empty thumbprint, which clears it.
        /// </summary>
        internal TzCommandError bllSetUserCertificate()
        {
            err = TzDataManager.CheckInputValues(this, TzTable.ObbenixUser, 1, TzFilter.EmptyFilter
                    | TzUserAccountFilter.___login
                    | TzUserAccountFrnFilter.certificateData
                    | TzUserAccountFrnFilter.isSystemCert);
            if (err != TzCommandError.c_ok)
                return err;


            var dataTable = new TzDataTable(TzTable.ObbenixUser, ds_in);
            string strLogin = dataTable.Rows[0][TzUserAccountFilter.___login].StringTrimValue;
            bool isSysCert = dataTable.Rows[0][TzUserAccountFrnFilter.isSystemCert].BooleanValue;
            var certData = dataTable.Rows[0][TzUserAccountFrnFilter.certificateData].BytesValue;

            System.Security.Cryptography.X509Certificates.X509Certificate2 cert = null;
            var certThumbprint = string.Empty;
            if (certData != null && certData.Length > 0)
            {
                // Parsing the bytes into X509Certificate2 throws if they are not a certificate it
                // can read. The thumbprint is the uppercase hex hash the framework computes.
                cert = new System.Security.Cryptography.X509Certificates.X509Certificate2(certData);
                certThumbprint = cert.Thumbprint;
            }

            if (isSysCert)
            {
                var sets = this.Server.Settings.Current;
                sets.SysCertThumbprint = certThumbprint;
                ServerServiceLocator.SettingsProvider.SaveInstanceSettings(sets, OnServerSettingsChanged);
            }
            else
            {
                UserAccount user = sqlHelper.UserService.GetUser(strLogin);
                if (user == null)
                    return TzCommandError.c_user_not_specified;
                // A non-empty certificate is rejected when any other user already has the same
                // thumbprint, so each thumbprint belongs to at most one account.
                if (cert != null && sqlHelper.UserAccounts.Any(x => !x.IsLogin(strLogin) && x.certThumbprint == certThumbprint))
                    return TzCommandError.c_cert_already_exists;
                user.certThumbprint = certThumbprint;
                err = sqlHelper.UserService.SaveUser(user, TzFilter.EmptyFilter | TzUserAccountFilter.certificateThumbprint, true);
                if (err != TzCommandError.c_ok)
                    return err;
            }

            // The certificate is added to the local machine's personal store only when no
            // certificate with that thumbprint is found. With validOnly true, only certificates
            // that pass validation count as found.
            if (cert != null)
            {
                var certStore = new System.Security.Cryptography.X509Certificates.X509Store(
                    System.Security.Cryptography.X509Certificates.StoreName.My,
                    System.Security.Cryptography.X509Certificates.StoreLocation.LocalMachine);
                certStore.Open(System.Security.Cryptography.X509Certificates.OpenFlags.ReadWrite);
                var certs = certStore.Certificates.Find(System.Security.Cryptography.X509Certificates.X509FindType.FindByThumbprint, certThumbprint, true);
                if (certs.Count == 0)
                    certStore.Add(cert);
                certStore.Close();
            }

            return err;
        }
        /// <summary>
        /// Returns the raw DER bytes of the system certificate or of a user's certificate, found in
        /// the local machine's personal store by its stored thumbprint. The bytes are written into
        /// the certificateData column of the input row.
        /// </summary>
        internal TzCommandError bllGetUserCertificate()
        {
            var err = TzCommandError.c_ok;
            err = TzDataManager.CheckInputValues(this, TzTable.ObbenixUser, 1, TzFilter.EmptyFilter);
            if (err != TzCommandError.c_ok)
                return err;

            var dataTable = new TzDataTable(TzTable.ObbenixUser, ds_in);
            var row = dataTable.Rows[0];
            string strLogin = row[TzUserAccountFilter.___login].StringTrimValue;
            bool isSysCert = row[TzUserAccountFrnFilter.isSystemCert].BooleanValue;

            string certThumbprint = null;
            UserAccount user = null;
            if (isSysCert)
            {
                certThumbprint = this.Server.Settings.Current.SysCertThumbprint;
            }
            else
            {
                user = sqlHelper.FindUser(strLogin);
                // An unknown user gives an empty thumbprint, so it gets the same c_no_cert result
                // as a user without a certificate.
                certThumbprint = user == null ? string.Empty : user.certThumbprint;
            }
            if (string.IsNullOrEmpty(certThumbprint))
                return TzCommandError.c_no_cert;

            var certStore = new System.Security.Cryptography.X509Certificates.X509Store(
                System.Security.Cryptography.X509Certificates.StoreName.My,
                System.Security.Cryptography.X509Certificates.StoreLocation.LocalMachine);
            certStore.Open(System.Security.Cryptography.X509Certificates.OpenFlags.ReadOnly);
            // validOnly is false here, so an expired or untrusted certificate is still returned.
            var certs = certStore.Certificates.Find(System.Security.Cryptography.X509Certificates.X509FindType.FindByThumbprint, certThumbprint, false);
            if (certs.Count == 0)
                return TzCommandError.c_no_cert;
            row[TzUserAccountFrnFilter.certificateData].Value = certs[0].RawData;

            certStore.Close();

            AddOutTable(dataTable);
            return TzCommandError.c_ok;
        }
        #endregion Cert
        #region Checks               
        /// <summary>
        /// Reads the user-group foreign key of a user row. A failed query returns its error. When
        /// the user id matches zero rows or more than one, userGroupFID stays at -1 and c_ok is
        /// still returned.
        /// </summary>
        internal TzCommandError GetUserGroup(int userID, out int userGroupFID) {
            userGroupFID = -1;
            var err = TzCommandError.c_ok;
            var dbm = new TzDBManager(this) {
                Table = TzTable.ObbenixUser
            };
            dbm.SelFlt = dbm.SelFlt.Empty | TzUserAccountFilter.userGroupFID;
            dbm.Criteria.Add(TzUserAccountFilter.userID, TzSQLOperator.Equal, userID);
            var table = (TzDataTable)null;
            err = dbm.dbSelect(out table);
            if (err != TzCommandError.c_ok)
                return err;
            if (table.Rows.Count != 1) {
                return TzCommandError.c_ok;
            }
            userGroupFID = table.Rows[0][TzUserAccountFilter.userGroupFID].IntValue;
            return err;
        }
        #endregion checks
    }
}
