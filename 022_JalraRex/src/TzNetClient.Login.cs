/*
 * Runs login, logout and reconnection for one client connection. bllLoginAsync takes a GlobalLogin
 * row, either from the request or built from an internal user login, and resets the session. A
 * system login is checked against the instance settings and then queues a RESET command. A normal
 * login waits for the server to start, loads the user account, and applies lockout, licence,
 * application-type, credential and certificate checks before choosing a client and language. Both
 * paths end by writing an "Info" table with a pass key and an access token. bllLogout saves
 * configurations, removes the connection from the server and always resets IDs, and
 * bllReconnectAsync repeats a normal login and then queues a success message.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using JalraRex.MasterDB;
using JalraRex.Utils.Helpers;
using IxtaVik;
using Obbenix.Fa.Legacy.Types.Shared.License;

namespace JalraRex
{
    /// <summary>
    /// Represents a OBBENIX NET client
    /// </summary>
    public partial class TzNetClient : INetClient
    {
        /// <summary>
        /// Executes login to TZ_NET and obtains user and session id.
        /// </summary>
        /// <param name="internalUserLogin">The internal user login.</param>
        /// <returns>Command execution result, login status, user and session id.</returns>
        internal async Task<TzCommandError> bllLoginAsync(string internalUserLogin = null,CancellationToken cancellationToken = default)
        {
            // A second normal login on a connection that is already logged in is refused before
            // anything is reset, so the current session stays intact.
            if (string.IsNullOrEmpty(internalUserLogin) && IsLogined)
                return TzCommandError.USER_LOGINED;

            // Session state is reset before any other check so that a failed or repeated internal
            // login never leaves the previous user's ID, name or API flag in place.
            UserID = -1;
            UserName = string.Empty;
            LoginTime = DateTime.Now;
            IsApiLogin = false;
            // The set is cleared while holding a lock on the collection itself, so other code that
            // locks the same object sees either the old contents or an empty set, never a partly
            // cleared one.
            lock (m_verifiedClients)
            {
                m_verifiedClients.Clear();
            }

            // Stays null on the system-login path, which is why the role name later falls back to
            // "Administrator" there instead of reading a user group.
            UserAccount user = null;
            TzDataRow LoginInfo;

            // A normal request must carry a valid GlobalLogin table, and any error from that check
            // is returned unchanged. Only its first row is read.
            if (string.IsNullOrEmpty(internalUserLogin))
            {
                err = TzDataManager.CheckInputValues(this as INetClient, TzTable.GlobalLogin, 1, TzFilter.EmptyFilter);
                if (err != TzCommandError.NONE)
                    return err;

                LoginInfo = new TzDataRow(GetDataTableIn(TzTable.GlobalLogin).Rows[0]);
            }
            else
            {
                // An internal login builds a blank row with just the login and a false system
                // flag, so every other field reads as its default: empty password and pass key,
                // and false for all flags.
                LoginInfo = new TzDataRow(TzTable.GlobalLogin);
                LoginInfo[TzGlobalLoginFilter.LOGIN].Value = internalUserLogin;
                LoginInfo[TzGlobalLoginFilter.ISSYSLOGIN].Value = false;

                // The account must exist before any other processing, so an unknown internal login
                // fails early with a validation error.
                user = sqlHelper.UserService.GetUser(internalUserLogin,default,true);
                if (user == null)
                    return TzCommandError.USER_VALIDATION_ERROR;
            }

            // The redirect target is trimmed and upper-cased. A redirect naming this instance is
            // ignored, and only a different name goes to OnRedirectProcessing, whose error ends
            // the login.
            var redirect = LoginInfo[TzGlobalLoginFilter.REDIRECT].StringTrimValue.ToUpper();
            if (!string.IsNullOrEmpty(redirect) && !InstanceSettings.NameIs(redirect))
            {
                err = OnRedirectProcessing(redirect, ds_out);
                if (err != TzCommandError.NONE)
                    return err;
            }

            err = OnbllLoginProcessing();
            if (err != TzCommandError.NONE)
                return err;

            // "1" switches debug mode on and "0" switches it off. Any other value, including
            // empty, leaves the setting as it was. The flag lives on TzTypesSettings, not on this
            // connection.
            string SQLLogging = LoginInfo[TzGlobalLoginFilter.SQLLOGGING].StringTrimValue;
            if (!string.IsNullOrEmpty(SQLLogging))
            {
                if (SQLLogging == "1")
                { TzTypesSettings.isDebugMode = true; }
                else if (SQLLogging == "0") { TzTypesSettings.isDebugMode = false; }
            }

            // A blank login falls back to the certificate login. A typed login clears it, so the
            // later checks that test LoginFromCertificate treat the request as a password or
            // pass-key login.
            string login = LoginInfo[TzGlobalLoginFilter.LOGIN].StringTrimValue;
            if (string.IsNullOrWhiteSpace(login))
            {
                login = LoginFromCertificate;
            }
            else
            {
                LoginFromCertificate = null;
            }

            string passHash = string.Empty;
            byte[] salt = null;
            string password = LoginInfo[TzGlobalLoginFilter.PASSWORD].StringTrimValue;
            string passKey = LoginInfo[TzGlobalLoginFilter.PASSKEY].StringTrimValue;
            // The computer name is read and discarded.
            _ = LoginInfo[TzGlobalLoginFilter.COMPUTERNAME].StringTrimValue;
            string installationCode = LoginInfo[TzGlobalLoginFilter.INSTALLCODE].StringTrimValue;
            string clientVersion = LoginInfo[TzGlobalLoginFilter.CLIENTVERSION].StringTrimValue;
            bool isAutoClient = LoginInfo[TzGlobalLoginFilter.ISAUTOCLIENT].BooleanValue;
            bool isDropUser = LoginInfo[TzGlobalLoginFilter.ISDROPUSER].BooleanValue;
            bool isSSO = LoginInfo[TzGlobalLoginFilter.ISSSO].BooleanValue;
            // Always false for an internal login, because that row was built with ISSYSLOGIN set
            // to false.
            IsSysLogin = LoginInfo[TzGlobalLoginFilter.ISSYSLOGIN].BooleanValue;
            bool autoSetContraAccount = LoginInfo[TzGlobalLoginFilter.AUTOSETCONTRAACCOUNT].BooleanValue;
            IsApiLogin = LoginInfo[TzGlobalLoginFilter.ISAPILOGIN].BooleanValue;
            IsDebug = LoginInfo[TzGlobalLoginFilter.ISDEBUG].BooleanValue;
            var bllVersion = new TzVersion(LoginInfo[TzGlobalLoginFilter.BLLVERSION].StringTrimValue);
            string bllApplication = LoginInfo[TzGlobalLoginFilter.BLLAPPLICATION].StringTrimValue;
            string clientVer = LoginInfo[TzGlobalLoginFilter.BLLAPPLICATIONVERSION].StringTrimValue;
            Guid id = LoginInfo[TzGlobalLoginFilter.ID].GuidValue;
            PID = LoginInfo[TzGlobalLoginFilter.PID].GuidValue;
            // This login protocol version is compared later against the required minimum (system
            // login) and against exactly "1.0" (legacy client handling).
            m_loginVersion = new TzVersion(LoginInfo[TzGlobalLoginFilter.LOGIN_VERSION].StringTrimValue);
            UserName = login;
            AppID = LoginInfo[TzGlobalLoginFilter.APPID].StringTrimValue;

            TzServer.LogMessage(null, $"{this.IDString} Login: '{(string.IsNullOrEmpty(login)?"UNKNOWN":login)}', " +
                $"isAutoClient: {isAutoClient}, " +
                $"isSysLogin: {IsSysLogin}, " +
                $"isAPILogin: {IsApiLogin}, " +
                $"application: '{(string.IsNullOrEmpty(bllApplication) ? "UNKNOWN" : bllApplication)}', " +
                $"version: {(string.IsNullOrEmpty(clientVer) ? "UNKNOWN" : clientVer)} ");

            if (IsSysLogin)
            {
                // A system login from a client whose login version is older than the configured
                // minimum is rejected with a localized message.
                if (m_loginVersion < TzTypesSettings.LoginVersion)
                {
                    AddErrorMessage(TzLocalization.CreateText(261612, "Login not compatible. Please update Obbenix first."));
                    err = TzCommandError.LOGIN_NOT_COMPATIBLE;
                    return err;
                }

                if (string.IsNullOrEmpty(login))
                    return TzCommandError.USER_VALIDATION_ERROR;

                err = OnSysLoginProcessing();
                if (err != TzCommandError.NONE)
                    return err;

                // The certificate rule applies only when both instance thumbprints are configured.
                // With no client thumbprint, or with a mismatch where the client's thumbprint
                // equals the server's, the result is CLIENT_NOT_CERT. Any other mismatch gives
                // INVALID_CERT_THUMBPRINT (&& binds tighter than ||).
                var certThumbprint = InstanceSettings.SysCertThumbprint;
                if (!string.IsNullOrEmpty(certThumbprint) &&
                    !string.IsNullOrEmpty(InstanceSettings.CertThumbprint))
                {
                    if (string.IsNullOrEmpty(m_certThumbprint) || certThumbprint != m_certThumbprint && m_certThumbprint == m_serverCertThumbprint)
                        return TzCommandError.CLIENT_NOT_CERT;
                    else if (certThumbprint != m_certThumbprint)
                        return TzCommandError.INVALID_CERT_THUMBPRINT;
                }

                salt = InstanceSettings.Salt;
                // Without a pass key, the login is compared ignoring case and the password must
                // match exactly. The stored system hash then becomes passHash, which is used to
                // generate the pass key returned later.
                if (string.IsNullOrEmpty(passKey))
                {
                    if (StringComparer.OrdinalIgnoreCase.Compare(InstanceSettings.SysLogin, login) != 0 ||
                        InstanceSettings.SysPassword != password)
                        return TzCommandError.USER_VALIDATION_ERROR;

                    passHash = InstanceSettings.SysPassHash;
                }
                else
                {
                    // With a pass key, the login must still match, and the key must equal one
                    // generated from the upper-cased installation code alone.
                    if (StringComparer.OrdinalIgnoreCase.Compare(InstanceSettings.SysLogin, login) != 0)
                        return TzCommandError.USER_VALIDATION_ERROR;

                    login = InstanceSettings.SysLogin;
                    passHash = InstanceSettings.SysPassHash;
                    var pass = InstanceSettings.GeneratePassKey(installationCode.ToUpper());
                    if (passKey != pass)
                        return TzCommandError.USER_VALIDATION_ERROR;
                }

                // The stored login takes the instance's spelling, so a client that typed "ADMIN"
                // is recorded under the configured casing.
                login = UserName = Login = InstanceSettings.SysLogin;
                SAR.SetAdminRights();
                TzLicenseManager.RegisterUserLicense(Login);

                // Server settings and then server state are loaded in that order, and either error
                // ends the login.
                err = bllGetServerSettings();
                if (err != TzCommandError.NONE)
                    return err;

                err = bllGetState();
                if (err != TzCommandError.NONE)
                    return err;

                // The queued callback runs with an error code and does nothing unless it is NONE.
                // It then gathers every server command into one table, with each ToDataTable call
                // receiving the table returned by the previous one. If the server has no commands
                // the table stays null and no RESET is sent.
                QueueMethod((e, x) =>
                {
                    if (e != TzCommandError.NONE)
                        return;

                    // The query carries a "Reset" table followed by the command table, is sent as
                    // an UPDATE, and is disposed when the block ends.
                    using (TzQuery query = new TzQuery(TzCommand.RESET))
                    {
                        query.QueryType = TzQueryType.UPDATE;
                        DataTable dtCmdInfo = null;

                        foreach (var ccmd in (Server as TzServer).GetCommands())
                        {
                            dtCmdInfo = ccmd.ToDataTable(dtCmdInfo);
                        }
                        if (dtCmdInfo != null)
                        {
                            query.DS.Tables.Add("Reset");
                            query.DS.Tables.Add(dtCmdInfo);
                            PrepareQuery(query);
                            SendQuery(query);
                        }
                    }
                }, default);
            }
            else
            {
                // While the server is still starting, the code waits in slices of at most one
                // second until startup finishes. After about 10 seconds it stops waiting and falls
                // through to the checks below. If this connection stops running meanwhile, the
                // login is cancelled.
                var startingTask = Server?.StartingTask;
                if (startingTask != null && !startingTask.IsCompleted)
                {
                    var sw = new Stopwatch();
                    sw.Start();
                    do
                    {
                        await Task.WhenAny(startingTask, Task.Delay(1000));
                        if (sw.Elapsed.TotalSeconds > 10)
                        {
                            break;
                        }
                        else if (!IsRunning)
                        {
                            return TzCommandError.OPERATION_CANCELED;
                        }
                    } while (startingTask?.IsCompleted == false);
                }

                // On an initializing server, login is allowed only if at least one database
                // explicitly reports isUpdateNeeded as false. A null value counts as not ready.
                if (Server.IsInitServer)
                {
                    // Не успело запуститься по причине/ошибке, нужно инициализировать базу
                    if (!InstanceSettings.DBSettings.Databases.Any(x => x.isUpdateNeeded.HasValue && x.isUpdateNeeded.Value == false))
                        return TzCommandError.DB_NOT_CONNECTED;
                }
                else if (!Server.IsRunning)
                {
                    return TzCommandError.DB_NOT_CONNECTED;
                }

                // Only a client reporting exactly version "1.0" gets this legacy handling.
                if (m_loginVersion == new TzVersion("1.0"))
                {
                    // OBBENIX Client 1.0 не поддерживает новую систему UserClient
                    // Мы грубым образом обманем клиента, сказав, что переключение/добавление клиента запрещено
                    m_hideUserClients = true;

                    // OBBENIX Client 1.0 не поддерживает Auto Client.
                    // Грубо обманем его
                    isAutoClient = false;

                    // И грубо вычислим, какой логин нужно вернуть
                    if (!string.IsNullOrEmpty(passKey) && string.IsNullOrEmpty(login))
                    {
                        // Every account is tried in turn, and the first one whose generated pass
                        // key matches supplies the login. If none matches, the login stays empty
                        // and the check below rejects it.
                        foreach (var dbUser in sqlHelper.UserAccounts)
                        {
                            if (InstanceSettings.GeneratePassKey(installationCode.ToUpper(), dbUser.login.ToLower(), dbUser.passHash, dbUser.salt) == passKey)
                            {
                                login = dbUser.login;

                                break;
                            }
                        }
                    }
                }

                if (string.IsNullOrEmpty(login))
                    return TzCommandError.USER_VALIDATION_ERROR;

                // From here on the account, not the request row, supplies the session's name,
                // language, rights and hash.
                user = sqlHelper.UserService.GetUser(login,default,true);
                if (user == null)
                    return TzCommandError.USER_VALIDATION_ERROR;

                // Не поведенося логин
                // Нужно отдать сразу установленные параметры
                if (user.loginTime == System.Data.SqlTypes.SqlDateTime.MinValue.Value)
                    passKey = string.Empty;

                // Lockout applies only to connections that are not internal. When there are no
                // failed tries yet, the try time is stamped with the current time and saved, so
                // the wait is measured from this attempt.
                if (!IsInternal)
                {
                    if (user.loginTryCount == 0)
                    {
                        user.loginTryTime = DateTime.Now;
                        sqlHelper.UserService.ProcessCacheData(user);
                    }

                    int waitTime = user.GetWaitLoginTime();
                    if (waitTime > 0)
                    {
                        // The wait in seconds is shown in the largest fitting unit. For example,
                        // 45 gives "Wait 45 sec", 150 gives "Wait 2 min(s) 30 sec", 5400 gives
                        // "Wait 1 hour(s) 30 min" and 90000 gives "Wait 1 days".
                        var t = new TimeSpan(0, 0, waitTime);
                        string strW = "Wait ";

                        if (t.TotalMinutes < 1)
                        {
                            strW = $"Wait {(int)t.TotalSeconds} sec";
                        }
                        else if (t.TotalHours < 1)
                        {
                            strW = $"Wait {(int)t.TotalMinutes} min(s) {(int)t.Subtract(TimeSpan.FromMinutes((int)t.TotalMinutes)).TotalSeconds} sec";
                        }
                        else if (t.TotalDays < 1)
                        {
                            strW = $"Wait {(int)t.TotalHours} hour(s) {(int)t.Subtract(TimeSpan.FromHours((int)t.TotalHours)).TotalMinutes} min";
                        }
                        else
                        {
                            strW = $"Wait {(int)t.TotalDays} days";
                        }

                        AddErrorMessage($"{TzLocalization.CreateText(520169, "Cannot log in: You've entered the wrong password too many times")}. {strW}");

                        // A locked-out account is reported with LOGIN_NOT_COMPATIBLE, preceded by
                        // the localized message built above.
                        return TzCommandError.LOGIN_NOT_COMPATIBLE;
                    }
                }

                Login = login;
                UserName = user.name;
                LocLanguageID = user.currLocLanguageFID;
                IsUUL = user.useGroupLicense;
                SAR = new SaR(user.sar);
                passHash = user.passHash;
                salt = user.salt;

                // Лицензирование
                string fileName = string.Empty;
                // Accounts that use a group licence register against the licence file named by
                // their group. Otherwise the file name stays empty.
                if (IsUUL)
                {
                    // Лицензия по группе
                    fileName = TzLicenseManager.GetFileNameByGroup(user.licenseName);
                }
                TzLicenseManager.RegisterUserLicense(Login, fileName);

                // This is only the starting value. The web and API-user branches below can still
                // switch it to true.
                AllowMultipleConnections = IsApiLogin || IsInternal || TzTypesSettings.IsObbenixPayroll(AppID);

                if (TzTypesSettings.IsObbenixWebApplication(AppID))
                {
                    // A web login needs either the user-account licence item flagged IsTopalino or
                    // a ObbenixWeb licence, and the account must be a web user.
                    if (!((TzUserAccountLicenseItem)TzLicenseManager.GetInstance(Login).AllLicenseItems[TzLicenseItemType.UserAccount]).IsTopalino &&
                        !TzLicenseManager.GetInstance(Login).IsLicensed(TzLicenseItemType.ObbenixWeb))
                        return TzCommandError.LICENSE_DENIED_WEB_FUNCTION;

                    // The licence check comes before the web-user check, so an unlicensed instance
                    // reports the licence error even for accounts that are not web users.
                    if (!user.isWebUser)
                        return TzCommandError.LOGIN_NOT_WEB_USER;

                    AllowMultipleConnections = true;
                }
                else if (TzTypesSettings.IsPelvaTorApplication(AppID))
                {
                    // This application rejects API users outright and also requires the account to
                    // be an Obbenix user.
                    if (user.isAPIUser)
                        return TzCommandError.LOGIN_API_USER;

                    if (!user.isObbenixUser)
                        return TzCommandError.LOGIN_NOT_OBBENIX_USER;
                }
                else
                {
                    // For any other application, an API user is allowed and may open several
                    // connections. Otherwise the account must be an Obbenix user.
                    if (user.isAPIUser)
                        AllowMultipleConnections = true;
                    else if (!user.isObbenixUser)
                        return TzCommandError.LOGIN_NOT_API_USER;
                }

                // Credentials are checked only for request logins not made by certificate, so
                // internal and certificate logins skip this block. SSO needs only the account's
                // sspi flag. A password is checked by hashing the lower-cased login plus the
                // password with the salt. A pass key must equal one generated from the
                // installation code, login, hash and salt.
                if (string.IsNullOrEmpty(internalUserLogin) && string.IsNullOrWhiteSpace(LoginFromCertificate))
                {
                    err = TzCommandError.NONE;

                    if (isSSO)
                    {
                        if (!user.sspi)
                            err = TzCommandError.SSO_LOGIN_FAILED;
                    }
                    else if (string.IsNullOrEmpty(passKey))
                    {
                        if (TzUtils.getHashSHA256((login.ToLower() + password), salt) != passHash)
                            err = TzCommandError.USER_VALIDATION_ERROR;
                    }
                    else
                    {
                        var pass = InstanceSettings.GeneratePassKey(installationCode.ToUpper(), login.ToLower(), passHash, salt);
                        if (passKey != pass)
                            err = TzCommandError.USER_VALIDATION_ERROR;
                    }

                    // Success clears the failed-try counter. A failure increments it, stamps the
                    // try time, saves the account and blocks the current thread for a second
                    // before returning the error.
                    if (err == TzCommandError.NONE)
                    {
                        user.loginTryCount = 0;
                        sqlHelper.UserService.ProcessCacheData(user);
                    }
                    else
                    {
                        user.loginTryCount++;
                        user.loginTryTime = DateTime.Now;
                        sqlHelper.UserService.ProcessCacheData(user);

                        // Задержка на некоторое время, чтобы не пытались подбирать пароль
                        Thread.Sleep(1000);

                        return err;
                    }
                }

                // This check comes after the credential check, so a wrong password on an inactive
                // account still counts as a failed try.
                if (user.isInactive)
                {
                    return TzCommandError.USER_INACTIVE;
                }

                // A per-user thumbprint is enforced with the same three-way rule as the system
                // certificate check, except on internal connections.
                if (!IsInternal && !string.IsNullOrEmpty(user.certThumbprint))
                {
                    if (string.IsNullOrEmpty(m_certThumbprint) || user.certThumbprint != m_certThumbprint && m_certThumbprint == m_serverCertThumbprint)
                        return TzCommandError.CLIENT_NOT_CERT;
                    else if (user.certThumbprint != m_certThumbprint)
                        return TzCommandError.INVALID_CERT_THUMBPRINT;
                }

                // A mobile user gets the licence file only when the request's LicenseInfo row
                // matches the account: the install code with dashes removed and upper-cased (so
                // "ab-cd" equals "ABCD"), and the upper-cased computer name. A mismatch just omits
                // the file and does not fail the login.
                if (user.isMobileUser)
                {
                    if (CheckOnInputValues(ds_in, "LicenseInfo", 1, "installCode", "System.String", -1, "computerName", "System.String", -1)
                        == TzCommandError.NONE &&
                        ds_in.Tables["LicenseInfo"].Rows[0]["installCode"].ToString().Replace("-", "").ToUpper().Trim() == user.installCode.Replace("-", "").ToUpper() &&
                        ds_in.Tables["LicenseInfo"].Rows[0]["computerName"].ToString().ToUpper().Trim() == user.computerName.ToUpper())
                    {
                        DataTable LicenseFile = ds_out.Tables.Add("LicenseFile");
                        LicenseFile.Columns.Add("fileText", typeof(string));
                        var nLicenseFileRow = LicenseFile.NewRow();
                        nLicenseFileRow["fileText"] = TzLicenseFileHelper.GetLicenseFile();
                        LicenseFile.Rows.Add(nLicenseFileRow);
                    }
                }
                // Users who are not administrators and lack SYSTEM show access must see at least
                // one legal-entity database, or the login is refused.
                if (!user.IsAdmin && !Access(TzAccessArea.SYSTEM, TzAccessMethod.SHOW))
                {
                    CmdInfo.accessed = true;

                    GetDBStoragesAndClients(Login, out List<TzDataRow> UserClients, out List<ObbenixDB> LegalEntities, out List<string> _);

                    if (LegalEntities.Count == 0)
                        return TzCommandError.NOT_ACCESSIBLE_OBBENIX_DATABASE;
                }

                // With no database user rows, the account exists only in the master database. Auto
                // client is turned off, a copy of the account stands in for the database user, and
                // user clients are disabled. Otherwise the first row is used.
                List<UserAccount> userAccounts = sqlHelper.GetDBUsersByLogin(Login, true);
                bool isMasterDBUser = userAccounts.Count == 0;

                UserAccount masterDBUser = null;
                if (isMasterDBUser)
                {
                    isAutoClient = false;
                    masterDBUser = new UserAccount(user);
                    m_noUserClients = true;
                }
                else
                    masterDBUser = userAccounts[0];

                UserID = masterDBUser.userID;

                // An account with empty rights text is logged as a fault and refused.
                if (string.IsNullOrEmpty(user.sar))
                {
                    TzServer.LogMessage("TzNetClient.bllLogin", "FAULT: UserAccount '" + Login + "' - sar is empty");
                    return TzCommandError.UNKNOWN_ERROR;
                }

                // If Access() fails, the login ends with WAIT_FOR_USER_DROP.
                if (!Access())
                    return TzCommandError.WAIT_FOR_USER_DROP;

                bool errorChangingClient = false;
                try
                {
                    // The client installed for this login (Guid.Empty if none) is compared with
                    // the account's current client. If they differ, SetDefaultClient may change
                    // the GUID through ref, and the result is stored back before the client is
                    // set.
                    if (isAutoClient)
                    {
                        TzDataRow UserClientRow = sqlHelper.FindUserClient(masterDBUser.login);

                        Guid installedClientGUID = (UserClientRow == null) ? Guid.Empty : UserClientRow[TzUserClientFrnFilter.CLIENT_GUID].GuidValue;
                        if (installedClientGUID != masterDBUser.currClientGUID)
                        {
                            err = SetDefaultClient(ref installedClientGUID, Login);
                            if (err != TzCommandError.NONE)
                            {
                                return err;
                            }
                            masterDBUser.currClientGUID = installedClientGUID;
                        }
                        err = SetClient(masterDBUser.currClientGUID, null, true, null);
                        if (err != TzCommandError.NONE)
                        {
                            // For web, NorteNix and payroll applications, an archived client is
                            // retried with the third argument false. The connection is marked so
                            // that a switch to Guid.Empty follows. Any other failure ends the
                            // login.
                            if (err == TzCommandError.CLIENT_ARCHIVED
                                && (TzTypesSettings.IsObbenixWebApplication(AppID)
                                    || TzTypesSettings.IsNorteNix(AppID)
                                    || TzTypesSettings.IsObbenixPayroll(AppID)))
                            {
                                err = SetClient(masterDBUser.currClientGUID, null, false, null);
                                if (err != TzCommandError.NONE)
                                {
                                    return err;
                                }
                                errorChangingClient = true;
                            }
                            else
                            {
                                return err;
                            }
                        }
                    }

                    if (errorChangingClient)
                    {
                        // The result of this switch is ignored, so the login continues even if it
                        // fails.
                        SetClient(Guid.Empty, null, true, null);
                    }

                    // ApplyUserClient adds its output tables to ds_out, and its error ends the
                    // login.
                    err = ApplyUserClient(ds_out);
                    if (err != TzCommandError.NONE)
                        return err;

                    _ = sqlHelper.DB;
                    _ = sqlHelper.DBM;
                    // An unknown language ID falls back to the product language. When the stored
                    // language differs, only that column is saved back to the account.
                    if (LocLanguage.Languages.Where(l => l.id == LocLanguageID).FirstOrDefault() == null)
                    {
                        LocLanguageID = TzTypesSettings.ProductLanguageFID;
                    }

                    if (user.currLocLanguageFID != LocLanguageID)
                    {
                        user.currLocLanguageFID = LocLanguageID;
                        err = sqlHelper.UserService.SaveUser(user, TzFilter.EmptyFilter | TzUserAccountFilter.CurrLocLanguageFID, true);
                        if (err != TzCommandError.NONE)
                        {
                            return err;
                        }
                    }
                }
                catch (Exception)
                {
                    // Before rethrowing, a NONE err is turned into INTERNAL_SERVER_ERROR, so the
                    // connection's error field shows the failure.
                    if (err == TzCommandError.NONE)
                        err = TzCommandError.INTERNAL_SERVER_ERROR;

                    throw;
                }
            }

            // Reached by both paths only after every check above has passed.
            m_installationCode = installationCode;
            IsAutoSetContraAccount = autoSetContraAccount;

            if (IsSysLogin)
            {
                IsLogined = true;
            }
            else
            {
                // A system login just sets the logged-in flag. A normal login registers with the
                // server only if the connection is not already logged in, which can be the case
                // for an internal login.
                if (!IsLogined)
                {
                    bool saveCurrentClient = true;
                    // If the requested ID matches the PID of a connected client, this connection
                    // takes over that ID and is not saved as a new client entry.
                    if (id != Guid.Empty && Server.GetAllClients().Any(i=>i.PID == id))
                    {
                        // У Клиента, который собирался воспользоваться SysLogin,
                        // уже есть запись в информации подключений, поэтому
                        // меняем его СИ. Кроме этого, его не нужно сохранять
                        TzServer.LogMessage($"TZ_CI id changed from '{ID}' to '{id}'");
                        ID = id;
                        saveCurrentClient = false;
                    }

                    err = Server.AddLoginUser(isDropUser, saveCurrentClient, this);
                    if (err != TzCommandError.NONE)
                        return err;
                }

                // This flag lets bllLogout save the user's configuration later.
                CanSaveConfigs = true;
            }
            // A password login gets a pass key back for later logins, including a first login
            // whose key was cleared above. A certificate login always gets an empty key.
            if (string.IsNullOrWhiteSpace(LoginFromCertificate))
            {
                if (string.IsNullOrEmpty(passKey))
                {
                    passKey = InstanceSettings.GeneratePassKey(installationCode.ToUpper(), login.ToLower(), passHash, salt);
                }
            }
            else
            {
                passKey = "";
            }

            string roleName = IsSysLogin ? "Administrator" : user.userGroupName;
            string productVersion = TzUtils.GetFileVersion();
            // Optional columns default to DBNull, so a value not set below reaches the client as
            // null rather than an empty string.
            DataTable dtInfo = new DataTable("Info");
            dtInfo.Columns.Add("productVersion", typeof(string));
            dtInfo.Columns.Add("installationCode", typeof(string));
            dtInfo.Columns.Add("login", typeof(string));
            dtInfo.Columns.Add("isSysLogin", typeof(bool));
            dtInfo.Columns.Add("passkey", typeof(string));
            dtInfo.Columns.Add("ID", typeof(Guid));
            dtInfo.Columns.Add("instance", typeof(string));
            dtInfo.Columns.Add("compatibleResult", typeof(int));
            dtInfo.Columns.Add("setupX64", typeof(int));
            dtInfo.Columns.Add("setupX86", typeof(int));
            dtInfo.Columns.Add("allowObbenixOnlineServices", typeof(bool));
            dtInfo.Columns.Add("sendSystemInfo", typeof(bool)).DefaultValue = DBNull.Value;
            dtInfo.Columns.Add("apiGateWayUrl", typeof(string)).DefaultValue = DBNull.Value;
            dtInfo.Columns.Add("identityUrl", typeof(string)).DefaultValue = DBNull.Value;
            dtInfo.Columns.Add("access_token", typeof(string)).DefaultValue = DBNull.Value;
            dtInfo.Columns.Add("token", typeof(string)).DefaultValue = DBNull.Value;
            dtInfo.Columns.Add("sqlInstance", typeof(string)).DefaultValue = DBNull.Value;
            dtInfo.Columns.Add("hasReportLicense", typeof(bool)).DefaultValue = DBNull.Value;
            // The sa credential columns exist only in a system-login response.
            if (IsSysLogin)
            {
                dtInfo.Columns.Add("saUser", typeof(string)).DefaultValue = DBNull.Value;
                dtInfo.Columns.Add("saPassword", typeof(string)).DefaultValue = DBNull.Value;
            }
            // The installation code sent back comes from the licence manager, not from the
            // request.
            string instalationCode = TzLicenseManager.LicenseInstance.NativeInstallCode;
            string token = string.Empty;
            try
            {
                (string access_token, _, _) = new TokenHelper().GenerateToken(Server.Settings.Current, login, new string[] { roleName }, AppID);
                token = access_token;
            }
            catch (Exception e)
            {
                TzServer.LogException($"TokenHelper.GenerateToken", e);
                if (!IsSysLogin)
                {
                    return TzCommandError.TOKEN_GEN_EXCEPTION;
                }
            }

            DataRow drInfo = dtInfo.NewRow();
            drInfo["productVersion"] = productVersion;
            drInfo["installationCode"] = instalationCode;
            drInfo["login"] = Login;
            drInfo["isSysLogin"] = IsSysLogin;
            drInfo["passkey"] = passKey;
            drInfo["ID"] = ID;
            drInfo["instance"] = InstanceSettings.Name;
            // The client version from the request is compared with this server's file version.
            drInfo["compatibleResult"] = TzUtils.VersionCompatible(clientVersion, productVersion);
            // Setup sizes are reported only for installer files that exist, with the length cast
            // to int.
            var setupX64 = TzTypesSettings.GetSetupPath(true);
            if (File.Exists(setupX64))
            {
                drInfo["setupX64"] = (int)new FileInfo(setupX64).Length;
            }
            var setupX86 = TzTypesSettings.GetSetupPath(false);
            if (File.Exists(setupX86))
            {
                drInfo["setupX86"] = (int)new FileInfo(setupX86).Length;
            }
            drInfo["allowObbenixOnlineServices"] = InstanceSettings.AllowObbenixOnlineServices;
            if (InstanceSettings.SendSystemInfo.HasValue)
            {
                drInfo["sendSystemInfo"] = InstanceSettings.SendSystemInfo.Value;
            }
            drInfo["apiGatewayUrl"] = InstanceSettings.ApiGatewayUrl;
            drInfo["identityUrl"] = InstanceSettings.IdentityUrl;
            drInfo["access_token"] = token;
            drInfo["sqlInstance"] = TzTypesSettings.SqlInstance;
            // The reporting-licence flag is looked up for the login.
            drInfo["hasReportLicense"] = TzLicenseManager.GetInstance(login).IsLicensed(TzLicenseItemType.Reporting);
            if (IsSysLogin)
            {
                drInfo["saUser"] = TzTypesSettings.saUser;
                drInfo["saPassword"] = TzTypesSettings.saPassword;
            }
            dtInfo.Rows.Add(drInfo);
            // Every non-NONE err assigned earlier returned at once, so a request that gets here
            // returns NONE.
            AddOutTable(dtInfo);
            return err;
        }
        /// <summary>
        /// Logs out user
        /// </summary>
        /// <returns>Command execution result</returns>
        internal TzCommandError bllLogout()
        {
            // The logged-in flag is cleared first, so it stays cleared even if saving fails below.
            IsLogined = false;

            // A system login only clears the flag and returns the current err.
            if (!IsSysLogin)
            {
                try
                {
                    // Сохраняем STC и STCFields для пользователя
                    if (ds_in.Tables.Count > 0 && CanSaveConfigs)
                    {
                        err = SaveUserConfig();
                        if (err != TzCommandError.NONE)
                            return err;

                        // Without a database, only the user configuration saved above is kept.
                        var db = sqlHelper.GetDB();
                        bool processDBConfig = db != null;
                        if (processDBConfig)
                        {
                            // A locked database is logged and skips the database-level saves. Any
                            // other error ends the logout.
                            err = sqlHelper.InitSQL(db,null,true,null,false,false,true);
                            if (err != TzCommandError.NONE)
                            {
                                if (err == TzCommandError.DB_LOCKED)
                                {
                                    TzServer.LogMessage("TzNetClient.bllLogout", "Lock DB failed");
                                    processDBConfig = false;
                                }
                                else
                                {
                                    return err;
                                }
                            }
                        }
                        if (processDBConfig)
                        {
                            // Ограничим собираемую информацию в TzDBManager
                            TzDBManager dbManager = new TzDBManager(this, false)
                            {
                                CheckLicense = false,
                                AutoResetCheckLicense = false
                            };

                            // Есть подключение к базе, сохраняем только то, что нужно для 
                            // текущего подключения
                            err = SaveUserClientConfig();
                            if (err != TzCommandError.NONE)
                            {
                                return err;
                            }

                            err = SaveClientConfig();
                            if (err != TzCommandError.NONE)
                            {
                                return err;
                            }

                            err = dbManager.dbCheckAndDeleteTable(TzDBDataViewManager.GetTempTableName(this));
                            if (err != TzCommandError.NONE)
                            {
                                return err;
                            }
                        }
                        // При выключении сервера OBBENIX возможно, что
                        // будет потеряно соединение с базой для того, чтобы
                        // выполнить последние команды по чтению (возможно, не прочиталось 
                        // расположение окна, в котором пользователь закрыл приложение). Такая 
                        // возможность крайне мала, но подавим системную ошибку этой сборкой.

                        if (err != TzCommandError.NONE)
                        {
                            // Only the DB_LOCKED case reaches here with an error. It is logged and
                            // reset to NONE so that removal from the server still happens.
                            TzServer.LogMessage("TzNetClient.bllLogout", "Err: " + err);

                            // Продолжаем в любом случае
                            err = TzCommandError.NONE;
                        }
                    }

                    // Уже пора стирать себя
                    err = Server.RemoveLoginUser(this);
                    // An error from removing the connection is returned unchanged.
                    if (err != TzCommandError.NONE)
                    {
                        // Такого быть не может
                        return err;
                    }
                }
                catch (Exception)
                {
                    // Before rethrowing, a NONE err is turned into INTERNAL_SERVER_ERROR.
                    if (err == TzCommandError.NONE)
                        err = TzCommandError.INTERNAL_SERVER_ERROR;

                    throw;
                }
                finally
                {
                    // IDs are reset after every non-system logout: on success, on an early error
                    // return and on an exception.
                    ResetIDs();
                }
            }
            return err;
        }

        #region Handling reconnection procedure

        /// <summary>
        /// Logins user internally for reconnection nad sends result to the client
        /// </summary>
        /// <returns>Command execution result</returns>
        internal async Task<TzCommandError> bllReconnectAsync(CancellationToken token)
        {
            // This is a full normal login, so a connection still marked as logged in gets
            // USER_LOGINED and no message is sent.
            var res = await bllLoginAsync(null, token);
            if (res != TzCommandError.NONE)
            {
                return res;
            }
            else
            {
                // The success message is queued and sent only if the queued callback receives
                // NONE.
                QueueMethod((e, x) =>
                {
                    if (e == TzCommandError.NONE)
                    {
                        SendMessage(TzLocalization.CreateText(520104, "Client '{0}' reconnected successfully", this.UserName), TzCommandError.NONE);
                    }
                }, default);
            }
            return res;
        }
        #endregion
    }
}
