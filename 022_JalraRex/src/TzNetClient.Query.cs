/*
 * Runs one queued request for a connected client, from reading the command to sending the reply,
 * inside the ProcessMethod member of the TzNetClient partial class. It first saves the session's
 * current client, fiscal year and user, builds a CmdInfo record for the server's command monitor,
 * and looks up the command's attribute flags. It may then log in internally and switch client,
 * check the command, and prepare the SQL connection. The command is then dispatched through one of
 * two large switches: one for IsSysLogin sessions and one for regular sessions. Every step writes
 * its TzCommandError into the shared err field, which exception handlers may override and which
 * becomes the reply's Result. Afterwards the reply is sent and the result is shown to the monitor;
 * a failed client switch is rolled back, both queries are disposed and the queue item is told it
 * is finished.
 */
using System.Data;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

using Microsoft.Extensions.DependencyInjection;

using IxtaVik;

namespace JalraRex;
public partial class TzNetClient : INetClient
{
    /// <summary>
    /// Processes one TzQueryItem from start to finish. The item's SendQuery is the incoming request
    /// and its ReadQuery is the reply object. Per-command state lives in instance fields (err,
    /// CmdInfo, commandInfo, sqlHelper, readQuery, sendQuery, m_token), and this method overwrites
    /// them at the start of every call, so handlers read the current command through those fields.
    /// The nested finally blocks at the end dispose both queries and call queryItem.OnResult as the
    /// last step, whatever happened in between.
    /// </summary>
    private async Task ProcessMethod(TzQueryItem queryItem)
    {
        // Both checks run before any state is touched and outside every try block. A null item or
        // a request-less item therefore throws straight to the caller, with no reply, no CmdInfo,
        // no monitor entry and no OnResult call.
        if (queryItem == null) throw new ArgumentNullException(nameof(queryItem));
        if (queryItem.SendQuery == null) throw new ArgumentNullException("queryItem.SendQuery");

        // toClose is set only when sending the reply fails while the client is still running; the
        // outer finally block then queues Close. exception holds an error that was neither an
        // abort nor handled by the command itself. It is kept so it can be logged with a label,
        // sent to the client as a text message and stored on CmdInfo after the inner catch blocks.
        var toClose = false;
        Exception exception = null;

        // err is a shared field that every later step writes into. Resetting it here keeps the
        // previous command's result from leaking into the guard below, into the timestamp step and
        // into the reply's Result.
        err = TzCommandError.NoError;

        // The DI scope lives for the whole call and is disposed when the method returns. Scoped
        // services resolved from it, such as the LicenseDataService handed to SaveClient,
        // therefore belong to this one command and are not shared with the next one.
        using var scope = Server.CreateScope();

        try
        {
            try
            {
                // The do/while(false) wrapper runs exactly once and exists so that break can
                // abandon the remaining steps at any failure point and jump to the reply code with
                // err already set. A break inside a switch case exits only that switch; only the
                // breaks outside the switches leave this block.
                do
                {
                    // m_token is the item's cancellation token. Every awaited handler below
                    // receives it through this field rather than from the item, so it must be set
                    // before any dispatch.
                    m_token = queryItem.Token;

                    // Only an unnamed thread is renamed, using the request's command value. The
                    // first command run on a pooled thread names it, and later commands on the
                    // same thread leave that name as it is.
                    if (Thread.CurrentThread.Name == null) Thread.CurrentThread.Name = queryItem.SendQuery.Cmd.ToString();

                    // Snapshot of the session context before the command runs. The outer finally
                    // block compares ClientGUID with m_ClientGUIDSaved to roll back a client
                    // change that ended in an error. The timestamp step after the regular switch
                    // runs only while ClientID still equals m_ClientIDSaved.
                    m_ClientGUIDSaved = ClientGUID;
                    m_ClientIDSaved = ClientID;
                    m_FiscalYearIDSaved = FiscalYearID;
                    m_UserIDSaved = UserID;
                    // m_isAborted is cleared so an abort flag left from an earlier command cannot
                    // turn this command's exception into Aborted. It is cleared again in the outer
                    // finally block once the command is over.
                    m_isAborted = false;

                    // readQuery holds queryItem.SendQuery, the request whose Cmd and CmdGUID are
                    // read below and which is disposed at the end. sendQuery holds
                    // queryItem.ReadQuery, the reply whose Result is set from err and which
                    // SendQuery transmits.
                    readQuery = queryItem.SendQuery;
                    sendQuery = queryItem.ReadQuery;

                    // commandInfo supplies the per-command flags used later: IsAsync to switch off
                    // SQL messages, IsSqlConnection to prepare the database, IsModify and
                    // IsCheckLastTimeStamp for the timestamp step, and IsHandleException to decide
                    // how an unexpected exception is reported.
                    commandInfo = TzAttributProvider.GetCommandAttribute(readQuery.Cmd);

                    // A fresh CmdInfo is built for every command and set to null in the outer
                    // finally block. It starts in state Started with result Unknown and endTime
                    // MinValue. The finally block later fills in the result, the exception, the
                    // end time and the current login before ShowCommandResult.
                    CmdInfo = new CmdInfo();
                    CmdInfo.state = CmdState.Started;
                    CmdInfo.clientID = ID;
                    CmdInfo.cmdID = readQuery.CmdGUID;
                    CmdInfo.cmd = readQuery.Cmd;
                    CmdInfo.startTime = DateTime.Now;
                    CmdInfo.endTime = DateTime.MinValue;
                    CmdInfo.login = Login;
                    CmdInfo.cmdResult = TzCommandError.Unknown;
                    CmdInfo.exception = null;
                    CmdInfo.index = CmdInfo.CreateIndex();
                    CmdInfo.info = LoginInfo;

                    // When this client has a parent, the parent's LoginInfo is appended in
                    // parentheses so the monitor shows both. With own info "userA" and parent info
                    // "rest", info becomes "userA (rest)". With an empty own info it becomes just
                    // "(rest)", because the separating space is added only after a non-empty
                    // value.
                    if (Parent != null) {
                        TzNetClient x = (Parent as TzNetClient);
                        string t = x.LoginInfo;
                        CmdInfo.info += (string.IsNullOrEmpty(CmdInfo.info) ? "" : " ") + (string.IsNullOrEmpty(t) ? "" : "(" + t + ")");
                    }

                    // For the generic Execute commands, Cmd alone says little about what runs, so
                    // cmdText is taken from the messageType column of the first row of the Message
                    // table in TZ_CI.ds_in. That table and row must exist. Otherwise the lookup
                    // throws, and the inner catch handles the failure like any other exception.
                    if (Cmd == TzCommand.Execute || Cmd == TzCommand.ExecuteCompressed)
                    {
                        string s1 = TZ_CI.ds_in.Tables["Message"].Rows[0]["messageType"].ToString();
                        var match = Regex.Match(s1, "(?<value>^[\\w\\s.]+)[, Version=]");
                        if (match != null)
                        {
                            var group = match.Groups["value"];
                            if (group != null)
                            {
                                CmdInfo.cmdText = group.Value;
                            }
                            else
                            {
                                CmdInfo.cmdText = match.Value;
                            }
                        }
                        else
                        {
                            CmdInfo.cmdText = s1;
                        }
                    }

                    // The monitor is told about the command before any work starts. A command that
                    // later fails, blocks or hangs in a handler is therefore already visible as
                    // Started with its login and info.
                    Server.ShowCommandInfo(this, CmdInfo);

                    // err still holds the NoError set at the top unless the field was changed in
                    // between. The whole preparation, the dispatch and the timestamp step run only
                    // under this condition. Otherwise control goes straight to the reply code.
                    if (err == TzCommandError.NoError)
                    {
                        // A new TzSQLHelper is created for every command on this client and is
                        // disposed in the inner finally block, whether the dispatch succeeded or
                        // threw. Messages are switched on only for commands whose attribute is not
                        // marked IsAsync.
                        sqlHelper = new TzSQLHelper(this)
                        {
                            WithMessages = commandInfo.IsAsync ? false : true
                        };

                        // Internal clients skip CheckCommand. Instead, an optional _INIT_ table in
                        // the request can name the user and client to run the command as, and this
                        // block logs in and switches client before dispatch. Without an _INIT_
                        // table, an internal client dispatches under its current session as it
                        // stands.
                        if (IsInternal)
                        {
                            if (ds_in.Tables.Contains("_INIT_"))
                            {
                                var tableInit = ds_in.Tables["_INIT_"];

                                // Only the first row of _INIT_ is read, so the table must hold at
                                // least one row. The defaults passed to GetSafeValue are
                                // Guid.Empty, false and an empty string. Those defaults lead to an
                                // administrator pick, non-system handling and automatic login
                                // selection below.
                                Guid clientGuid = DataRowHelper.GetSafeValue<Guid>(tableInit.Rows[0], "clientGuid", Guid.Empty);
                                Boolean isSysUser = DataRowHelper.GetSafeValue<Boolean>(tableInit.Rows[0], "isSysUser", false);
                                String userLogin = DataRowHelper.GetSafeValue<string>(tableInit.Rows[0], "userLogin", string.Empty);

                                // A non-system request without a login gets one chosen
                                // automatically. Without a client GUID, the candidates are the
                                // active administrator accounts. With a GUID, they are the active
                                // accounts whose login is among those the user-client cache links
                                // to that client. The first candidate, in UserAccounts order, is
                                // taken.
                                if (isSysUser == false && TzIxtaVikHelper.IsEmpty(userLogin))
                                {
                                    var listUserAccount = new List<MasterDB.UserAccount>();

                                    if (clientGuid == Guid.Empty)
                                    {
                                        listUserAccount = sqlHelper.UserAccounts.Where(u => u.IsAdmin && !u.isInactive).ToList();
                                    }
                                    else
                                    {
                                        // The logins are put into a HashSet so that testing each
                                        // account is a hash lookup rather than a scan of the login
                                        // list. A login listed twice in the cache becomes one set
                                        // entry.
                                        var setLogins = new HashSet<string>(sqlHelper.UserClientCache.FindUserLogins(clientGuid));
                                        listUserAccount = sqlHelper.UserAccounts.Where(u => !u.isInactive && setLogins.Contains(u.login)).ToList();
                                    }

                                    // No eligible account means there is nobody to run the command
                                    // as. err becomes UserAccountLoginWithNoPermission, and break
                                    // leaves the do block, skipping login, client switch and
                                    // dispatch; the reply carries that error.
                                    if (listUserAccount.Count == 0)
                                    {
                                        err = TzCommandError.UserAccountLoginWithNoPermission;
                                        break;
                                    }

                                    userLogin = listUserAccount[0].login;
                                }

                                // A login happens only when the session's current Login and the
                                // requested login differ according to EqualNoCase. If they already
                                // match, the existing session is reused and only the client check
                                // below applies.
                                if (TzIxtaVikHelper.EqualNoCase(Login, userLogin, false) == false)
                                {
                                    // An existing session under another login is dealt with first.
                                    // For a system-user request, break leaves the do block with
                                    // err as it stands (still NoError at this point), so no
                                    // handler is dispatched. Otherwise the old session is logged
                                    // out, and a logout error ends processing with that error.
                                    if (IsLogined)
                                    {
                                        if (isSysUser)
                                        {
                                            break;
                                        }

                                        err = this.bllLogout();

                                        if (err != TzCommandError.NoError)
                                        {
                                            break;
                                        }
                                    }

                                    // Logs in as the chosen account, passing the command's token.
                                    // A failed login ends processing with the login's error,
                                    // before any client assignment, client switch or dispatch.
                                    err = await this.bllLoginAsync(userLogin, m_token);

                                    if (err != TzCommandError.NoError)
                                    {
                                        break;
                                    }

                                    // a user without any client is given all clients as administrator
                                    if (sqlHelper.UserClientCache.FindUserClients(userLogin).Count == 0 && sqlHelper.ClientCache.Clients.Count > 0)
                                    {
                                        // The DataSet is shaped like a SetUsedClient request: a
                                        // UserClient table with userLogin, userGroupName and
                                        // clientGUID columns, holding one row per cached client.
                                        // With three clients in ClientCache, the table gets three
                                        // rows, each pairing the new login with the
                                        // "Administrator" group and one client's GUID. The using
                                        // block disposes the DataSet once bllSetUsedClient
                                        // returns.
                                        using (var dsSetUsedClient = new DataSet())
                                        {
                                            var tableUserClient = dsSetUsedClient.Tables.Add("UserClient");
                                            tableUserClient.Columns.Add("userLogin", typeof(string));
                                            tableUserClient.Columns.Add("userGroupName", typeof(string));
                                            tableUserClient.Columns.Add("clientGUID", typeof(System.Guid));

                                            foreach (var row in sqlHelper.ClientCache.Clients)
                                            {
                                                tableUserClient.Rows.Add(new object[] { userLogin, "Administrator", row[TzClientFilter.GUID].GuidValue });
                                            }

                                            // The SetUsedClient command calls this same handler
                                            // with ds_in; here it gets the DataSet built above. A
                                            // failure ends processing before the client switch,
                                            // leaving the new login in place.
                                            err = this.bllSetUsedClient(dsSetUsedClient);

                                            if (err != TzCommandError.NoError)
                                            {
                                                break;
                                            }
                                        }
                                    }
                                }

                                // A requested client is applied only when it differs from the
                                // current ClientGUID. If SetClient fails, break leaves the do
                                // block with its error, and the outer finally block may then
                                // restore the saved client or reset the session.
                                if (clientGuid != Guid.Empty)
                                {
                                    if (clientGuid != ClientGUID)
                                    {
                                        err = SetClient(clientGuid);

                                        if (err != TzCommandError.NoError)
                                        {
                                            break;
                                        }
                                    }
                                }

                                // Clears every table the login and client steps may have added to
                                // ds_out, so the reply contains only what the dispatched command
                                // itself produces.
                                ds_out.Tables.Clear();
                            }
                        }
                        else
                        {
                            // Non-internal clients must pass CheckCommand before dispatch. Any
                            // error it returns becomes the reply's Result, and no handler runs.
                            err = CheckCommand();

                            if (err != TzCommandError.NoError)
                            {
                                break;
                            }
                        }

                        // Commands whose attribute sets IsSqlConnection get the helper's database
                        // initialised before dispatch, and an InitSQL error stops the command.
                        // When GetDB returns null, InitSQL is skipped and the command is still
                        // dispatched.
                        if (commandInfo.IsSqlConnection)
                        {
                            var db = sqlHelper.GetDB();

                            if (db != null)
                            {
                                err = sqlHelper.InitSQL(db);
                                if (err != TzCommandError.NoError) break;
                            }
                        }

                        // m_lastTimeStamp is reset so the step after the regular switch can tell
                        // whether the handler set a new timestamp. If it stays MinValue,
                        // UpdateLastTimeStamp is not called.
                        m_lastTimeStamp = DateTime.MinValue;

                        // Sessions with IsSysLogin use this switch instead of the regular one.
                        // Each case stores its handler's result in err; at this point err is
                        // NoError, because every earlier failure already left the do block.
                        if (IsSysLogin)
                        {
                            switch (CmdInfo.cmd)
                            {
                                // LoginError leaves err untouched, so the reply reports NoError
                                // without running any handler.
                                case TzCommand.LoginError: //0x0025
                                    break;
                                case TzCommand.Sleep: //0x0064
                                    err = this.bllSleep(0);
                                    break;
                                case TzCommand.Login: //0x0065
                                    // Login passes null as the login name. The internal _INIT_
                                    // path above passes the chosen account's login instead.
                                    err = await this.bllLoginAsync(null, m_token);
                                    break;
                                case TzCommand.Logout: //0x0066
                                    err = this.bllLogout();
                                    break;
                                case TzCommand.GeneratePasskey: //0x006e
                                    err = this.bllGeneratePasskey();
                                    break;
                                case TzCommand.Reconnect: //0x006d
                                    // In this switch Reconnect runs the same bllLoginAsync call as
                                    // Login. The regular switch handles Reconnect with
                                    // bllReconnectAsync instead.
                                    err = await this.bllLoginAsync(null, m_token);
                                    break;
                                case TzCommand.GetGlobalClients: //0x0067
                                    err = this.bllGetGlobalClients();
                                    break;
                                case TzCommand.DBCreate: //0x0016
                                    // The database create, backup, restore, delete and batch
                                    // handlers are awaited with the command's token, so cancelling
                                    // the queue item can reach them while they run.
                                    err = await this.bllDBCreateAsync(m_token);
                                    break;
                                case TzCommand.DBBackUp: //0x0017
                                    err = await this.bllDBBackupAsync(m_token);
                                    break;
                                case TzCommand.DBBackUpBatch: //0x0042
                                    err = await this.bllDBBackupBatchAsync(m_token);
                                    break;
                                case TzCommand.DBRestoreBatchPrepare: //0x0044
                                    err = await bllDBRestoreBatchPrepareAsync(m_token);
                                    break;
                                case TzCommand.DBRestoreBatch: //0x0045
                                    err = await this.bllDBRestoreBatchAsync(m_token);
                                    break;
                                case TzCommand.DBRestore: //0x0018
                                    err = await this.bllDBRestoreAsync(m_token);
                                    break;
                                // The restore dialog's request: the backup file as the "backup" attachment.
                                case TzCommand.RestoreDB:
                                    // DBRestoreAsync takes no token argument, unlike the
                                    // neighbouring database handlers. This case exists only in the
                                    // system switch.
                                    err = await this.DBRestoreAsync();
                                    break;
                                case TzCommand.DBDelete: //0x0019
                                    err = await this.bllDBDeleteAsync(m_token);
                                    break;
                                case TzCommand.GetState: //0x0006
                                    // GetState and SetState, like most of the administrative
                                    // handlers in this switch, run synchronously on the current
                                    // thread without a token.
                                    err = this.bllGetState();
                                    break;
                                case TzCommand.SetState: //0x0007
                                    err = this.bllSetState();
                                    break;
                                case TzCommand.CheckDatabase: //0x000b
                                    err = await this.bllCheckDatabaseAsync(m_token);
                                    break;
                                case TzCommand.CheckConnectionDatabase: //0x0047
                                    err = await this.bllCheckConnectionDatabaseAsync(m_token);
                                    break;
                                case TzCommand.CheckSqlInstance: //0x003f
                                    err = await this.bllCheckSqlInstanceAsync(m_token);
                                    break;
                                case TzCommand.InitServerInstance: //0x0062
                                    err = await this.bllInitServerInstanceAsync(m_token);
                                    break;
                                case TzCommand.GetSqlInstances: //0x0012
                                    err = await this.bllGetSqlInstancesAsync(m_token);
                                    break;
                                case TzCommand.GetSqlDatabases: //0x0013
                                    err = await this.bllGetSqlDatabasesAsync(m_token);
                                    break;
                                case TzCommand.GetServerSettings: //0x0014
                                    err = this.bllGetServerSettings();
                                    break;
                                case TzCommand.SetServerSettings: //0x0015
                                    err = await this.bllSetServerSettingsAsync(m_token);
                                    break;
                                case TzCommand.SetInstanceSettings: //0x0032
                                    err = this.bllSetInstanceSettings();
                                    break;
                                case TzCommand.SetPassword: //0x0024
                                    err = this.bllSetPassword();
                                    break;
                                case TzCommand.GetObbenixUsers: //0x001c
                                    err = this.bllGetObbenixUsers();
                                    break;
                                case TzCommand.SendMessageToUsers: //0x001d
                                    err = this.bllSendMessageToUsers();
                                    break;
                                case TzCommand.KickUsers: //0x001e
                                    err = this.bllKickUsers();
                                    break;
                                case TzCommand.ExecuteSqlQuery: //0x001f
                                    err = this.bllExecuteSqlQuery();
                                    break;
                                case TzCommand.ViewServerErrorLog: //0x0026
                                    err = this.bllViewServerErrorLog();
                                    break;
                                case TzCommand.ViewServerLog: //0x0028
                                    err = this.bllViewServerLog();
                                    break;
                                case TzCommand.ClearServerErrorLog: //0x0027
                                    err = this.bllClearServerErrorLog();
                                    break;
                                case TzCommand.ClearServerLog: //0x0029
                                    err = this.bllClearServerLog();
                                    break;
                                case TzCommand.ViewServerLogDir: //0x0034
                                    err = this.ViewServerLogDir();
                                    break;
                                case TzCommand.CheckObbenixInstanceName: //0x003a
                                    err = this.bllCheckObbenixInstanceName();
                                    break;
                                case TzCommand.NewObbenixInstance: //0x002d
                                    err = this.bllNewObbenixInstance();
                                    break;
                                case TzCommand.RemoveObbenixInstance: //0x002e
                                    err = await this.bllRemoveObbenixInstanceAsync(m_token);
                                    break;
                                case TzCommand.StartObbenixInstance: //0x002f
                                    err = this.bllStartObbenixInstance();
                                    break;
                                case TzCommand.StopObbenixInstance: //0x0030
                                    err = this.bllStopObbenixInstance();
                                    break;
                                case TzCommand.EditObbenixInstance: //0x0031
                                    err = this.bllEditObbenixInstance();
                                    break;
                                case TzCommand.GetObbenixInstances: //0x0033
                                    err = this.bllGetObbenixInstances();
                                    break;
                                case TzCommand.SetArchivePath: //0x0036
                                    err = this.bllSetArchivePath();
                                    break;
                                // GetClientList, and several other commands here, appear in both
                                // switches. They therefore work whether or not the session is a
                                // system login.
                                case TzCommand.GetClientList: //0x0321
                                    err = this.bllGetClientList();
                                    break;
                                case TzCommand.XMLBackUpWizard: //0x0196
                                    err = this.bllXMLBackupWizard();
                                    break;
                                case TzCommand.XMLBackUp: //0x0197
                                    err = this.bllXMLBackup();
                                    break;
                                case TzCommand.XMLRestoreWizard: //0x0198
                                    err = this.bllXMLRestoreWizard();
                                    break;
                                case TzCommand.XMLRestore: //0x0199
                                    // bllXMLRestore is awaited but, like the synchronous XML
                                    // wizard and backup handlers, receives no token.
                                    err = await this.bllXMLRestore();
                                    break;
                                case TzCommand.GetSaR: //0x006b
                                    err = this.bllGetSaR();
                                    break;
                                case TzCommand.SetSaR: //0x006c
                                    err = this.bllSetSaR();
                                    break;
                                case TzCommand.GetUserList: //0x01f5
                                    // The user and group administration cases mirror those in the
                                    // regular switch. The regular switch additionally offers
                                    // GetUserCustomSettingsList, which this switch does not.
                                    err = this.bllGetUserList();
                                    break;
                                case TzCommand.GetUserGroups: //0x0203
                                    err = this.GetUserGroups();
                                    break;
                                case TzCommand.SaveUserAccount: //0x01f8
                                    err = this.bllSaveUserAccount();
                                    break;
                                case TzCommand.ChangeUserAccountPassword: //0x01f9
                                    err = this.bllChangeUserAccountPassword();
                                    break;
                                case TzCommand.DeleteUserAccount: //0x01fa
                                    err = this.bllDeleteUserAccount();
                                    break;
                                case TzCommand.SaveUserGroup: //0x01fb
                                    err = this.bllSaveUserGroup();
                                    break;
                                case TzCommand.DeleteUserGroup: //0x01fc
                                    err = this.bllDeleteUserGroup();
                                    break;
                                case TzCommand.GetProfile: //0x0200
                                    err = this.bllGetProfile();
                                    break;
                                case TzCommand.ChangeProfile: //0x01fd
                                    err = this.bllChangeProfile();
                                    break;
                                case TzCommand.SaveUserCustomSettings: //0x0201
                                    err = this.bllSaveUserCustomSettings();
                                    break;
                                case TzCommand.DeleteUserCustomSettings: //0x0205
                                    err = this.bllDeleteUserCustomSettings();
                                    break;
                                case TzCommand.GetUserCustomSettings: //0x0202
                                    err = this.bllGetUserCustomSettings();
                                    break;
                                case TzCommand.SetUserCertificate: //0x01fe
                                    err = this.bllSetUserCertificate();
                                    break;
                                case TzCommand.GetUserCertificate: //0x01ff
                                    err = this.bllGetUserCertificate();
                                    break;
                                case TzCommand.GetCertificateList: //0x0070
                                    err = this.GetCertificateList();
                                    break;
                                case TzCommand.SetCertificate: //0x0071
                                    err = this.SetCertificate();
                                    break;
                                case TzCommand.GetRestCertificate: //0x0078
                                    err = this.GetRestCertificate();
                                    break;
                                case TzCommand.SetRestCertificate: //0x0079
                                    err = this.SetRestCertificate();
                                    break;
                                case TzCommand.GetLicense: //0x0072
                                    // GetLicense and ImportLicense are served by GetCertificate
                                    // and ImportCertificate. ImportLicense is also present in the
                                    // regular switch, while GetLicense is offered only here.
                                    err = this.GetCertificate();
                                    break;
                                case TzCommand.ImportLicense: //0x0073
                                    err = this.ImportCertificate();
                                    break;
                                case TzCommand.GetLicenseInfo: //0x1965
                                    err = this.GetLicenseInfo();
                                    break;
                                case TzCommand.UpdateLicense: //0x1966
                                    err = this.UpdateLicense();
                                    break;
                                case TzCommand.SetEmergencyCode: //0x1967
                                    err = this.SetEmergencyCode();
                                    break;
                                case TzCommand.AddMobileDevice: //0x1968
                                    err = this.AddMobileDevice();
                                    break;
                                case TzCommand.RemoveMobileDevice: //0x1969
                                    err = this.RemoveMobileDevice();
                                    break;
                                case TzCommand.GetCompanyLincenses: //0x196b
                                    err = this.GetCompanyLincenses();
                                    break;
                                case TzCommand.DeleteCompanyLicense: //0x196c
                                    err = this.DeleteCompanyLicense();
                                    break;
                                case TzCommand.GetUsedClients: //0x01f6
                                    err = this.bllGetUsedClients();
                                    break;
                                case TzCommand.SetUsedClient: //0x01f7
                                    // SetUsedClient hands the request's ds_in straight to
                                    // bllSetUsedClient. The internal login path above calls the
                                    // same method with a DataSet it builds itself.
                                    err = this.bllSetUsedClient(ds_in);
                                    break;
                                case TzCommand.GetAssignedUsers: //0x0335
                                    err = bllGetAssignedUsers();
                                    break;
                                case TzCommand.GetReport: //0x1775
                                    // Report, automation, document, update and currency commands
                                    // go to static members of other classes, which receive this
                                    // client as an argument instead of being called on it.
                                    err = await TzReportsManager.bllGetReportAsync(this);
                                    break;
                                case TzCommand.GetReportCollection: //0x1784
                                    err = TzReportsManager.GetReportCollection(this);
                                    break;
                                case TzCommand.GetReportCollections: //0x1783
                                    err = TzReportsManager.GetReportCollections(this);
                                    break;
                                case TzCommand.GetServerStatus: //0x006f
                                    // GetServerStatus is answered by InitNetClient.
                                    err = this.InitNetClient();
                                    break;
                                case TzCommand.GetLogList: //0x0074
                                    err = this.GetLogList();
                                    break;
                                case TzCommand.GetLogArchives: //0x0075
                                    err = this.GetLogArchives();
                                    break;
                                case TzCommand.GetLogContent: //0x0076
                                    err = this.GetLogContent();
                                    break;
                                case TzCommand.ClearLog: //0x0077
                                    err = this.ClearLog();
                                    break;
                                case TzCommand.SynchronizeRates: //0x0581
                                    // SynchronizeRates and SynchronizeBankFile are offered to
                                    // system sessions as well as regular ones.
                                    err = OnMDCurrency.SynchronizeRates(this);
                                    break;
                                case TzCommand.SynchronizeBankFile: //0x0451
                                    err = this.bllSynchronizeBankFile();
                                    break;
                                case TzCommand.GetTasks: //0x1C21
                                    // Automation commands use the same OnAutomation mapping in
                                    // both switches, so a task can be listed, saved, run, aborted
                                    // or logged from either kind of session.
                                    err = OnAutomation.bllGetTasks(this);
                                    break;
                                case TzCommand.SaveTask: //0x1C22
                                    err = OnAutomation.bllSaveTask(this);
                                    break;
                                case TzCommand.ExecuteAction: //0x1C29
                                    err = OnAutomation.bllExecuteAction(this);
                                    break;
                                case TzCommand.ExecuteTask: //0x1C24
                                    err = OnAutomation.bllExecuteTask(this);
                                    break;
                                case TzCommand.DeleteTasks: //0x1C25
                                    err = OnAutomation.bllDeleteTasks(this);
                                    break;
                                case TzCommand.AbortTask: //0x1C27
                                    err = OnAutomation.bllAbortTask(this);
                                    break;
                                case TzCommand.EndAutomation: //0x1C23
                                    err = OnAutomation.bllEnd(this);
                                    break;
                                case TzCommand.GetAutomationData: //0x1C26
                                    err = OnAutomation.GetAutomationData(this);
                                    break;
                                case TzCommand.GetAutomationLog: //0x1C28
                                    err = OnAutomation.bllGetLog(this);
                                    break;
                                // GetOfflineXDocumentFile and LinkInvoiceDocument_Obsolete1 are
                                // handled only for system sessions. The regular switch has no
                                // cases for them, so there they end as NotImplemented.
                                case TzCommand.GetOfflineXDocumentFile:
                                    err = OnTransactionFileManager.GetReportDocument(this);
                                    break;
                                case TzCommand.GetReportLanguages: //0x178d
                                    err = TzReportsManager.GetReportLanguages(this, ds_out);
                                    break;
                                case TzCommand.GetReportList: //0x1771
                                    err = TzReportsManager.GetReportList(this);
                                    break;
                                case TzCommand.LinkInvoiceDocument_Obsolete1: //0x1BF5
                                    err = OnTransactionFileManager.LinkReportDocument(this);
                                    break;
                                case TzCommand.GetDMSConfig: //0x1BF6
                                    err = OnTransactionFileManager.GetDMSConfig(this);
                                    break;
                                case TzCommand.GetDocument: //0x1BF7
                                    err = OnTransactionFileManager.GetDocument(this);
                                    break;
                                case TzCommand.SyncDocuments: //0x1BFA
                                    err = OnTransactionFileManager.SyncDocuments(this);
                                    break;
                                case TzCommand.GetDMSSettings:
                                    err = OnTransactionFileManager.GetDMSSettings(this);
                                    break;
                                case TzCommand.DMS_RunMigration:
                                    err = OnTransactionFileManager.RunMigration(this);
                                    break;
                                case TzCommand.ObbenixSetupVersionList: //0x00CC
                                    err = OnUpdate.GetVersionList(this);
                                    break;
                                case TzCommand.ObbenixSetupFile: //0x00CD
                                    err = OnUpdate.GetSetupFile(this);
                                    break;
                                case TzCommand.GetDBInfo: //0x003b
                                    err = this.bllGetDBInfo();
                                    break;
                                case TzCommand.ReindexShrinkDB: //0x003c
                                    err = this.bllReindexShrinkDB();
                                    break;
                                case TzCommand.DBMigrationInit: //0x003d
                                    err = this.bllDatabaseMigrationInit();
                                    break;
                                case TzCommand.DBMigration: //0x003e
                                    err = await this.bllDatabaseMigrationAsync(m_token);
                                    break;
                                case TzCommand.GetDBClients: //0x0040
                                    err = this.bllGetDBClients();
                                    break;
                                case TzCommand.GetDBUsers: //0x0041
                                    err = this.bllGetDBUsers();
                                    break;
                                case TzCommand.DeleteClient: //0x0326
                                    err = await this.bllDeleteClientAsync(m_token);
                                    break;
                                case TzCommand.GetAccounts: //0x139b
                                    err = bllGetAccounts();
                                    break;
                                case TzCommand.Execute: //0x2713
                                    // Execute and ExecuteCompressed both go through the mediator
                                    // with the command's token. Their cmdText was taken from the
                                    // Message table before dispatch.
                                    err = await Action.Mediator.ExecuteScopedCommand(this, m_token);
                                    break;
                                case TzCommand.ExecuteCompressed: //0x2714
                                    err = await Action.Mediator.ExecuteScopedCommand(this, m_token);
                                    break;
                                default:
                                    // A system session gets NotImplemented for any command not
                                    // listed here, even if the regular switch would handle it.
                                    err = TzCommandError.NotImplemented;
                                    break;
                            }

                            // This break is outside the switch, so it exits the do block rather
                            // than the switch. Without it, control would fall into the regular
                            // switch, commands present in both switches would run a second time,
                            // and the timestamp step would run for system sessions.
                            break;
                        }

                        // Regular sessions dispatch here. Each case stores its handler's
                        // TzCommandError in err. Some handlers receive ds_in and ds_out
                        // explicitly, and others receive only this client.
                        switch (CmdInfo.cmd)
                        {
                            case TzCommand.Sleep: //0x0064
                                err = this.bllSleep(0);
                                break;
                            case TzCommand.SetServerMode: //0x002a
                                // SetServerMode is offered only in this switch. A system session
                                // gets NotImplemented for it.
                                err = this.bllSetServerMode();
                                break;
                            case TzCommand.Login: //0x0065
                                err = await this.bllLoginAsync(null, m_token);
                                break;
                            case TzCommand.Logout: //0x0066
                                err = this.bllLogout();
                                break;
                            case TzCommand.GeneratePasskey: //0x006e
                                err = this.bllGeneratePasskey();
                                break;
                            case TzCommand.Reconnect: //0x006d
                                err = await bllReconnectAsync(m_token);
                                break;
                            case TzCommand.GetGlobalClients: //0x0067
                                err = this.bllGetGlobalClients();
                                break;
                            case TzCommand.SetGlobalClient: //0x0068
                                // SetGlobalClient, SaveUserConfig, SetGlobalFiscalYear and
                                // SetGlobalVatPeriod are offered only in this switch.
                                err = this.bllSetGlobalClient();
                                break;
                            case TzCommand.SaveUserConfig: //0x007a
                                err = this.bllSaveUserConfig();
                                break;
                            case TzCommand.SetGlobalFiscalYear: //0x0069
                                err = this.bllSetGlobalFiscalYear();
                                break;
                            case TzCommand.SetGlobalVatPeriod: //0x006a
                                err = this.bllSetGlobalVatPeriod();
                                break;
                            case TzCommand.GetSaR: //0x006b
                            // Get404Settings shares bllGetSaR with GetSaR, and Set405Settings
                            // shares bllSetSaR with SetSaR. These two extra command values have
                            // cases only in this switch.
                            case TzCommand.Get404Settings:
                                err = this.bllGetSaR();
                                break;
                            case TzCommand.SetSaR: //0x006c
                            case TzCommand.Set405Settings:
                                err = this.bllSetSaR();
                                break;
                            case TzCommand.DBBackUp: //0x0017
                                err = await this.bllDBBackupAsync(m_token);
                                break;
                            case TzCommand.DBRestore: //0x0018
                                err = await bllDBRestoreAsync(m_token);
                                break;
                            case TzCommand.XMLBackUpWizard: //0x0196
                                err = this.bllXMLBackupWizard();
                                break;
                            case TzCommand.XMLBackUp: //0x0197
                                err = this.bllXMLBackup();
                                break;
                            case TzCommand.XMLRestoreWizard: //0x0198
                                err = this.bllXMLRestoreWizard();
                                break;
                            case TzCommand.XMLRestore: //0x0199
                                err = await this.bllXMLRestore();
                                break;
                            case TzCommand.SetLocalizationLanguage: //0x013e
                                // SetLocalizationLanguage receives ds_in and ds_out explicitly
                                // rather than reading them from the client.
                                err = this.bllSetLocalizationLanguage(ds_in, ds_out);
                                break;
                            case TzCommand.GetBudget: //0x02bd
                                // The OnBudget handlers take ds_in, ds_out and the client as
                                // separate arguments. The exception is ImportBudget, which takes
                                // only the client.
                                err = OnBudget.GetList(ds_in, ds_out, this);
                                break;
                            case TzCommand.GetBudgetByFY: //0x02c8
                                err = OnBudget.GetListByFY(ds_in, ds_out, this);
                                break;
                            case TzCommand.SaveBudget: //0x02be
                                err = OnBudget.SaveBudget(ds_in, ds_out, this);
                                break;
                            case TzCommand.DeleteBudget: //0x02bf
                                err = OnBudget.DeleteBudget(ds_in, ds_out, this);
                                break;
                            case TzCommand.GetBudgetByID: //0x02c0
                                err = OnBudget.Get(ds_in, ds_out, this);
                                break;
                            case TzCommand.GetBudgetProperties: //0x02c2
                                err = OnBudget.GetBudgetProperties(ds_in, ds_out, this);
                                break;
                            case TzCommand.SaveBudgetAmount: //0x02c1
                                err = OnBudget.SaveAmount(ds_in, ds_out, this);
                                break;
                            case TzCommand.DeleteBudgetAccount: //0x02c3
                                err = OnBudget.DeleteAccount(ds_in, ds_out, this);
                                break;
                            case TzCommand.DeleteBudgetCostCenter: //0x02c6
                                err = OnBudget.DeleteCostCenter(ds_in, ds_out, this);
                                break;
                            case TzCommand.GetBudgetAccount: //0x02c4
                                err = OnBudget.GetBudgetAccount(ds_in, ds_out, this);
                                break;
                            case TzCommand.GetAccountBudgets: //0x02c5
                                err = OnBudget.GetAccountBudgets(ds_in, ds_out, this);
                                break;
                            case TzCommand.ImportBudget: //0x02c7
                                err = OnBudget.ImportBudget(this);
                                break;
                            case TzCommand.GetClientList: //0x0321
                                err = this.bllGetClientList();
                                break;
                            case TzCommand.ClientWizard: //0x0322
                                err = this.bllClientWizard();
                                break;
                            case TzCommand.NewClient: //0x0323
                                // Among the client commands, NewClient, DeleteClient and
                                // ImportClient are awaited with the token; the others run
                                // synchronously.
                                err = await this.bllNewClientAsync(m_token);
                                break;
                            case TzCommand.GetClient: //0x0324
                                err = this.bllGetClient();
                                break;
                            case TzCommand.SaveClient: //0x0325
                                // SaveClient resolves MasterDB.LicenseDataService from the scope
                                // created at the start of the method. The service instance
                                // therefore belongs to this command, and its scoped lifetime ends
                                // when the scope is disposed on return.
                                err = this.bllSaveClient(scope.ServiceProvider.GetRequiredService<MasterDB.LicenseDataService>());
                                break;
                            case TzCommand.DeleteClient: //0x0326
                                err = await this.bllDeleteClientAsync(m_token);
                                break;
                            case TzCommand.ImportClient: //0x0327
                                err = await this.bllImportClientAsync(m_token);
                                break;
                            case TzCommand.ImportClientPrepare: //0x032a
                                err = this.bllImportPrepare();
                                break;
                            case TzCommand.ExportClient: //0x0328
                                err = this.bllExportClient();
                                break;
                            case TzCommand.GetExportFilters: //0x0329
                                err = this.bllGetExportFilters();
                                break;
                            case TzCommand.VerifyClient: //0x032b
                                err = this.bllVerifyClient();
                                break;
                            case TzCommand.CloneClient: //0x0330
                                err = this.bllCloneClient();
                                break;
                            case TzCommand.ObbenixAssistantGetUsers: //0x0337
                                err = this.GetClientUsers();
                                break;
                            case TzCommand.SetClientPassword: //0x032e
                                err = this.bllSetClientPass();
                                break;
                            case TzCommand.CheckClientsArchive: //0x0331
                                err = this.bllCheckClientsArchive();
                                break;
                            case TzCommand.GetClientCustomSettings: //0x0332
                                // The client custom-settings handlers are called on this client
                                // and also receive it again as their argument.
                                err = this.GetClientConfigCustomSettings(this);
                                break;
                            case TzCommand.SaveClientCustomSettings: //0x0334
                                err = this.SaveClientConfigCustomSettings(this);
                                break;
                            case TzCommand.DeleteClientCustomSettings: //0x0336
                                err = this.DeleteClientConfigCustomSettings(this);
                                break;
                            case TzCommand.GetClientCustomSettingsNames: //0x0333
                                err = this.GetClientConfigCustomSettingsNames(this);
                                break;
                            case TzCommand.ConvertISO: //0x032c
                                err = this.ConvertISO();
                                break;
                            case TzCommand.SetParamISO: //0x032d
                                err = this.SetControlISO();
                                break;
                            case TzCommand.GetDefaults: //0x1AF5
                                err = OnDefaultsManager.GetDefaults(this);
                                break;
                            case TzCommand.SaveDefaults: //0x1AF6
                                err = OnDefaultsManager.SaveDefaults(this);
                                break;
                            case TzCommand.CopyDefaults: //0x1AF7
                                err = OnDefaultsManager.CopyDefaults(this);
                                break;
                            case TzCommand.GetFYList: //0x0385
                                err = this.bllGetFYList();
                                break;
                            case TzCommand.FYWizard: //0x0386
                                err = this.bllFYWizard();
                                break;
                            case TzCommand.NewFY: //0x0387
                                err = this.bllNewFY();
                                break;
                            case TzCommand.GetFY: //0x038a
                                err = this.bllGetFY();
                                break;
                            case TzCommand.SaveFY: //0x0388
                                err = this.bllSaveFY();
                                break;
                            case TzCommand.DeleteFY: //0x0389
                                err = this.bllDeleteFY();
                                break;
                            case TzCommand.ArchiveFY: //0x038b
                                err = Archive();
                                break;
                            case TzCommand.SetDefault: //0x03e9
                                err = this.bllSetDefault();
                                break;
                            case TzCommand.GetBanks: //0x044d
                                err = this.bllGetBanks();
                                break;
                            case TzCommand.GetBanksByClientID: //0x044e
                                err = this.bllGetBanksByClientID();
                                break;
                            case TzCommand.SaveBank: //0x044f
                                err = this.bllSaveBank();
                                break;
                            case TzCommand.DeleteBank: //0x0450
                                err = this.bllDeleteBank();
                                break;
                            case TzCommand.SynchronizeBankFile: //0x0451
                                err = this.bllSynchronizeBankFile();
                                break;
                            case TzCommand.GetBankAccounts: //0x04b1
                                err = this.bllGetBankAccounts();
                                break;
                            case TzCommand.GetAllBankAccounts: //0x04b8
                                err = this.bllGetAllBankAccounts();
                                break;
                            case TzCommand.SaveBankAccount: //0x04b2
                                err = this.bllSaveBankAccount();
                                break;
                            case TzCommand.DeleteBankAccount: //0x04b3
                                err = this.bllDeleteBankAccount();
                                break;
                            case TzCommand.SaveBankPublicSettings: //0x04b9
                                err = this.SavePublicSettings();
                                break;
                            case TzCommand.SaveBankConnectionSettings: //0x04b5
                                err = BankConnectionSettings.bllSaveBankConnectionSettings(this);
                                break;
                            case TzCommand.GetBankConnectionSettings: //0x04b6
                                err = BankConnectionSettings.bllGetBankConnectionSettings(this);
                                break;
                            case TzCommand.DeleteBankConnectionSettings: //0x04b7
                                err = BankConnectionSettings.bllDeleteBankConnectionSettings(this);
                                break;
                            case TzCommand.ProcessIBAN: //0x04b4
                                err = this.bllProcessIBAN();
                                break;
                            case TzCommand.GetCountries: //0x0515
                                err = OnMDCountry.bllGetCountries(this);
                                break;
                            case TzCommand.SaveCountries: //0x0516
                                err = OnMDCountry.bllSaveCountries(this);
                                break;
                            case TzCommand.DeleteCountry: //0x0517
                                err = OnMDCountry.bllDeleteCountry(this);
                                break;
                            case TzCommand.GetCurrency: //0x0579
                                err = OnMDCurrency.bllGet(this);
                                break;
                            case TzCommand.SaveCurrency: //0x057a
                                err = OnMDCurrency.bllSave(this);
                                break;
                            case TzCommand.DeleteCurrency: //0x057b
                                err = OnMDCurrency.bllDelete(this);
                                break;
                            case TzCommand.GetMDCurrencyByClientID: //0x057d
                                err = OnMDCurrency.bllGetByClientID(this);
                                break;
                            case TzCommand.SetCurrencyAccount: //0x057c
                                err = OnMDCurrency.SetCurrencyAccount(this);
                                break;
                            case TzCommand.SynchronizeRates: //0x0581
                                err = OnMDCurrency.SynchronizeRates(this);
                                break;
                            case TzCommand.GetCurrencyRate: //0x057e
                                err = OnMDCurrencyRate.bllGet(this);
                                break;
                            case TzCommand.SaveCurrencyRate: //0x057f
                                err = OnMDCurrencyRate.bllSave(this);
                                break;
                            case TzCommand.DeleteCurrencyRate: //0x0580
                                err = OnMDCurrencyRate.bllDelete(this);
                                break;
                            case TzCommand.GetMDDepreciation: //0x05dd
                                err = OnMDDepreciation.bllGet(this);
                                break;
                            case TzCommand.SaveMDDepreciation: //0x05de
                                err = OnMDDepreciation.bllSave(this);
                                break;
                            case TzCommand.DeleteMDDepreciation: //0x05df
                                err = OnMDDepreciation.bllDelete(this);
                                break;
                            case TzCommand.GetInterest: //0x0641
                                err = JalraRex.OnMDInterestCommon.OnMDInterest.bllGet(this);
                                break;
                            case TzCommand.SaveInterest: //0x0642
                                err = JalraRex.OnMDInterestCommon.OnMDInterest.bllSave(this);
                                break;
                            case TzCommand.DeleteInterest: //0x0643
                                err = JalraRex.OnMDInterestCommon.OnMDInterest.bllDelete(this);
                                break;
                            case TzCommand.GetInterestRate: //0x06a5
                                err = JalraRex.OnMDInterestCommon.OnMDInterestRate.bllGet(this);
                                break;
                            case TzCommand.SaveInterestRate: //0x06a6
                                err = JalraRex.OnMDInterestCommon.OnMDInterestRate.bllSave(this);
                                break;
                            case TzCommand.DeleteInterestRate: //0x06a7
                                err = JalraRex.OnMDInterestCommon.OnMDInterestRate.bllDelete(this);
                                break;
                            case TzCommand.GetLanguage: //0x0709
                                err = OnMDLanguage.bllGet(this);
                                break;
                            case TzCommand.SaveLanguage: //0x070a
                                err = OnMDLanguage.bllSave(this);
                                break;
                            case TzCommand.DeleteLanguage: //0x070b
                                err = OnMDLanguage.bllDelete(this);
                                break;
                            case TzCommand.GetNumRange: //0x076d
                                err = OnMDNumRange.bllGet(this);
                                break;
                            case TzCommand.SaveNumRange: //0x076e
                                // A few master-data handlers, such as SaveNumRange, GetPayType and
                                // the reminder-fee save and delete, take ds_in and ds_out in
                                // addition to the client.
                                err = OnMDNumRange.bllSave(this, ds_in, ds_out);
                                break;
                            case TzCommand.DeleteNumRange: //0x076f
                                err = OnMDNumRange.bllDelete(this);
                                break;
                            case TzCommand.GetNumRangeByDate: //0x0770
                                err = OnMDNumRange.bllGetByDate(this);
                                break;
                            case TzCommand.GetPartner: //0x07d1
                                err = OnMDPartner.bllGet(this);
                                break;
                            case TzCommand.SavePartner: //0x07d2
                                err = OnMDPartner.bllSave(this);
                                break;
                            case TzCommand.DeletePartner: //0x07d3
                                err = OnMDPartner.bllDelete(this);
                                break;
                            case TzCommand.GetPayTerm: //0x0835
                                err = OnMDPayTermCommon.OnMDPayTerm.bllGet(this);
                                break;
                            case TzCommand.SavePayTerm: //0x0836
                                err = OnMDPayTermCommon.OnMDPayTerm.bllSave(this);
                                break;
                            case TzCommand.SaveFullPayTerm: //0x0839
                                err = OnMDPayTermCommon.OnMDPayTerm.bllSaveFullPayertm(this);
                                break;
                            case TzCommand.DeletePayTerm: //0x0837
                                err = OnMDPayTermCommon.OnMDPayTerm.bllDelete(this);
                                break;
                            case TzCommand.GetPayTermByClientID: //0x0838
                                err = OnMDPayTermCommon.OnMDPayTerm.bllGetByClientID(this);
                                break;
                            case TzCommand.GetPayTermDet: //0x0899
                                err = OnMDPayTermCommon.OnMDPayTermDet.bllGet(this);
                                break;
                            case TzCommand.SavePayTermDet: //0x089a
                                err = OnMDPayTermCommon.OnMDPayTermDet.bllSave(this);
                                break;
                            case TzCommand.DeletePayTermDet: //0x089b
                                err = OnMDPayTermCommon.OnMDPayTermDet.bllDelete(this);
                                break;
                            case TzCommand.GetPayType: //0x08fd
                                err = OnMDPayType.bllGet(this, ds_in, ds_out);
                                break;
                            case TzCommand.GetMDReminderFee: //0x0961
                                err = OnMDReminderFee.bllGet(this);
                                break;
                            case TzCommand.SaveMDReminderFee: //0x0962
                                err = OnMDReminderFee.bllSave(this, ds_in, ds_out);
                                break;
                            case TzCommand.DeleteMDReminderFee: //0x0963
                                err = OnMDReminderFee.bllDelete(this, ds_in, ds_out);
                                break;
                            case TzCommand.GetVat: //0x09c5
                                err = OnMDVatCommon.OnMDVat.bllGet(this);
                                break;
                            case TzCommand.GetAllRates: //0x09ca
                                err = OnMDVatCommon.OnMDVat.bllGetAllRates(this);
                                break;
                            case TzCommand.GetVatByClientID: //0x09c8
                                err = OnMDVatCommon.OnMDVat.bllGetByClientID(this);
                                break;
                            case TzCommand.SaveVat: //0x09c6
                                err = OnMDVatCommon.OnMDVat.bllSave(this);
                                break;
                            case TzCommand.DeleteVat: //0x09c7
                                err = OnMDVatCommon.OnMDVat.bllDelete(this);
                                break;
                            case TzCommand.VatVerify: //0x09c9
                                err = OnMDVatCommon.OnMDVat.bllVATVerify(this);
                                break;
                            case TzCommand.GetVatPeriod: //0x0a29
                                err = OnMDVatCommon.OnMDVatPeriod.bllWizard(this, ds_in, ds_out);
                                break;
                            case TzCommand.SaveVatPeriod: //0x0a2a
                                err = OnMDVatCommon.OnMDVatPeriod.bllSave(this, ds_in, ds_out);
                                break;
                            case TzCommand.DeleteVatPeriod: //0x0a2b
                                err = OnMDVatCommon.OnMDVatPeriod.bllDelete(this);
                                break;
                            case TzCommand.DeleteVatPeriodByDate: //0x0a2d
                                err = OnMDVatCommon.OnMDVatPeriod.bllDeleteByDate(this);
                                break;
                            case TzCommand.LinkVatReport: //0x0a2c
                                err = OnMDVatCommon.OnMDVatPeriod.bllLinkVATReport(this);
                                break;
                            case TzCommand.GetVatPeriodList: //0x0a2e
                                err = OnMDVatCommon.OnMDVatPeriod.bllGet(this);
                                break;
                            case TzCommand.GetZipCode: //0x0a8d
                                err = OnMDZipCode.bllGet(this);
                                break;
                            case TzCommand.SaveZipCode: //0x0a8e
                                err = OnMDZipCode.bllSave(this);
                                break;
                            case TzCommand.DeleteZipCode: //0x0a8f
                                err = OnMDZipCode.bllDelete(this);
                                break;
                            case TzCommand.GetCoA: //0x1389
                                err = this.bllGetCoa();
                                break;
                            case TzCommand.SaveCoa: //0x138a
                                err = this.bllSaveCoa();
                                break;
                            case TzCommand.DeleteCoa: //0x138b
                                err = this.bllDeleteCoa();
                                break;
                            case TzCommand.SaveCoaView: //0x138c
                                err = this.bllSaveCoaView();
                                break;
                            case TzCommand.DeleteCoaView: //0x138d
                                err = this.bllDeleteCoaView();
                                break;
                            case TzCommand.GetCOATreeView: //0x138e
                                err = this.bllGetCOATreeView();
                                break;
                            case TzCommand.GetAccAreaCoaTrees: //0x13a5
                                err = this.GetAccAreaCoaTrees();
                                break;
                            case TzCommand.GetCOATree: //0x139f
                                err = this.bllGetCOATree();
                                break;
                            case TzCommand.MoveCOATreeView: //0x138f
                                err = this.bllMoveCOATreeView();
                                break;
                            case TzCommand.StateCOATreeView: //0x1390
                                err = this.bllStateCOATreeView();
                                break;
                            case TzCommand.SaveCOATreeViewState: //0x13a6
                                err = this.SaveDefaultCOATreeViewState(this);
                                break;
                            case TzCommand.NewCOATreeItem: //0x1391
                                err = this.bllNewCOATreeItem();
                                break;
                            case TzCommand.GetCOATreeItem: //0x1392
                                err = this.bllGetCOATreeItem();
                                break;
                            case TzCommand.SaveCOATreeItem: //0x1393
                                err = this.bllSaveCOATreeItem();
                                break;
                            case TzCommand.DeleteCOATreeView: //0x1394
                                err = this.bllDeleteCOATreeView();
                                break;
                            case TzCommand.GetCOACounter: //0x1398
                                err = this.bllGetCOACounter();
                                break;
                            case TzCommand.SetCOACounter: //0x1399
                                err = this.bllSetCOACounter();
                                break;
                            case TzCommand.GetAccArea: //0x1395
                                err = this.bllGetAccArea();
                                break;
                            case TzCommand.SaveAccArea: //0x1396
                                err = this.bllSaveAccArea();
                                break;
                            case TzCommand.DeleteAccArea: //0x1397
                                err = this.bllDeleteAccArea();
                                break;
                            case TzCommand.GetAccountInfo: //0x139a
                                err = this.bllGetAccountInfo();
                                break;
                            case TzCommand.GetAccounts: //0x139b
                                err = this.bllGetAccounts();
                                break;
                            case TzCommand.NewAccount: //0x13a1
                                err = this.bllNewAccount();
                                break;
                            case TzCommand.GetAccountCOAParents: //0x13a0
                                err = this.GetAccountCOAParents();
                                break;
                            case TzCommand.GetAccountStartingBalance: //0x139c
                                err = this.GetAccountStartingBalance();
                                break;
                            case TzCommand.SaveAccountStartingBalance: //0x139d
                                err = this.SaveAccountStartingBalance();
                                break;
                            case TzCommand.RecalculatedCoaBalances: //0x139e
                                err = OnAT.RecalculateCOABalances(this);
                                break;
                            case TzCommand.CoaMigration: //0x13a2
                                err = this.bllCoaMigration();
                                break;
                            case TzCommand.CreateCoaExportHRM2: //0x13a4
                                err = this.bllCoaExportHRM2Prepare();
                                break;
                            case TzCommand.CoaExportHRM2: //0x13a3
                                err = this.bllCoaExportHRM2();
                                break;
                            case TzCommand.GetCCTreeItems: //0x13f6
                                err = this.bllGetCCTreeItems();
                                break;
                            case TzCommand.NewCCTreeItem: //0x13f7
                                err = this.bllNewCCTreeItem();
                                break;
                            case TzCommand.SaveCCTreeItem: //0x13f8
                                err = this.bllSaveCCTreeItem();
                                break;
                            case TzCommand.MoveCCTreeItem: //0x13f9
                                err = this.bllMoveCCTreeItem();
                                break;
                            case TzCommand.DeleteCCTreeItem: //0x13fa
                                err = this.bllDeleteCCTreeItem();
                                break;
                            case TzCommand.GetCCTreeItem: //0x13fb
                                err = this.bllGetCCTreeItem();
                                break;
                            case TzCommand.GetCCPostings: //0x13fc
                                err = this.bllGetCCPostings();
                                break;
                            case TzCommand.GetCCAmounts: //0x13fd
                                err = this.bllGetCCAmounts();
                                break;
                            case TzCommand.GetCostCenter: //0x13ed
                                err = this.GetCostCenter();
                                break;
                            case TzCommand.SaveCostCenter: //0x13ee
                                err = this.SaveCostCenterMethod();
                                break;
                            // Two separate delete cases exist for cost centers:
                            // DeleteCostCenter_Method calls DeleteCostCenterMethod, and
                            // DeleteCostCenter calls DeleteCostCenter.
                            case TzCommand.DeleteCostCenter_Method: //0x13ef
                                err = this.DeleteCostCenterMethod();
                                break;
                            case TzCommand.GetCostCenterList: //0x13f0
                                err = this.GetCostCenterList();
                                break;
                            case TzCommand.DeleteCostCenter: //0x13f2
                                err = this.DeleteCostCenter();
                                break;
                            case TzCommand.GetProjectList: //0x13f3
                                err = this.bllGetProjectList();
                                break;
                            case TzCommand.SaveProject: //0x13f4
                                err = bllSaveProject();
                                break;
                            case TzCommand.DeleteProject: //0x13f5
                                err = bllDeleteProject();
                                break;
                            case TzCommand.GetConsolidationClients: //0x1b5f
                                err = OnConsolidation.GetConsolidationClients(this);
                                break;
                            case TzCommand.GetConsolidatedClientList: //0x1b59
                                err = OnConsolidation.GetConsolidatedClientList(this);
                                break;
                            case TzCommand.AddConsolidatedClient: //0x1b5a
                                err = OnConsolidation.AddConsolidatedClient(this);
                                break;
                            case TzCommand.RemoveConsolidatedClient: //0x1b5b
                                err = OnConsolidation.RemoveConsolidatedClient(this);
                                break;
                            case TzCommand.GenerateConsolidationTransaction: //0x1b5c
                                err = OnConsolidation.GenerateConsolidationTransaction(this);
                                break;
                            case TzCommand.GetConsolidationData: //0x1b5d
                                err = OnConsolidation.GetConsolidationData(this);
                                break;
                            case TzCommand.GetConsolidationClientError: //0x1b5e
                                err = OnConsolidation.GetConsolidationClientError(this);
                                break;
                            case TzCommand.GetAutoText: //0x1bbd
                                err = OnAutoText.GetList(this);
                                break;
                            case TzCommand.SaveAutoText: //0x1bbe
                                err = OnAutoText.Save(this);
                                break;
                            case TzCommand.CopyToAutoText: //0x1bc0
                                err = OnAutoText.CopyTo(this);
                                break;
                            case TzCommand.DeleteAutoText: //0x1bbf
                                err = OnAutoText.Delete(this);
                                break;
                            case TzCommand.GetTasks: //0x1C21
                                err = OnAutomation.bllGetTasks(this);
                                break;
                            case TzCommand.SaveTask: //0x1C22
                                err = OnAutomation.bllSaveTask(this);
                                break;
                            case TzCommand.ExecuteAction: //0x1C29
                                err = OnAutomation.bllExecuteAction(this);
                                break;
                            case TzCommand.ExecuteTask: //0x1C24
                                err = OnAutomation.bllExecuteTask(this);
                                break;
                            case TzCommand.AbortTask: //0x1C27
                                err = OnAutomation.bllAbortTask(this);
                                break;
                            case TzCommand.DeleteTasks: //0x1C25
                                err = OnAutomation.bllDeleteTasks(this);
                                break;
                            case TzCommand.EndAutomation: //0x1C23
                                err = OnAutomation.bllEnd(this);
                                break;
                            case TzCommand.GetAutomationData: //0x1C26
                                err = OnAutomation.GetAutomationData(this);
                                break;
                            case TzCommand.GetAutomationLog: //0x1C28
                                err = OnAutomation.bllGetLog(this);
                                break;
                            case TzCommand.GetFormularTreeView: //0x1a2d
                                err = this.bllGetFRTreeView();
                                break;
                            case TzCommand.SaveFormularTreeViewItem: //0x1a2e
                                err = this.bllSaveFRTreeViewItem();
                                break;
                            case TzCommand.DeleteFormularTreeViewItem: //0x1a2f
                                err = this.bllDeleteFRTreeViewItem();
                                break;
                            case TzCommand.GetFRFormula: //0x1a30
                                err = this.bllGetFRFormula();
                                break;
                            case TzCommand.SaveFRTree: //0x1a32
                                err = this.bllSaveFRTree();
                                break;
                            case TzCommand.GetFRTreeViewData: //0x1a34
                                err = this.bllGetFRTreeViewData();
                                break;
                            case TzCommand.DeleteFRTree: //0x1a33
                                err = this.bllDeleteFRTree();
                                break;
                            case TzCommand.GetFRTree: //0x1a31
                                err = this.bllGetFRTree();
                                break;
                            case TzCommand.GetFRTreeViewNodata: //0x1a35
                                err = this.bllGetFRTreeViewNodata();
                                break;
                            case TzCommand.GetFRTrees: //0x1a36
                                err = this.bllGetFRTrees();
                                break;
                            case TzCommand.GetPartyList: //0x145b
                                // Command names and handler names do not line up one to one here:
                                // GetPartyList calls GetPartyDetail, and GetPartyDetail calls
                                // bllLoadParties.
                                err = OnPartyCommon.GetPartyDetail(this);
                                break;
                            case TzCommand.GetPartyInfo: //0x1460
                                err = OnPartyCommon.OnParty.SelectPartyInfo(this);
                                break;
                            case TzCommand.GetPartyInvoices: //0x145c
                                err = OnPartyCommon.GetPartyInvoices(this);
                                break;
                            case TzCommand.GetPartyDetail: //0x1451
                                err = OnPartyCommon.bllLoadParties(this);
                                break;
                            case TzCommand.GetParties: //0x1453
                                err = OnPartyCommon.bllGetParties(this);
                                break;
                            case TzCommand.FindParty: //0x1452
                                err = OnPartyCommon.OnParty.bllFindParty(this);
                                break;
                            case TzCommand.FindFreeParty: //0x145f
                                err = OnPartyCommon.OnParty.bllFindFreeParty(this);
                                break;
                            case TzCommand.GetParty: //0x1454
                                err = OnPartyCommon.OnParty.bllGetParty(this);
                                break;
                            case TzCommand.SaveParty: //0x1455
                                err = OnPartyCommon.OnParty.bllSaveParty(this);
                                break;
                            case TzCommand.DeleteParty: //0x1456
                                err = OnPartyCommon.OnParty.bllDeleteParty(this);
                                break;
                            case TzCommand.SaveCreditor: //0x1457
                                err = OnPartyCommon.OnCreditor.bllSaveCreditor(this);
                                break;
                            case TzCommand.DeleteCreditor: //0x1458
                                err = OnPartyCommon.OnCreditor.bllDeleteCreditor(this);
                                break;
                            case TzCommand.SaveDebtor: //0x1459
                                err = OnPartyCommon.OnDebtor.bllSaveDebtor(this);
                                break;
                            case TzCommand.DeleteDebtor: //0x145a
                                err = OnPartyCommon.OnDebtor.bllDeleteDebtor(this);
                                break;
                            case TzCommand.GetPartyProduct: //0x1461
                                err = OnPartyCommon.OnPartyProduct.bllGetList(this);
                                break;
                            case TzCommand.SavePartyProduct: //0x1462
                                err = OnPartyCommon.OnPartyProduct.bllSave(this);
                                break;
                            case TzCommand.DeletePartyProduct: //0x1463
                                err = OnPartyCommon.OnPartyProduct.bllDelete(this);
                                break;
                            case TzCommand.GetCreditorPaymethods: //0x1464
                                err = OnPartyCommon.OnParty.bllGetCreditorPaymethods(this);
                                break;
                            case TzCommand.PartyMerge: //0x1465
                                err = OnPartyCommon.OnParty.Merge(this);
                                break;
                            case TzCommand.GetExtParties: //0x145d
                                err = OnPartyCommon.bllGetExtParties(this);
                                break;
                            case TzCommand.CopyPartyFreeNumbers: //0x145e
                                err = OnPartyCommon.CopyPartyFreeNumbers(this);
                                break;
                            case TzCommand.GetCities: //0x0a90
                                err = OnPartyCommon.OnParty.bllGetCities(this);
                                break;
                            case TzCommand.GetDefaultText: //0x1839
                                err = OnDefaultText.bllGet(this);
                                break;
                            case TzCommand.SaveDefaultText: //0x183a
                                err = OnDefaultText.bllSave(this);
                                break;
                            case TzCommand.LoadTransactions: //0x1519
                                err = OnAT.bllLoadTransactions(this);
                                break;
                            // The bll-prefixed command names for mass change and for the two-step
                            // delete are enum members in their own right, dispatched to the OnAT
                            // methods of the same names.
                            case TzCommand.bllGetTransactionsForMassChange: //0x1540
                                err = OnAT.bllGetTransactionsForMassChange(this);
                                break;
                            case TzCommand.GetTransactions: //0x151a
                                err = OnAT.bllGetTransactions(this);
                                break;
                            case TzCommand.GetTransaction: //0x151b
                                err = OnAT.bllGetTransaction(this);
                                break;
                            case TzCommand.GetTransactionByVoucher: //0x151c
                                err = OnAT.bllFindTransaction(this);
                                break;
                            case TzCommand.bllSaveMassChangedTransactions: //0x1541
                                err = OnAT.bllSaveMassChangedTransactions(this);
                                break;
                            case TzCommand.SaveTransaction: //0x151f
                                err = OnAT.bllSaveTransaction(this);
                                break;
                            case TzCommand.SaveTransactions: //0x1524
                                err = OnAT.bllSaveTransactions(this);
                                break;
                            case TzCommand.DeleteTransaction: //0x1520
                                err = OnAT.bllDeleteTransaction(this);
                                break;
                            // Deleting a transaction can go through DeleteTransaction directly, or
                            // through the prepare and commit pair, which arrive as two separate
                            // commands.
                            case TzCommand.bllPrepareCommitDeleteTransaction: //0x153f
                                err = OnAT.bllPrepareCommitDeleteTransaction(this);
                                break;
                            case TzCommand.bllCommitDeleteTransaction: //0x153d
                                err = OnAT.bllCommitDeleteTransaction(this);
                                break;
                            case TzCommand.ReverseBooking: //0x1521
                                err = OnAT.bllReverseTransaction(this);
                                break;
                            case TzCommand.GetReverseBooking: //0x1522
                                err = OnAT.bllGetReversedTransaction(this);
                                break;
                            case TzCommand.CloneTransaction: //0x1532
                                err = OnAT.bllCloneTransaction(this);
                                break;
                            case TzCommand.GetAccountPostings: //0x1530
                                err = OnAT.GetAccountPostings(this);
                                break;
                            case TzCommand.SingleAccrual: //0x152d
                                err = OnAT.bllSingleAccrual(this);
                                break;
                            case TzCommand.PeriodicalAccrual: //0x152e
                                // PeriodicalAccrual is handled by OnRecurrentTransaction, while
                                // SingleAccrual above goes to OnAT.
                                err = OnRecurrentTransaction.bllPeriodicalAccrual(this);
                                break;
                            case TzCommand.GetRecurrentTransaction: //0x19c9
                                err = OnRecurrentTransaction.GetRecurrentTransaction(this);
                                break;
                            case TzCommand.GetRecurrentTransactionList: //0x19ca
                                err = OnRecurrentTransaction.GetList(this);
                                break;
                            case TzCommand.GetRecurrentTransactionCustomList: //0x19cd
                                err = OnRecurrentTransaction.GetCustomList(this);
                                break;
                            case TzCommand.SaveRecurrentTransaction: //0x19cb
                                err = OnRecurrentTransaction.Save(this);
                                break;
                            case TzCommand.DeleteRecurrentTransaction: //0x19cc
                                err = OnRecurrentTransaction.Delete(this);
                                break;
                            case TzCommand.IncreaseRecurrentTransaction: //0x19ce
                                err = OnRecurrentTransaction.Increase(this);
                                break;
                            case TzCommand.GetStandingOrder: //0x1a91
                                err = OnStandingOrder.GetList(this);
                                break;
                            case TzCommand.GetStandingOrderByID: //0x1a92
                                err = OnStandingOrder.Get(this);
                                break;
                            case TzCommand.SaveStandingOrder: //0x1a93
                                err = OnStandingOrder.Save(this);
                                break;
                            case TzCommand.DeleteStandingOrder: //0x1a94
                                err = OnStandingOrder.Delete(this);
                                break;
                            case TzCommand.GetValuationAccount: //0x1523
                                err = OnAT.GetValuationAccount(this);
                                break;
                            case TzCommand.GetValuationData: //0x1525
                                err = OnAT.GetValuationData(this);
                                break;
                            case TzCommand.GetWrongValuationPostings: //0x1527
                                err = OnAT.bllGetWrongValuationPostings(this);
                                break;
                            case TzCommand.UpdateWrongValuationPostings: //0x1528
                                err = OnAT.bllUpdateWrongValuationPostings(this);
                                break;
                            case TzCommand.GetWrongVatPostings: //0x1529
                                err = OnAT.bllGetWrongVatPostings(this);
                                break;
                            case TzCommand.UpdateWrongVatPostings: //0x152a
                                err = OnAT.bllUpdateWrongVatPostings(this);
                                break;
                            case TzCommand.UpdateVatPostingsPercent: //0x1531
                                err = OnAT.bllUpdateVatPostingsPercent(this);
                                break;
                            case TzCommand.GetAccountExtension: //0x153a
                                err = OnAT.GetAccountExtension(this);
                                break;
                            case TzCommand.SelectSimilarText: //0x153b
                                err = OnAT.SelectSimilarText(this);
                                break;
                            case TzCommand.GetCOAGrid: //0x152b
                                err = OnAT.GetCOAGrid(this);
                                break;
                            case TzCommand.AddCOAGridColumn: //0x1533
                                err = OnAT.AddCOAGridColumn(this);
                                break;
                            case TzCommand.SetCOAGridColumnOrder: //0x1536
                                err = OnAT.SetCOAGridColumnOrder(this);
                                break;
                            case TzCommand.UpdateCOAGridColumnsOrder: //0x153c
                                err = OnAT.UpdateCOAGridColumnsOrder(this);
                                break;
                            case TzCommand.CreateDefaultCOAGridColumn: //0x1539
                                err = OnAT.CreateDefaultCOAGridColumn(this);
                                break;
                            case TzCommand.DeleteCOAGridColumn: //0x1534
                                err = OnAT.DeleteCOAGridColumn(this);
                                break;
                            case TzCommand.GetCOAGridColumn: //0x1535
                                err = OnAT.GetCOAGridColumn(this);
                                break;
                            case TzCommand.GetDynamicReports: //0x1538
                                err = OnAT.GetDynamicReports(this);
                                break;
                            case TzCommand.CopyCOAGridColumnFromReport: //0x1537
                                err = OnAT.CopyCOAGridColumnFromReport(this);
                                break;
                            case TzCommand.GetAccountCustomBalance: //0x152c
                                err = OnAT.GetAccountCustomBalance(this);
                                break;
                            case TzCommand.GetAccountBalanceCF: //0x153e
                                err = OnAT.GetAccountBalanceCF(this);
                                break;
                            case TzCommand.GetBankInfo: //0x151d
                                err = OnAT.bllGetMoneyInfo(this);
                                break;
                            case TzCommand.GetAccountStatement: //0x151e
                                err = OnAT.GetAccountStatement(this);
                                break;
                            case TzCommand.LoadInvoices: //0x15e1
                                err = OnInvoice.bllLoadInvoices(this);
                                break;
                            case TzCommand.GetInvoices: //0x15e2
                                err = OnInvoice.bllGetInvoices(this);
                                break;
                            case TzCommand.GetInvoiceList: //0x15e3
                                err = OnInvoice.bllGetInvoiceList(this);
                                break;
                            case TzCommand.GetPaymentInvoiceList: //0x15ec
                                err = OnInvoice.bllGetPaymentInvoiceList(this);
                                break;
                            case TzCommand.FindInvoice: //0x15e4
                                err = OnInvoice.bllFindInvoice(this);
                                break;
                            case TzCommand.FindFreeInvoice: //0x15ed
                                err = OnInvoice.bllFindFreeInvoice(this);
                                break;
                            case TzCommand.GetInvoice: //0x15e5
                                err = OnInvoice.bllGetInvoice(this);
                                break;
                            case TzCommand.GetInvoicesForExport: //0x15ee
                                err = OnInvoice.bllGetInvoicesForCustomExport(this);
                                break;
                            case TzCommand.SaveInvoice: //0x15e6
                                err = OnInvoice.bllSaveInvoice(this);
                                break;
                            case TzCommand.CreateInvoiceFromQrBill: //0x15f2
                                err = OnInvoice.CreateFromQrBill(this);
                                break;
                            case TzCommand.LockInvoice: //0x15f1
                                err = OnInvoice.bllReleaseInvoices(this);
                                break;
                            case TzCommand.DeleteInvoice: //0x15e7
                                err = OnInvoice.bllDeleteInvoice(this);
                                break;
                            case TzCommand.GetInvoicesForRecalculation: //0x15e8
                                err = OnInvoice.SelectRecalculationInvoices(this);
                                break;
                            case TzCommand.GetDuplicateInvoicesForRecalculation: //0x15ea
                                err = OnInvoice.SelectDuplicateRecalculationInvoices(this);
                                break;
                            case TzCommand.RecalculateInvoices: //0x15e9
                                err = OnInvoice.RecalculateInvoiceAmounts(this);
                                break;
                            case TzCommand.RecalculateDuplicateInvoices: //0x15eb
                                err = OnInvoice.RecalculateDuplicateInvoiceAmounts(this);
                                break;
                            case TzCommand.GetCourseOfBusiness: //0x15ef
                                err = OnInvoice.GetCourseOfBusiness(this);
                                break;
                            case TzCommand.GetLastPayment: //0x15f0
                                err = OnInvoice.GetLastPayment(this);
                                break;
                            case TzCommand.GetInvoicePayments: //0x15f3
                                err = OnInvoice.GetInvoicePayments(this);
                                break;
                            case TzCommand.LoadPayments: //0x16bd
                                err = OnPayment.bllLoadPayments(this);
                                break;
                            case TzCommand.GetPayment: //0x16be
                                // Several payment and reminder handlers take ds_in and ds_out
                                // explicitly, followed by the client.
                                err = OnPayment.Get(ds_in, ds_out, this);
                                break;
                            case TzCommand.PreparePaymentRunData: //0x16cf
                                err = OnPayment.PreparePaymentRunData(this);
                                break;
                            case TzCommand.GetInvoiceForPaymetnRun: //0x16d0
                                err = OnPayment.GetInvoiceForPaymetnRun(this);
                                break;
                            case TzCommand.ParseESR: //0x16af
                                err = OnPayment.ParseESR(ds_in, ds_out, this);
                                break;
                            case TzCommand.GetESRDetail: //0x16ad
                                err = OnPayment.GetESRDetail(this);
                                break;
                            case TzCommand.SaveESRDetail: //0x16ae
                                err = OnPayment.SaveESRDetail(this);
                                break;
                            case TzCommand.GetPaymentList: //0x16c0
                                err = OnPayment.GetPaymentList(this);
                                break;
                            case TzCommand.GetPaymentOrderList: //0x16b1
                                err = OnPayment.GetList(this);
                                break;
                            case TzCommand.GetPaymentOrder: //0x16b0
                                err = OnPayment.GetPaymentOrder(this);
                                break;
                            case TzCommand.GetPaymentOrderPayments: //0x16ce
                                err = OnPayment.GetPaymentOrderPayments(this);
                                break;
                            case TzCommand.GetPaymentOrderFilter: //0x16c7
                                err = OnPayment.GetPaymentOrderList(this);
                                break;
                            case TzCommand.SyncPaymentOrder: //0x16c8
                                err = OnPayment.SyncPaymentOrder(this);
                                break;
                            case TzCommand.SetPaymentOrderState: //0x16cc
                                err = OnPayment.SetOrderState(this);
                                break;
                            case TzCommand.GetSyncOrders: //0x16cd
                                err = OnPayment.GetSyncOrders(this);
                                break;
                            case TzCommand.DeletePaymentOrder: //0x16c9
                                err = OnPayment.DeletePaymentOrder(this);
                                break;
                            case TzCommand.SavePayment: //0x16a9
                                err = OnPayment.SavePayment(ds_in, ds_out, this);
                                break;
                            // NewPayment and BreakModifyPayment both dispatch to OnPayment.Delete,
                            // and ModifyPayment shares OnPayment.SavePayment with SavePayment.
                            case TzCommand.NewPayment: //0x16aa
                                err = OnPayment.Delete(this);
                                break;
                            case TzCommand.ModifyPayment: //0x16ab
                                err = OnPayment.SavePayment(ds_in, ds_out, this);
                                break;
                            case TzCommand.BreakModifyPayment: //0x16ac
                                err = OnPayment.Delete(this);
                                break;
                            case TzCommand.GeneratePayment: //0x16bc
                                err = OnPayment.GeneratePayment(this);
                                break;
                            case TzCommand.SetPaymentOrderPrinted: //0x16c1
                                err = OnPayment.SetIsPrinted(this);
                                break;
                            case TzCommand.SetPaymentOrderFullPrinted: //0x16c4
                                err = OnPayment.SetIsFileCreated(this);
                                break;
                            case TzCommand.SetPaymetnOrderPaid: //0x16c5
                                err = OnPayment.SetIsSent(this);
                                break;
                            case TzCommand.ModifyPaymentOrder: //0x16c3
                                err = OnPayment.Modify(this, ds_in, ds_out);
                                break;
                            case TzCommand.SetReminderPrinted: //0x16c2
                                err = OnReminder.SetIsPrinted(this);
                                break;
                            case TzCommand.GetPayMethods: //0x16b8
                                err = OnPayMethod.bllGetPayMethods(this);
                                break;
                            case TzCommand.SavePayMethods: //0x16b9
                                err = OnPayMethod.bllSavePayMethods(this);
                                break;
                            case TzCommand.GetAllPayMethodsForPayslip: //0x16c6
                                err = OnPayMethod.GetAllPayMethodsForPayslip(this);
                                break;
                            case TzCommand.SaveAndGeneratePaymentOrder: //0x16ba
                                err = OnPayment.SaveAndGeneratePaymentOrder(ds_in, ds_out, this);
                                break;
                            case TzCommand.GetInvoiceReminders: //0x16b2
                                err = OnReminder.GetList(ds_in, ds_out, this);
                                break;
                            case TzCommand.GetInvoiceReminder: //0x16b3
                                err = OnReminder.Get(ds_in, ds_out, this);
                                break;
                            case TzCommand.DeleteInvoiceReminder: //0x16b7
                                err = OnReminder.DeleteReminder(ds_in, ds_out, this);
                                break;
                            case TzCommand.SaveInvoiceReminder: //0x16b4
                                err = OnReminder.SaveReminder(ds_in, ds_out, this);
                                break;
                            case TzCommand.GetInvoiceReminderMessages: //0x16b5
                                err = OnReminder.GetMessages(this);
                                break;
                            case TzCommand.SaveInvoiceReminderMessage: //0x16b6
                                err = OnReminder.SaveMessage(this);
                                break;
                            case TzCommand.CopyInvoiceRemindeMessage: //0x16bf
                                err = OnReminder.CopyMessage(this);
                                break;
                            case TzCommand.GetReportList: //0x1771
                                // Report commands go to the static TzReportsManager. GetReport and
                                // ExportLegacyReportFile are awaited, and only the latter receives
                                // the token.
                                err = TzReportsManager.GetReportList(this);
                                break;
                            case TzCommand.ImportReportList: //0x1773
                                err = TzReportsManager.ImportReportList(this);
                                break;
                            case TzCommand.GetReport: //0x1775
                                err = await TzReportsManager.bllGetReportAsync(this);
                                break;
                            case TzCommand.GetReportFilter: //0x1779
                                err = TzReportsManager.GetReportFilter(this);
                                break;
                            case TzCommand.GetFilterData: //0x1790
                                err = TzReportsManager.GetLegacyReportFilterData(this);
                                break;
                            case TzCommand.SaveReportFilter: //0x177a
                                err = TzReportsManager.SaveReportFilter(this);
                                break;
                            case TzCommand.GetReportLanguages: //0x178d
                                err = TzReportsManager.GetReportLanguages(this, ds_out);
                                break;
                            case TzCommand.SetCurrentReportLanguage: //0x1772
                                err = TzReportsManager.bllSetCurrentReportLanguage(this);
                                break;
                            case TzCommand.GetReportCollection: //0x1784
                                err = TzReportsManager.GetReportCollection(this);
                                break;
                            case TzCommand.SaveReportCollection: //0x1785
                                err = TzReportsManager.SaveReportCollection(this);
                                break;
                            case TzCommand.GetReportCollections: //0x1783
                                err = TzReportsManager.GetReportCollections(this);
                                break;
                            case TzCommand.DeleteReportCollection: //0x1786
                                err = TzReportsManager.DeleteReportCollection(this);
                                break;
                            case TzCommand.CopyReportCollection: //0x178b
                                err = TzReportsManager.CopyReportCollection(this);
                                break;
                            case TzCommand.ExportLegacyReportFile: //0x178e
                                err = await TzReportsManager.bllExportReportFileAsync(this, m_token);
                                break;
                            case TzCommand.GetUserList: //0x01f5
                                // The user commands follow. Compared with the system switch, this
                                // one adds GetUserCustomSettingsList and has no SetCertificate,
                                // GetRestCertificate, SetRestCertificate or GetLicense cases.
                                err = bllGetUserList();
                                break;
                            case TzCommand.GetUserGroups: //0x0203
                                err = this.GetUserGroups();
                                break;
                            case TzCommand.GetUsedClients: //0x01f6
                                err = this.bllGetUsedClients();
                                break;
                            case TzCommand.SetUsedClient: //0x01f7
                                err = this.bllSetUsedClient(ds_in);
                                break;
                            case TzCommand.GetAssignedUsers: //0x0335
                                err = bllGetAssignedUsers();
                                break;
                            case TzCommand.SaveUserAccount: //0x01f8
                                err = this.bllSaveUserAccount();
                                break;
                            case TzCommand.ChangeUserAccountPassword: //0x01f9
                                err = this.bllChangeUserAccountPassword();
                                break;
                            case TzCommand.DeleteUserAccount: //0x01fa
                                err = this.bllDeleteUserAccount();
                                break;
                            case TzCommand.SaveUserGroup: //0x01fb
                                err = this.bllSaveUserGroup();
                                break;
                            case TzCommand.DeleteUserGroup: //0x01fc
                                err = this.bllDeleteUserGroup();
                                break;
                            case TzCommand.GetProfile: //0x0200
                                err = this.bllGetProfile();
                                break;
                            case TzCommand.ChangeProfile: //0x01fd
                                err = this.bllChangeProfile();
                                break;
                            case TzCommand.SaveUserCustomSettings: //0x0201
                                err = this.bllSaveUserCustomSettings();
                                break;
                            case TzCommand.DeleteUserCustomSettings: //0x0205
                                err = this.bllDeleteUserCustomSettings();
                                break;
                            case TzCommand.GetUserCustomSettings: //0x0202
                                err = this.bllGetUserCustomSettings();
                                break;
                            case TzCommand.GetUserCustomSettingsList: //0x0204
                                err = this.bllGetUserCustomSettingsList();
                                break;
                            case TzCommand.SetUserCertificate: //0x01fe
                                err = this.bllSetUserCertificate();
                                break;
                            case TzCommand.GetUserCertificate: //0x01ff
                                err = this.bllGetUserCertificate();
                                break;
                            case TzCommand.GetCertificateList: //0x0070
                                err = this.GetCertificateList();
                                break;
                            case TzCommand.ImportLicense: //0x0073
                                err = this.ImportCertificate();
                                break;
                            case TzCommand.SaveTableView: //0x189d
                                // Table views are handled by TzDBDataViewManager: save, delete,
                                // get, and a CSV export for GetTableViewCsv.
                                err = TzDBDataViewManager.bllOnSave(this);
                                break;
                            case TzCommand.DeleteTableView: //0x189e
                                err = TzDBDataViewManager.bllOnDelete(this);
                                break;
                            case TzCommand.GetTableView: //0x189f
                                err = TzDBDataViewManager.bllGet(this);
                                break;
                            case TzCommand.GetTableViewCsv: //0x18a0
                                err = TzDBDataViewManager.Export(this);
                                break;
                            case TzCommand.SaveEntryTemplate: //0x1901
                                err = OnAT.bllOnSaveTemplate(this);
                                break;
                            case TzCommand.DeleteEntryTemplate: //0x1902
                                err = OnAT.bllOnDeleteTemplate(this);
                                break;
                            case TzCommand.GetEntryTemplate: //0x1903
                                err = OnAT.bllOnGetTemplate(this);
                                break;
                            case TzCommand.GetEntryTemplateList: //0x1904
                                err = OnAT.bllOnGetTemplateList(this);
                                break;
                            case TzCommand.GetLicenseInfo: //0x1965
                                err = this.GetLicenseInfo();
                                break;
                            case TzCommand.GetTemplateSettings: //0x1905
                                err = this.bllGetTemplateSettings();
                                break;
                            case TzCommand.SaveTemplateSettings: //0x1906
                                err = this.SaveTemplateSettings();
                                break;
                            case TzCommand.DeleteTemplateSettings: //0x1907
                                err = this.DeleteTemplateSettings();
                                break;
                            case TzCommand.NewTemplateSettings: //0x1908
                                err = this.NewTemplateSettings();
                                break;
                            case TzCommand.GetInvalidTemplateSettings: //0x1909
                                err = this.GetInvalidTemplateSettings();
                                break;
                            case TzCommand.SaveInvalidTemplateSettings: //0x190a
                                err = this.SaveInvalidTemplateSettings();
                                break;
                            case TzCommand.UpdateLicense: //0x1966
                                err = this.UpdateLicense();
                                break;
                            case TzCommand.SetEmergencyCode: //0x1967
                                err = this.SetEmergencyCode();
                                break;
                            case TzCommand.AddMobileDevice: //0x1968
                                err = this.AddMobileDevice();
                                break;
                            case TzCommand.RemoveMobileDevice: //0x1969
                                err = this.RemoveMobileDevice();
                                break;
                            case TzCommand.GetMobileUsers: //0x196a
                                // GetMobileUsers is offered only in this switch. The other license
                                // and mobile-device cases match those in the system switch.
                                err = this.GetMobileUsers();
                                break;
                            case TzCommand.GetCompanyLincenses: //0x196b
                                err = this.GetCompanyLincenses();
                                break;
                            case TzCommand.DeleteCompanyLicense: //0x196c
                                err = this.DeleteCompanyLicense();
                                break;
                            case TzCommand.ObbenixSetupVersionList: //0x00CC
                                err = OnUpdate.GetVersionList(this);
                                break;
                            case TzCommand.ObbenixSetupFile: //0x00CD
                                err = OnUpdate.GetSetupFile(this);
                                break;
                            case TzCommand.GetTransactionDocument: //0x1BEF
                                // The document-management cases go to OnTransactionFileManager.
                                // This switch offers uploads, links, deletes, imports, exports and
                                // migration; the system switch offers only the DMS configuration
                                // and settings, document fetch, sync and migration.
                                err = OnTransactionFileManager.GetTransactionDocument(this);
                                break;
                            case TzCommand.LinkTransactionDocument: //0x1BF0
                                err = OnTransactionFileManager.LinkTransactionDocument(this);
                                break;
                            case TzCommand.UploadInvoiceDocument: //0x1C02
                                err = OnTransactionFileManager.UploadInvoiceDocument(this);
                                break;
                            case TzCommand.UploadTransactionDocument: //0x1C03
                                err = OnTransactionFileManager.UploadTransactionDocument(this);
                                break;
                            case TzCommand.LinkClientDocument: //0x1BFF
                                err = OnTransactionFileManager.LinkClientDocument(this);
                                break;
                            case TzCommand.DeleteTransactionDocument: //0x1BF1
                                err = OnTransactionFileManager.DeleteTransactionDocument(this);
                                break;
                            case TzCommand.ImportDocuments: //0x1BF3
                                err = OnTransactionFileManager.ImportDocuments(this);
                                break;
                            case TzCommand.MigrateDocuments: //0x1BFE
                                err = OnTransactionFileManager.MigrateDocuments(this);
                                break;
                            case TzCommand.GetDMSConfig: //0x1BF6
                                err = OnTransactionFileManager.GetDMSConfig(this);
                                break;
                            case TzCommand.GetDocument: //0x1BF7
                                err = OnTransactionFileManager.GetDocument(this);
                                break;
                            case TzCommand.DeleteFile: //0x1C01
                                err = OnTransactionFileManager.DeleteDocument(this);
                                break;
                            case TzCommand.GetInvoiceDocuments: //0x1BF8
                                err = OnTransactionFileManager.GetInvoiceDocuments(this);
                                break;
                            case TzCommand.GetTransactionDocuments: //0x1BFD
                                err = OnTransactionFileManager.GetTransactionDocuments(this);
                                break;
                            case TzCommand.GetClientDocuments: //0x1C00
                                err = OnTransactionFileManager.GetClientDocuments(this);
                                break;
                            case TzCommand.ExportDocuments: //0x1BF9
                                err = OnTransactionFileManager.ExportDocuments(this);
                                break;
                            case TzCommand.SyncDocuments: //0x1BFA
                                err = OnTransactionFileManager.SyncDocuments(this);
                                break;
                            case TzCommand.ConnectToDMS: //0x1BFC
                                err = OnTransactionFileManager.ConnectToDMS(this);
                                break;
                            case TzCommand.GetDMSSettings:
                                err = OnTransactionFileManager.GetDMSSettings(this);
                                break;
                            case TzCommand.DMS_RunMigration:
                                err = OnTransactionFileManager.RunMigration(this);
                                break;
                            case TzCommand.GetBankSyncData: //0x1542
                                err = OnAT.GetBankSyncData(this);
                                break;
                            case TzCommand.SetBankLink: //0x1544
                                err = OnAT.SetBankLink(this);
                                break;
                            case TzCommand.GetEncryptionSettingsTables: //0x1C53
                                // The encryption settings and hash commands exist only in this
                                // switch.
                                err = EncryptionSettings.GetSettingsTables(this);
                                break;
                            case TzCommand.SaveEncryptionSettingsTables: //0x1C54
                                err = EncryptionSettings.SaveSettingsTables(this);
                                break;
                            case TzCommand.GetEncryptionHash: //0x1C55
                                err = EncryptionSettings.GetHash(this);
                                break;
                            case TzCommand.SaveEncryptionHash: //0x1C56
                                err = EncryptionSettings.SaveHash(this);
                                break;
                            case TzCommand.Execute: //0x2713
                                // Same mediator call as in the system switch: both Execute
                                // variants are awaited with the command's token.
                                err = await Action.Mediator.ExecuteScopedCommand(this, m_token);
                                break;
                            case TzCommand.ExecuteCompressed: //0x2714
                                err = await Action.Mediator.ExecuteScopedCommand(this, m_token);
                                break;
                            case TzCommand.AddTransactionAttachment: //0x1545
                                // AddTransactionAttachment is recognised but answered with
                                // NotSupported, a code distinct from the NotImplemented given to
                                // unlisted commands.
                                err = TzCommandError.NotSupported;
                                break;
                            case TzCommand.LoginError: //0x0025
                                // As in the system switch, LoginError does nothing, and the reply
                                // carries NoError.
                                break;
                            default:
                                // Commands that only the system switch knows, such as DBCreate or
                                // RestoreDB, end here with NotImplemented for a regular session.
                                err = TzCommandError.NotImplemented;
                                break;
                        }

                        // A successful modifying command that set m_lastTimeStamp and did not
                        // change client gets UpdateLastTimeStamp. The nested conditions amount to
                        // one AND: err is NoError, the handler set a timestamp, ClientID still
                        // equals the saved one, and the attribute has both IsModify and
                        // IsCheckLastTimeStamp. If UpdateLastTimeStamp fails, its error replaces
                        // the handler's NoError in the reply.
                        if(err == TzCommandError.NoError && m_lastTimeStamp != DateTime.MinValue && m_ClientIDSaved == ClientID)
                        {
                            if (commandInfo != null)
                            {
                                if (commandInfo.IsModify)
                                {
                                    if (commandInfo.IsCheckLastTimeStamp)
                                    {
                                        // SaveClient is excluded from the timestamp update even
                                        // when its attribute asks for the check.
                                        if(commandInfo.Cmd != TzCommand.SaveClient)
                                        {
                                            err = UpdateLastTimeStamp();
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                while (false);
            }
            catch (ObbenixException ex)
            {
                // ObbenixException carries its own error code. The client gets a text message,
                // and err takes the exception's CommandError.
                string msg, msgDetail;

                // The exception and, when present, its inner exception are both logged before the
                // message for the client is built.
                TzServer.LogException(null, ex);

                if (ex.InnerException != null) TzServer.LogException(null, ex.InnerException);

                // In debug mode the full message goes to the client as both the message and the
                // detail.
                if (TzTypesSettings.isDebugMode)
                {
                    msg = ex.Message;
                    msgDetail = ex.Message;
                }
                else
                {
                    // Outside debug mode, the message is split on CR and LF with empty pieces
                    // dropped. One line is sent as it is. Two lines are joined with a space, so
                    // "Save failed\r\nAccount locked" becomes "Save failed Account locked" with no
                    // detail. Three or more lines send the first line as the message and the whole
                    // text as the detail.
                    var split = ex.Message.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries).ToArray();

                    msg = ex.Message;
                    msgDetail = null;

                    if (split.Length == 1)
                    {
                        msg = split[0];
                    }
                    else if (split.Length == 2)
                    {
                        msg = split[0] + " " + split[1];
                    }
                    else
                    {
                        msg = split[0];
                        msgDetail = ex.Message;
                    }
                }

                AddErrorMessage(msg, msgDetail);

                // err takes the exception's own CommandError, so the reply reports the code chosen
                // where the exception was thrown rather than a generic exception code.
                err = ex.CommandError;
            }
            catch (Exception exc)
            {
                // The outer exception is logged before unwrapping. The checks below use the
                // innermost exception returned by GetBaseException.
                TzServer.LogException(null, exc);

                exc = exc.GetBaseException();

                // An abort outranks every other classification. When this client set m_isAborted
                // or the item's cancellation was requested, err becomes Aborted and no error
                // message is added to the reply.
                if (m_isAborted || queryItem.IsCancellationRequested)
                {
                    err = TzCommandError.Aborted;

                }
                else if (commandInfo != null && commandInfo.IsHandleException)
                {
                    AddErrorMessage(exc.Message);

                    err = TzCommandError.Exception;
                }
                else
                {
                    // Any other exception is kept in exception and answered with
                    // InternalException. After this try it is logged with a label, sent to the
                    // client as a text message and stored on CmdInfo for the monitor.
                    exception = exc;

                    err = TzCommandError.InternalException;
                }

            }
            finally
            {
                // The per-command SQL helper is released here for every outcome of the dispatch,
                // before the reply is built and sent.
                sqlHelper?.Dispose();
            }

            // This labelled log entry comes on top of the unlabelled one written in the catch, so
            // an unhandled exception appears twice in the log.
            if (exception != null)
            {
                TzServer.LogException("TzNetClient.OnProcessing", exception);
            }

            // Everything below fills in and transmits the reply taken from queryItem.ReadQuery.
            // Without a reply object, nothing is sent.
            if(sendQuery != null)
            {
                // The final err, whether from a handler, the timestamp step or a catch block,
                // becomes the reply's Result.
                sendQuery.Result = err;

                // When CmdInfo.accessed is false, CmdInfo.accessInfo is serialized under the name
                // ErrorRights and added to the reply as an extra output table.
                if (CmdInfo.accessed == false) AddOutTable(TzConfigManager.Serialize(CmdInfo.accessInfo, "ErrorRights"), null, true);

                if(exception != null)
                {
                    // The message reads "[<localized command text>] Exception: <message>". It is
                    // sent with the code NoError; the failure itself is reported through the
                    // Result set above.
                    var message = System.String.Format(
                        "[{0}] Exception: {1}",
                        TzLocalization.GetEnumText(Cmd, false),
                        exception.Message
                        );

                    this.SendMessage(message, TzCommandError.NoError);
                }

                // When the reply cannot be sent, Result and err both become InternalError, and the
                // failure is logged with this client's IDString. If the client is still running,
                // toClose makes the outer finally block queue Close.
                if(SendQuery(sendQuery) == false)
                {
                    sendQuery.Result = err = TzCommandError.InternalError;

                    TzServer.LogMessage(null, "SendQuery failed. " + IDString);

                    if(m_running) toClose = true;
                }
            }
        }
        catch (Exception exc)
        {
            // Reached when something outside the inner catches throws: one of those catch blocks,
            // the helper disposal, or the reply code. The base exception is logged together with
            // the request's command. Result is then set through queryItem.ReadQuery, which is the
            // same object held in sendQuery.
            exc = exc.GetBaseException();

            TzServer.LogException(null, exc);
            TzServer.LogMessage(null, $"Exception: '{exc.Message}' CMD: {queryItem.SendQuery.Cmd}");

            queryItem.ReadQuery.Result = err = TzCommandError.InternalException;
        }
        finally
        {
            try
            {
                // Runs after every outcome. The abort flag and sqlCmd are cleared so the next
                // command on this client starts without them.
                m_isAborted = false;
                sqlCmd = null;

                // cmdResult is taken only from the reply. Without a reply, it keeps the Unknown it
                // was given when CmdInfo was created.
                if (sendQuery != null)
                {
                    CmdInfo.cmdResult = sendQuery.Result;
                }

                // exception is non-null only for unhandled, non-abort errors, so the monitor shows
                // an exception just in those cases. The login is read again because the command
                // may have logged in or out.
                CmdInfo.exception = exception;
                CmdInfo.endTime = DateTime.Now;
                CmdInfo.login = Login;
                Server.ShowCommandResult(this, CmdInfo);

                // A failed command that changed the current client must not leave the session half
                // switched. If the saved client is still in InternalClientCache, all four saved
                // values are restored. If it is not cached and the new client is not cached
                // either, the session is reset to Guid.Empty and IDs of -1. If only the new client
                // is cached, the session stays on it.
                if (err != TzCommandError.NoError && ClientGUID != m_ClientGUIDSaved)
                {
                    if (TzSQLHelper.InternalClientCache[m_ClientGUIDSaved] != null)
                    {
                        ClientGUID = m_ClientGUIDSaved;
                        ClientID = m_ClientIDSaved;
                        FiscalYearID = m_FiscalYearIDSaved;
                        UserID = m_UserIDSaved;
                    }
                    else if (TzSQLHelper.InternalClientCache[ClientGUID] == null)
                    {
                        ClientGUID = Guid.Empty;
                        ClientID = -1;
                        FiscalYearID = -1;
                        UserID = -1;
                    }

                    // A parent client takes over the final client, fiscal year and user, whether
                    // they were restored, reset or left as they were.
                    if (Parent != null)
                    {
                        var restClient = Parent as TzNetClient;

                        restClient.ClientGUID = ClientGUID;
                        restClient.ClientID = ClientID;
                        restClient.FiscalYearID = FiscalYearID;
                        restClient.UserID = UserID;
                    }
                }

                var error = err;

                // ProcessQueueMethods receives the command's final error, after any catch block or
                // reply failure has changed it.
                ProcessQueueMethods(error);

                // PrevCmd records this command for the next one. CmdInfo is dropped so a later
                // command builds its own record.
                PrevCmd = Cmd;
                CmdInfo = null;

                // Close is not called inline. It is queued on a thread-pool thread, so this method
                // goes on to dispose the queries and call OnResult without waiting for the close.
                // In debug mode the close is logged with this client's IDString first.
                if (toClose)
                {
                    ThreadPool.QueueUserWorkItem(x => {
                        if (TzTypesSettings.isDebugMode)
                        {
                            TzServer.LogMessage(IDString + " TZ_CI close - ProcessMethod");
                        }
                        Close();
                    });
                }
            }
            finally
            {
                // This nested finally runs even if the block above throws. Both queries are
                // therefore disposed and their fields set to null, and the next command cannot see
                // this command's request or reply.
                if (readQuery != null)
                {
                    readQuery.Dispose();
                    readQuery = null;
                }

                if (sendQuery != null)
                {
                    sendQuery.Dispose();
                    sendQuery = null;
                }

                // OnResult is the last step, after the reply was sent, the monitor updated and
                // both queries disposed.
                queryItem.OnResult();
            }
        }
    }

}
