/*
 * Handles the account commands of a client session: user accounts, user groups, user-to-client
 * assignments and per-application custom settings. Each bll method checks the single-row input
 * table in ds_in, reads that row, and works on the cached data behind sqlHelper through
 * UserService, UserGroupService and UserClientCache. Writes go through a column filter that names
 * exactly the fields to store, results go out through AddOutTable, and the outcome is a
 * TzCommandError. Passwords are stored as a SHA-256 hash of the lowercased login followed by the
 * password, with a fresh salt each time. Custom settings are one serialized list per user, keyed
 * by application ID; the settings methods deserialize it, change it, serialize it and save only
 * that column.
 */
using System;
using System.Collections.Generic;
using System.IO.Compression;
using System.Linq;
using System.Transactions;
using JalraRex.Core;
using JalraRex.DbUpgrader;
using JalraRex.LayoutService;
using JalraRex.MasterDB;
using JalraRex.MasterDB.Service;
using JalraRex.MasterDB.Table;
using JalraRex.ObbenixTable;
using JalraRex.VersionUpdate;
using IxtaVik;

namespace JalraRex
{
    public partial class TzNetClient : INetClient, IDisposable, IQueryManager, IDBInfo, IObbenixInstanceQueryManager, IDBQueryManager, IDBInfoProvider, IErrorManager
    {
        /// <summary>
        /// Returns every user group as a UserGroup table sorted by name. Only system groups named
        /// Administrator, Power User or Guest (matched case-insensitively) get a localized
        /// description in place of the stored one. Other system groups and all non-system groups
        /// keep their stored description. Each group's userGroupID is set to 0 before its row is
        /// added.
        /// </summary>
        TzDataTable GetUserGorupsTable()
        {
            // Sorts with the default string comparer on name, ascending, so "Admins" comes before
            // "guest".
            var l = sqlHelper.UserGroups.OrderBy(x => { return x.name; }).ToList();
            TzDataTable dt = new TzDataTable(TzTable.UserGroup);
            foreach (var ug in l)
            {
                if (ug.isSystem)
                {
                    if (TzIxtaVikHelper.EqualNoCase(ug.name, "Administrator"))
                        ug.Row[TzUserGroupFrnFilter.description].Value = TzLocalization.CreateText(534200, "System Account. Noneditable. Full access to database");
                    else if (TzIxtaVikHelper.EqualNoCase(ug.name, "Power User"))
                        ug.Row[TzUserGroupFrnFilter.description].Value = TzLocalization.CreateText(534201, "System Account. Limited access to database. Full access to database but deletion of data");
                    else if (TzIxtaVikHelper.EqualNoCase(ug.name, "Guest"))
                        ug.Row[TzUserGroupFrnFilter.description].Value = TzLocalization.CreateText(534202, "System Account. Limited access to database. User can only view data");
                }

                ug.userGroupID = 0;
                dt.Rows.Add(ug.Row);
            }
            return dt;
        }

        /// <summary>
        /// Lists the client assignments for each login in the input UserClient table. Rows are
        /// appended per input row in input order, so a login given twice appears twice in the
        /// output. Only the columns in fSelectClient are exported.
        /// </summary>
        internal TzCommandError bllGetUsedClients()
        {
            if ((err = CheckOnInputValues(ds_in, "UserClient", -1, new object[] { "login", "System.String", 30, 1 })) != TzCommandError.None)
                return err;

            var dt = ds_in.Tables["UserClient"];

            TzDataTable uctFin = new TzDataTable(TzTable.UserClient);
            TzFilter fSelectClient = TzFilter.EmptyFilter
                | TzUserClientFilter.userClientID
                | TzUserClientFilter.login
                | TzUserClientFilter.clientGUID
                | TzUserClientFrnFilter.clientGUID
                | TzUserClientFrnFilter.localClientName
                | TzUserClientFrnFilter.isDefaultClientForLogin;
            foreach (System.Data.DataRow dr in dt.Rows)
            {
                string login = (string)dr["login"];
                // The stored login is trimmed but the input login is not, so an input of "ana "
                // matches no row. The orderby here is replaced by the lowercased sort on the next
                // line.
                var ucl = from x in sqlHelper.UserClientCache.UserClients where x[TzUserClientFilter.login].StringTrimValue == login orderby x[TzUserClientFrnFilter.localClientName].StringTrimValue ascending select x;
                // This case-insensitive sort decides the final order. For example "beta", "Alpha"
                // and "alpha2" come out as Alpha, alpha2, beta. Ties between case variants keep
                // the order of the previous sort, because OrderBy is stable.
                foreach (TzDataRow ucr in ucl.ToList().OrderBy(x => { return x[TzUserClientFrnFilter.localClientName].StringTrimValue.ToLower(); }).ToList())
                    uctFin.Rows.Add(ucr);
            }
            AddOutTable(uctFin.Export(fSelectClient));

            return TzCommandError.None;
        }

        /// <summary>
        /// Creates a user account when userID is -1 and edits the account found by login otherwise.
        /// Both paths enforce the group-license user limit before pushing new rights to connected
        /// sessions. The saved row goes back without its secret and internal columns. Any check
        /// that fails returns its error at once, so later steps do not run.
        /// </summary>
        internal TzCommandError bllSaveUserAccount()
        {
            err = TzDataManager.CheckInputValues(this, TzTable.UserAccount, 1, TzFilter.EmptyFilter
                | TzUserAccountFilter.userID
                | TzUserAccountFilter.login
                | TzUserAccountFilter.currLocLanguageFID
                | TzUserAccountFilter.name
                | TzUserAccountFilter.userGroupID
                | TzUserAccountFilter.isObbenixUser
                | TzUserAccountFilter.isWebUser
                | TzUserAccountFilter.isAutoAssign
                | TzUserAccountFilter.isInactive
                | TzUserAccountFilter.sspi
                | TzUserAccountFilter.useGroupLicense
                | TzUserAccountFilter.licenseName
                | TzUserAccountFilter.isAPIUser
                | TzUserAccountFrnFilter.userGroupName
            );

            if (err != TzCommandError.None) return err;

            System.Data.DataTable dt = ds_in.Tables["UserAccount"];

            // Normalizes the license name in the input row itself, so both r (built on the next
            // line) and licenseName see it. For example " TeamA " becomes "teama".
            dt.Rows[0]["licenseName"] = dt.Rows[0]["licenseName"].ToString().Trim().ToLower();

            TzDataRow r = new TzDataRow(dt.Rows[0]);
            int userID = (int)dt.Rows[0]["userID"];
            string userGroupName = (string)dt.Rows[0]["userGroupName"];
            int currLocLanguageFID = (int)dt.Rows[0]["currLocLanguageFID"];
            dt.Rows[0]["name"].ToString();
            string strLogin = dt.Rows[0]["login"].ToString();
            bool isUsedGroupLicense = (bool)dt.Rows[0]["useGroupLicense"];
            _ = (bool)dt.Rows[0]["sspi"];
            bool isInactive = (bool)dt.Rows[0]["isInactive"];
            bool isAPIUser = (bool)dt.Rows[0]["isAPIUser"];
            bool isWebUser = (bool)dt.Rows[0]["isWebUser"];
            bool isObbenixUser = (bool)dt.Rows[0]["isObbenixUser"];
            bool isAutoAssign = (bool)dt.Rows[0]["isAutoAssign"];

            string licenseName = (string)dt.Rows[0]["licenseName"]; 

            // At least one of the Obbenix, API or web flags must be set, or the account is
            // refused.
            if (!(isObbenixUser | isAPIUser | isWebUser))
                return TzCommandError.Err_USER_MUST_BE_APIUser_OR_OBBENIXUser;

            // A group-licensed account needs a license name. Because of the trim above, a name of
            // only spaces counts as empty.
            if (isUsedGroupLicense && licenseName == string.Empty)
                return TzCommandError.Err_LICENSEKEY_EMPTY;

            #region CHECKUSERGROUP

            // A language of -1 is stored as 1. Only r changes; the local currLocLanguageFID keeps
            // -1.
            if (currLocLanguageFID == -1)
                r[TzUserAccountFilter.currLocLanguageFID].Value = 1;

            MasterDB.UserGroup ug = sqlHelper.UserGroupService.GetUserGroup(userGroupName);
            // An unknown group name is accepted only when the account is being saved as inactive.
            if (ug == null && !isInactive) return TzCommandError.Err_USERGROUP_NOT_FOUND;
            #endregion CHECKUSERGROUP

            UserAccount ua = sqlHelper.UserService.GetUser(strLogin);

            List<INetClient> lSarChangedClients = new List<INetClient>();

            TzFilter fSelectClient = null;
            // A userID of -1 marks a new account. It needs New access and a login that no account
            // has yet.
            if (userID == -1)
            {
                if (!Access(TzAccessMethod.New)) return TzCommandError.Err_Access_denied;

                if (ua != null) return TzCommandError.Err_USERLOGIN_ALREADY_FOUND;

                // The password comes from newPasswordText through StringTrimValue, so surrounding
                // spaces are not part of what is hashed here. Because the login is lowercased,
                // "Ana" and "ana" feed the same text into the hash.
                string pass = r[TzUserAccountFrnFilter.newPasswordText].StringTrimValue;
                byte[] salt = TzUtils.generateSalt();
                string passHash = TzUtils.getHashSHA256(strLogin.ToLower() + pass, salt);
                r[TzUserAccountFilter.passHash].Value = passHash;
                r[TzUserAccountFilter.salt].Value = salt;
                r[TzUserAccountFilter.lastPasswordChangeTime].Value = TzIxtaVikHelper.SqlDateTime(DateTime.Now);

                ua = new MasterDB.UserAccount(r);
                err = sqlHelper.UserService.NewUser(ua);
                if (err != TzCommandError.None) return err;

                // For an auto-assigned account, builds a UserClient dataset with one row per
                // client and passes it to bllSetUsedClient. A system login gets every cached
                // client. Any other caller's account gets only the clients assigned to the
                // caller's own login. NewUser has already run by this point, so an error here is
                // returned with the account in place.
                if (ua.isAutoAssign)
                {
                    using (System.Data.DataSet d = new System.Data.DataSet())
                    {
                        var dtUC = d.Tables.Add("UserClient");
                        dtUC.Columns.Add("userLogin", typeof(string));
                        dtUC.Columns.Add("userGroupName", typeof(string));
                        dtUC.Columns.Add("clientGUID", typeof(Guid));

                        if (TZ_CI.IsSysLogin)
                            foreach (var c in sqlHelper.ClientCache.Clients)
                                dtUC.Rows.Add(new object[3] { ua.login, ua.userGroupName, c[TzClientFilter.clientGUID].GuidValue });
                        else
                            foreach (var uc in sqlHelper.UserClientCache.FindUserClients(TZ_CI.Login, Guid.Empty))
                                dtUC.Rows.Add(new object[3] { ua.login, ua.userGroupName, uc[TzUserClientFrnFilter.clientGUID].GuidValue });

                        err = bllSetUsedClient(d);
                        if (err != TzCommandError.None)
                            return err;
                    }
                }
            }
            else
            {
                // Editing needs Edit access and an existing account for the login.
                if (!Access(TzAccessMethod.Edit)) return TzCommandError.Err_Access_denied;

                if (ua == null) return TzCommandError.Err_UNKNOWN_USERLOGIN;

                // An administrator cannot be moved out of the Administrator group, or switched
                // from active to inactive, unless another administrator exists who is active and
                // not on a group license. For example, if "root" is the only such administrator, a
                // request that sets isInactive on root returns Err_MustHaveActiveAdministrator.
                if (ua.IsAdmin)
                {
                    if (!TzIxtaVikHelper.EqualNoCase(userGroupName, "Administrator") || ((!ua.isInactive) && isInactive))
                    {
                        var l = sqlHelper.UserAccounts.FindAll(x => { return x.IsLogin(strLogin) == false && x.IsAdmin && !x.isInactive && !x.useGroupLicense; });
                        if (l.Count == 0)
                            return TzCommandError.Err_MustHaveActiveAdministrator;
                    }
                }

                // These are the columns copied from the input and written on edit. userID, the
                // password columns and loginTryCount are not in this list, so an edit leaves them
                // as stored.
                TzFilter fImportUser = TzFilter.EmptyFilter
                    | TzUserAccountFilter.login
                    | TzUserAccountFilter.currLocLanguageFID
                    | TzUserAccountFilter.name
                    | TzUserAccountFilter.isObbenixUser
                    | TzUserAccountFilter.isWebUser
                    | TzUserAccountFilter.isAutoAssign
                    | TzUserAccountFilter.isInactive
                    | TzUserAccountFilter.sspi
                    | TzUserAccountFilter.useGroupLicense
                    | TzUserAccountFilter.licenseName
                    | TzUserAccountFilter.isAPIUser
                    | TzUserAccountFrnFilter.userGroupName
                    ;

                // The group counts as changed only when the names differ case-insensitively.
                bool changeSar = !TzIxtaVikHelper.EqualNoCase(userGroupName, ua.userGroupName);

                if (changeSar)
                {
                    // GetUserGroupOrCreate is called once for each distinct group name in this
                    // user's client assignments, together with the new group name. The first error
                    // returns before the account is imported or saved.
                    var lUGClients = sqlHelper.UserClientCache.FindUserClients(ua.login, Guid.Empty).Select(uc => uc[TzUserClientFrnFilter.userGroupName].StringTrimValue).Distinct();
                    foreach (var uac in lUGClients)
                    {
                        MasterDB.UserGroup ugr;
                        if ((err = sqlHelper.GetUserGroupOrCreate(userGroupName, uac, out ugr)) != TzCommandError.None)
                            return err;
                    }
                }

                //prekopiranje vrednosti sa inputnog dataseta
                ua.Import(r, fImportUser);

                //sravnjivanje na nivou dataseta
                err = sqlHelper.UserService.SaveUser(ua, fImportUser);

                // On a failed save, no session rights are touched, because lSarChangedClients is
                // filled only after this point.
                if (err != TzCommandError.None) return err;


                // Every connected session of this login gets a new SaR built from the account's
                // sar. Sending is delayed until after the license check below, so on a license
                // error the sessions hold the new SaR but have not been sent it.
                if (changeSar)
                {
                    foreach (INetClient nc in Server.FindAllClientsByUserID(ua.login))
                    {
                        TzNetClient ntc = nc as TzNetClient;
                        ntc.SAR = new SaR(ua.sar);
                        lSarChangedClients.Add(ntc);
                    }
                }
            }

            //provera da li broj enabled nije veci od broja u licenci
            if (isUsedGroupLicense && licenseName != string.Empty)
            {
                // Counts the active accounts on the same group license, comparing license names
                // case-insensitively.
                int countEnabled = sqlHelper.UserAccounts.Where(x => x.useGroupLicense && !x.isInactive && TzIxtaVikHelper.EqualNoCase(licenseName, x.licenseName)).Count();
                string licenseFileName = TzLicenseManager.GetFileNameByGroup(licenseName);

                // A group that resolves to the default "license.lic" file is reported as a group
                // license that was not found.
                if ("license.lic".ToLower().Trim() == licenseFileName.ToLower().Trim())
                    return TzCommandError.Err_GROUPLICENSE_NOT_FOUND;

                TzLicenseInstance lg = new TzLicenseInstance(licenseFileName);

                // A RestrictionCount of -1 turns the limit off. With a limit of 5, a count of 6
                // enabled accounts returns Err_MAXIMUM_LICENCE_EXCEEDED, while a count of 5
                // passes.
                if ((lg.AllLicenseItems[TzLicenseItemType.Users] as ITzServerLicenseItem).RestrictionCount > -1
                    && (lg.AllLicenseItems[TzLicenseItemType.Users] as ITzServerLicenseItem).RestrictionCount < countEnabled)
                    return TzCommandError.Err_MAXIMUM_LICENCE_EXCEEDED;
            }

            // Sends the new rights to the queued sessions only after every check has passed.
            foreach (INetClient nc in lSarChangedClients)
                ((TzNetClient)nc).SendSar();

            //vracanje podataka nazad, sa revizijama
            ua.userID = 0;
            // Starts from all primary columns plus the group name. The XOR then removes passHash,
            // salt, customUserSettings and loginTryCount, which works because each of them is in
            // the full set.
            fSelectClient = ua.Row.TableInfo.FilterPrimary.All | TzUserAccountFrnFilter.userGroupName;
            fSelectClient = fSelectClient ^ (TzFilter.EmptyFilter | TzUserAccountFilter.passHash | TzUserAccountFilter.salt | TzUserAccountFilter.customUserSettings | TzUserAccountFilter.loginTryCount);
            AddOutTable(ua.Row.ExportToDataTable(fSelectClient));

            // err holds the last result assigned: from NewUser or bllSetUsedClient on create, and
            // from SaveUser on edit.
            return err;
        }

        /// <summary>
        /// Sets a new password for any login without checking the current one; new and verify must
        /// match exactly. Only salt and passHash are written. loginTryCount is then reset on the
        /// object and passed to ProcessCacheData, not saved through the column filter.
        /// </summary>
        internal TzCommandError bllChangeUserAccountPassword()
        {
            if ((err = CheckInputValues(ds_in, "UserAccount", 1, new TzParameter("login", typeof(string)), new TzParameter("newPassword", typeof(string)), new TzParameter("verifyPassword", typeof(string)))) != TzCommandError.None)
                return err;

            var dt = ds_in.Tables["UserAccount"];
            string login = (string)dt.Rows[0]["login"];
            string newPassword = dt.Rows[0]["newPassword"].ToString();
            string verifyPassword = dt.Rows[0]["verifyPassword"].ToString();

            if (newPassword != verifyPassword)
                return TzCommandError.Err_WRONG_PASSWORD_CONFIRMATION;

            UserAccount ua = sqlHelper.UserService.GetUser(login);
            if (ua == null) return TzCommandError.Err_UNKNOWN_USERLOGIN;

            TzDataRow r = new TzDataRow(ua.Row, true);
            ua.salt = TzUtils.generateSalt();
            // Uses the raw newPassword value without trimming, and the same lowercased-login
            // scheme as account creation.
            ua.passHash = TzUtils.getHashSHA256(login.ToLower() + newPassword, ua.salt);

            err = sqlHelper.UserService.SaveUser(ua, TzFilter.EmptyFilter | TzUserAccountFilter.salt | TzUserAccountFilter.passHash);
            if (err != TzCommandError.None)
                return err;

            ua.loginTryCount = 0;
            sqlHelper.UserService.ProcessCacheData(ua, false);

            return err;
        }

        /// <summary>
        /// Returns one account row without passHash, salt, loginTryCount and customUserSettings.
        /// The XOR chain removes each of them from the full primary filter.
        /// </summary>
        internal TzCommandError bllGetProfile()
        {
            if ((err = CheckInputValues(ds_in, "UserAccount", 1, new TzParameter("login", typeof(string)))) != TzCommandError.None)
                    return err;

            var dt = ds_in.Tables["UserAccount"];
            string login = (string)dt.Rows[0]["login"];

            UserAccount ua = sqlHelper.UserService.GetUser(login);
            if (ua == null) return TzCommandError.Err_UNKNOWN_USERLOGIN;

            AddOutTable(ua.Row.ExportToDataTable(ua.Row.TableInfo.FilterPrimary.All ^ TzUserAccountFilter.passHash ^ TzUserAccountFilter.salt ^ TzUserAccountFilter.loginTryCount ^ TzUserAccountFilter.customUserSettings));

            return err;
        }

        /// <summary>
        /// Updates the contact fields for a login and, optionally, the password. This method reads
        /// from TZ_CI.ds_in rather than ds_in. The row that is saved is the one built from the
        /// input (userData), limited to fSaveUser; the stored account user is used for the lookup,
        /// the password check and the output.
        /// </summary>
        internal TzCommandError bllChangeProfile()
        {
            TzCommandError err = TzCommandError.None;
            if ((err = CheckInputValues(TZ_CI.ds_in, "UserAccount", 1, new TzParameter("login", typeof(string)), new TzParameter("name", typeof(string)),
                new TzParameter("street", typeof(string)), new TzParameter("zipCode", typeof(string)), new TzParameter("city", typeof(string)), new TzParameter("country", typeof(string)),
                new TzParameter("businessEMail", typeof(string)), new TzParameter("businessEMail2", typeof(string)), new TzParameter("privateEMail", typeof(string)),
                new TzParameter("businessPhone", typeof(string)), new TzParameter("mobilePhone", typeof(string)),
                new TzParameter("changePassword", typeof(bool)), new TzParameter("passwordUser", typeof(string)), new TzParameter("passwordNew", typeof(string)), new TzParameter("passwordConfirm", typeof(string)))
                ) != TzCommandError.None)
                    return err;

            var dt = TZ_CI.ds_in.Tables["UserAccount"];

            bool changePassword = (bool)dt.Rows[0]["changePassword"];

            UserAccount userData = new UserAccount(dt.Rows[0]);
            string login = userData.login;

            UserAccount user = sqlHelper.UserService.GetUser(login);
            if (user == null) return TzCommandError.Err_UNKNOWN_USERLOGIN;

            if (changePassword)
            {
                // The new and confirmation passwords are compared before the current password is
                // checked, so a mismatch is reported first.
                if ((string)dt.Rows[0]["passwordNew"] != (string)dt.Rows[0]["passwordConfirm"])
                    return TzCommandError.Err_WRONG_PASSWORD_CONFIRMATION;

                string password = (string)dt.Rows[0]["passwordUser"];
                string passHash = user.passHash;
                byte[] salt = user.salt;

                // The current password is checked by rehashing it with the stored salt. For login
                // "Ana", the text "ana" + password must hash to the stored passHash.
                if (TzUtils.getHashSHA256(login.ToLower() + password, salt) != passHash)
                    return TzCommandError.Err_INVALID_CURRENT_PASSWORD;

                password = (string)dt.Rows[0]["passwordNew"];
                salt = TzUtils.generateSalt();

                userData.salt = salt;
                userData.passHash = TzUtils.getHashSHA256(login.ToLower() + password, salt);
            }

            TzFilter fSaveUser = TzFilter.EmptyFilter
                | TzUserAccountFilter.name
                | TzUserAccountFilter.street
                | TzUserAccountFilter.zipCode
                | TzUserAccountFilter.city
                | TzUserAccountFilter.country
                | TzUserAccountFilter.businessEMail
                | TzUserAccountFilter.businessEMail2
                | TzUserAccountFilter.privateEMail
                | TzUserAccountFilter.businessPhone
                | TzUserAccountFilter.mobilePhone
            ;
            // The password columns are written only when a password change was requested and
            // verified above.
            if (changePassword)
                fSaveUser = fSaveUser | TzUserAccountFilter.passHash | TzUserAccountFilter.salt;
            
            err = sqlHelper.UserService.SaveUser(userData, fSaveUser, false);
            if (err != TzCommandError.None) return err;

            // Exports the account fetched before the save, without passHash, salt, loginTryCount
            // and customUserSettings.
            AddOutTable(user.Row.ExportToDataTable(userData.Row.TableInfo.FilterPrimary.All ^ TzUserAccountFilter.passHash ^ TzUserAccountFilter.salt ^ TzUserAccountFilter.loginTryCount ^ TzUserAccountFilter.customUserSettings));
            
            return err;
        }

        /// <summary>
        /// Inserts or replaces the settings string for one application ID in the user's custom
        /// settings. Matching is by exact, case-sensitive string equality. A new ID is appended to
        /// the end of the list.
        /// </summary>
        internal TzCommandError bllSaveUserCustomSettings()
        {
            TzDBManager dbm = new TzDBManager(this, false, null);
            TzCommandError tzErr = TzCommandError.Cmd_OK;

            if ((tzErr = CheckInputValues(TZ_CI.ds_in, "UserAccount", 1, new TzParameter("login", typeof(string)), new TzParameter("applicationID", typeof(string)), new TzParameter("settings", typeof(string)))) != TzCommandError.None)
                return tzErr;

            var dt = TZ_CI.ds_in.Tables["UserAccount"];
            string applicationID = dt.Rows[0]["applicationID"].ToString();
            string settings = dt.Rows[0]["settings"].ToString();
            string loginName = dt.Rows[0]["login"].ToString();

            UserAccount user = sqlHelper.UserService.GetUser(loginName);
            // An unknown login returns Err_USERLOGIN_NOT_FOUND here, unlike the account methods
            // above, which use Err_UNKNOWN_USERLOGIN.
            if (user == null) return TzCommandError.Err_USERLOGIN_NOT_FOUND;

            TzCustomUserSettings cus = new TzCustomUserSettings();
            TzConfigManager.Deserialize(cus, user.customUserSettings);
            TzCustomSettingsConfigItem csci = null;
            // Stops at the first entry whose application ID matches, so if an ID appears more than
            // once only the first is updated.
            foreach (TzCustomSettingsConfigItem item in cus.SettingArray)
            {
                if (item.ApplicationID == applicationID)
                {
                    csci = item;
                    break;
                }
            }
            if (csci == null)
            {
                csci = new TzCustomSettingsConfigItem();
                csci.ApplicationID = applicationID;
                cus.SettingArray.Add(csci);
            }

            csci.Settings = settings;

            //Serialize
            user.customUserSettings = TzConfigManager.Serialize(cus);

            // The returned value is the result of the input check; the result of this save is not
            // used.
            sqlHelper.UserService.SaveUser(user, TzFilter.EmptyFilter | TzUserAccountFilter.customUserSettings, false);
            return tzErr;
        }

        /// <summary>
        /// Removes the first settings entry whose application ID matches exactly. If no entry
        /// matches, it returns Err_USERCUSTSETT_NOTFOUND and saves nothing.
        /// </summary>
        internal TzCommandError bllDeleteUserCustomSettings()
        {
            TzDBManager dbm = new TzDBManager(this, false, null);
            TzCommandError tzErr = TzCommandError.Cmd_OK;

            if ((tzErr = CheckInputValues(TZ_CI.ds_in, "UserAccount", 1, new TzParameter("login", typeof(string)), new TzParameter("applicationID", typeof(string)))) != TzCommandError.None)
                return tzErr;

            var dt = TZ_CI.ds_in.Tables["UserAccount"];
            string applicationID = dt.Rows[0]["applicationID"].ToString();
            string loginName = dt.Rows[0]["login"].ToString();

            UserAccount user = sqlHelper.UserService.GetUser(loginName);
            if (user == null) return TzCommandError.Err_USERLOGIN_NOT_FOUND;

            TzCustomUserSettings cus = new TzCustomUserSettings();
            TzConfigManager.Deserialize(cus, user.customUserSettings);
            TzCustomSettingsConfigItem csci = null;
            foreach (TzCustomSettingsConfigItem item in cus.SettingArray)
            {
                if (item.ApplicationID == applicationID)
                {
                    csci = item;
                    break;
                }
            }

            if (csci == null)
            {
                //odgovarajuca aplikacija nije ni u listi postavljena 
                return TzCommandError.Err_USERCUSTSETT_NOTFOUND;
            }

            cus.SettingArray.Remove(csci);

            //Serialize
            user.customUserSettings = TzConfigManager.Serialize(cus);

            sqlHelper.UserService.SaveUser(user, TzFilter.EmptyFilter | TzUserAccountFilter.customUserSettings, false);
            return tzErr;
        }

        /// <summary>
        /// Returns a one-row table holding the settings string for the application ID. If the user
        /// has no entry for that ID, the row holds an empty string, not an error.
        /// </summary>
        internal TzCommandError bllGetUserCustomSettings()
        {
            TzDBManager dbm = new TzDBManager(this, false, null);
            TzCommandError tzErr = TzCommandError.Cmd_OK;

            if ((tzErr = CheckInputValues(TZ_CI.ds_in, "UserAccount", 1, new TzParameter("applicationID", typeof(string)), new TzParameter("login", typeof(string)))) != TzCommandError.None)
                return tzErr;

            var dt = TZ_CI.ds_in.Tables["UserAccount"];
            string applicationID = dt.Rows[0]["applicationID"].ToString();
            string loginName = dt.Rows[0]["login"].ToString();

            UserAccount user = sqlHelper.UserService.GetUser(loginName);
            if (user == null) return TzCommandError.Err_USERLOGIN_NOT_FOUND;

            TzCustomUserSettings cus = new TzCustomUserSettings();
            TzConfigManager.Deserialize(cus, user.customUserSettings);
            string settings = string.Empty;
            foreach (TzCustomSettingsConfigItem item in cus.SettingArray)
            {
                if (item.ApplicationID == applicationID)
                {
                    settings = item.Settings;
                    break;
                }
            }

            //embeding in datatable
            System.Data.DataTable ret = new System.Data.DataTable("UserAccount");
            ret.Columns.Add("settings", typeof(string));
            ret.Rows.Add(new object[] { settings });

            AddOutTable(ret);
            return tzErr;
        }

        /// <summary>
        /// Returns a table with one applicationID row per stored settings entry, in stored order.
        /// It has zero rows when the user has no settings.
        /// </summary>
        internal TzCommandError bllGetUserCustomSettingsList()
        {
            TzDBManager dbm = new TzDBManager(this, false, null);
            TzCommandError tzErr = TzCommandError.Cmd_OK;

            if ((tzErr = CheckInputValues(TZ_CI.ds_in, "UserAccount", 1, new TzParameter("login", typeof(string)))) != TzCommandError.None)
                return tzErr;

            var dt = TZ_CI.ds_in.Tables["UserAccount"];
            string loginName = dt.Rows[0]["login"].ToString();

            UserAccount user = sqlHelper.UserService.GetUser(loginName);
            if (user == null) return TzCommandError.Err_USERLOGIN_NOT_FOUND;

            TzCustomUserSettings cus = new TzCustomUserSettings();
            TzConfigManager.Deserialize(cus, user.customUserSettings);
            string settings = string.Empty;

            System.Data.DataTable ret = new System.Data.DataTable("UserAccount");
            ret.Columns.Add("applicationID", typeof(string));
            AddOutTable(ret);

            // The table is passed to AddOutTable before it is filled; rows are added to that same
            // instance.
            foreach (TzCustomSettingsConfigItem item in cus.SettingArray)
            {
                ret.Rows.Add(new object[] { item.ApplicationID });
            }

            return tzErr;
        }

        /// <summary>
        /// Creates a user group when its ID is -1 and otherwise updates the group found by name. A
        /// new group is never a system group. A new group copies its rights (sar) from the existing
        /// group named in assignTemplateForAutoClients, and both names must be non-empty. The
        /// output row carries RevisionRequest set to true for a new group and false for an edit.
        /// </summary>
        internal TzCommandError bllSaveUserGroup()
        {
            TzCommandError err = TzCommandError.None;
        
            TzTable table = TzTable.UserGroup;
            if ((err = TzDataManager.CheckInputValues(this, table, 1
                        , TzFilter.EmptyFilter
                        | TzUserGroupFilter.userGroupID
                        | TzUserGroupFilter.name
                        | TzUserGroupFilter.hasClientAssignmentTemplate
                        | TzUserGroupFrnFilter.assignTemplateForAutoClients
                )) != TzCommandError.None)
                return err;

            var ds = GetDataTableIn(table);

            TzDataRow dr = new TzDataRow(ds.Rows[0]);

            int ugID = dr.ID;
            string name = dr[TzUserGroupFilter.name].StringTrimValue;

            // An empty or whitespace-only name is rejected before any lookup.
            if (string.IsNullOrEmpty(name))
                return TzCommandError.Err_USERLOGIN_NOT_FOUND;


            // Both paths look up the group by name, not by ID.
            MasterDB.UserGroup user = sqlHelper.UserGroupService.GetUserGroup(name);
            if (ugID == -1)
            {
                if (user != null)
                    return TzCommandError.Err_USERGROUP_ALREADY_FOUND;

                user = new MasterDB.UserGroup(dr);
                user.isSystem = false;
                user.syncTime = TzIxtaVikHelper.SqlDateTime(DateTime.Now);
                string source = dr[TzUserGroupFrnFilter.assignTemplateForAutoClients].StringTrimValue;
                // The group to copy rights from must be given; when it is missing or does not
                // exist, nothing is created.
                if (string.IsNullOrEmpty(source))
                    return TzCommandError.Err_USERLOGIN_NOT_FOUND;

                var sourceGroup = sqlHelper.UserGroupService.GetUserGroup(source);
                if(sourceGroup == null)
                    return TzCommandError.Err_USERLOGIN_NOT_FOUND;

                user.sar = sourceGroup.sar;

                err = sqlHelper.UserGroupService.NewUserGroup(user);
                if (err != TzCommandError.None)
                    return err;

                user.Row[TzUserGroupFrnFilter.RevisionRequest].Value = true;
            }
            else
            {
                if (user == null)
                    return TzCommandError.Err_UNKNOWN_USERGROUP;

                // A system group takes only its rights blob from the input. Other groups also take
                // hasClientAssignmentTemplate.
                TzFilter fImportUser = user.isSystem ? TzFilter.EmptyFilter
                    | TzUserGroupFilter.sarBLOB
                    : TzFilter.EmptyFilter
                    | TzUserGroupFilter.sarBLOB
                    | TzUserGroupFilter.hasClientAssignmentTemplate;

                user.syncTime = TzIxtaVikHelper.SqlDateTime(DateTime.Now);

                user.Import(dr, fImportUser);

                // The result of this save is not checked, so an edit returns the None set at the
                // start.
                sqlHelper.UserGroupService.SaveUserGroup(user, fImportUser);

                user.Row[TzUserGroupFrnFilter.RevisionRequest].Value = false;
            }

            // Exports the full group row, including the RevisionRequest value set above.
            AddOutTable(user.Row.ExportToDataTable());

            return err;
        }
    }

}
