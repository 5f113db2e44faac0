/*
 * Keeps user accounts from UserAccessContext in memory and writes account changes back to the
 * database. GetUsers loads the full list lazily, GetUser fills a login-keyed dictionary one
 * account at a time, and callers get copies made with the UserAccount copy constructor rather than
 * the cached instances. Per-login runtime values (client GUID, client time, login try count and
 * time) sit in a separate dictionary that ClearCache leaves alone, and ProcessCacheData copies
 * them into or out of account objects. Each public method that reaches the database opens its own
 * service scope and context. NewUser and SaveUser check license limits through CheckRestriction
 * before writing.
 */
using Microsoft.EntityFrameworkCore;
using IxtaVik;
using System.Data.SqlTypes;
using System.Collections.Concurrent;
using System.Linq;
using Microsoft.Extensions.DependencyInjection;

namespace JalraRex.MasterDB
{
    public class UserAccountService
    {
        /// <summary>
        /// Null until GetUsers loads it and again after ClearCache; entries added by InitCache or
        /// NewUser are the same instances that dictUsersCache holds.
        /// </summary>
        List<UserAccount>? listUsersCache = null;

        /// <summary>
        /// syncUsers guards the list and the user dictionary, syncCache the runtime values,
        /// syncObjects the per-login lock table; where syncUsers and syncCache are both held,
        /// syncUsers is taken first.
        /// </summary>
        private readonly object syncUsers = new();
        private readonly object syncCache = new();
        private readonly object syncObjects = new();

        /// <summary>
        /// Case-insensitive by login; besides list entries it can hold accounts that GetUser
        /// fetched singly before any full load.
        /// </summary>
        private ConcurrentDictionary<string, UserAccount> dictUsersCache = new(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Kept apart from the account cache so login tries and client data survive ClearCache;
        /// only DeleteAll or a delete through ProcessCacheData removes entries.
        /// </summary>
        private ConcurrentDictionary<string, CacheData> dictCacheData = new(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Entries are never removed, so a login keeps the same lock object for the lifetime of
        /// this service.
        /// </summary>
        private ConcurrentDictionary<string, object> dictSyncObjects = new(StringComparer.OrdinalIgnoreCase);
        private IServiceProvider _serviceProvider;

        public UserAccountService(IServiceProvider serviceProvider)
        {
            _serviceProvider = serviceProvider;
        }

        /// <summary>
        /// Rebuilds both caches from one context, so list and dictionary share each instance; on
        /// duplicate logins TryAdd keeps the first. Each account gets its runtime values and the
        /// sar of its group, looked up by name when the included navigation is null.
        /// </summary>
        void InitCache(UserAccessContext db)
        {
            dictUsersCache.Clear();
            listUsersCache = db.UserAccount.Include(u => u.UserGroup).ToList();
            foreach (var user in listUsersCache)
            {
                ProcessCacheData(user, true, false);
                UserGroup gr = user.UserGroup;
                if (gr == null)
                {
                    gr = db.UserGroup.Find(user.userGroupName);
                }

                user.sar = gr.sar;
                dictUsersCache.TryAdd(user.login, user);
            }
        }

        /// <summary>
        /// At least one flag is required. Delete removes the entry and stops; otherwise a missing
        /// entry is created with CacheData defaults. Get copies the stored values into the account
        /// and returns at once, so get wins when set is also passed; set copies the account's
        /// values into the entry.
        /// </summary>
        public void ProcessCacheData(UserAccount user, bool get = false, bool set = false, bool delete = false)
        {
            if (!get && !set && !delete)
            {
                throw new ArgumentException();
            }
            lock (syncCache)
            {
                CacheData cacheData = null;
                if (dictCacheData.ContainsKey(user.login))
                {
                    cacheData = dictCacheData[user.login];
                    if (delete)
                    {
                        dictCacheData.TryRemove(user.login, out cacheData);
                        return;
                    }
                }
                else
                {
                    if (delete)
                    {
                        return;
                    }
                    cacheData = new CacheData();
                    dictCacheData.TryAdd(user.login, cacheData);
                }
                if (get)
                {
                    user.currClientGUID = cacheData.currClientGUID;
                    user.useClientTime = cacheData.useClientTime;
                    user.loginTryCount = cacheData.loginTryCount;
                    user.loginTryTime = cacheData.loginTryTime;
                    return;
                }
                if (set)
                {
                    cacheData.currClientGUID = user.currClientGUID;
                    cacheData.useClientTime = user.useClientTime;
                    cacheData.loginTryCount = user.loginTryCount;
                    cacheData.loginTryTime = user.loginTryTime;
                }
            }
        }

        /// <summary>
        /// Returns one shared object per login, compared case-insensitively, for callers to lock
        /// on; the check and the add run under syncObjects so two callers never receive different
        /// objects for the same login.
        /// </summary>
        public object GetLock(string login)
        {
            object syncObj;

            lock (syncObjects)
            {
                if (dictSyncObjects.ContainsKey(login))
                {
                    syncObj = dictSyncObjects[login];
                }
                else
                {
                    syncObj = new object();
                    dictSyncObjects.TryAdd(login, syncObj);
                }
            }
            return syncObj;
        }


        /// <summary>
        /// Uses the list when it is loaded; otherwise it counts rows in the database without
        /// loading the cache, after releasing syncUsers.
        /// </summary>
        public int Count
        {
            get
            {
                lock (syncUsers)
                {
                    if (listUsersCache != null)
                    {
                        return listUsersCache.Count;
                    }
                }
                using var scope = _serviceProvider.CreateScope();
                using var db = scope.ServiceProvider.GetRequiredService<UserAccessContext>();
                {
                    return db.UserAccount.Count();
                }
            }
        }
        /// <summary>
        /// Loads the cache on first call while holding syncUsers, so concurrent callers wait for
        /// one load instead of querying twice. The result holds copies, so callers can change them
        /// without touching the cache.
        /// </summary>
        public List<UserAccount> GetUsers()
        {
            lock (syncUsers)
            {
                if (listUsersCache == null)
                {
                    using var scope = _serviceProvider.CreateScope();
                    using var db = scope.ServiceProvider.GetRequiredService<UserAccessContext>();
                    {
                        InitCache(db);
                    }
                }

                List<UserAccount> listUsers;
                listUsers = new List<UserAccount>(listUsersCache.Count);

                // Capacity equals the cached count, so an empty table gives an empty list and the
                // loop is skipped.
                if (listUsers.Capacity > 0)
                {
                    foreach (var user in listUsersCache)
                    {
                        listUsers.Add(new UserAccount(user));
                    }
                }
                return listUsers;
            }
        }



        /// <summary>
        /// With useCache, a dictionary hit refreshes the cached instance's runtime values and
        /// returns a copy; onlyCache turns a miss into null. Otherwise the account is read from the
        /// database and stored in the dictionary, even when useCache is false, but is not added to
        /// the list.
        /// </summary>
        public UserAccount? GetUser(string login, bool onlyCache = false, bool useCache = true)
        {
            if (string.IsNullOrEmpty(login))
            {
                throw new ArgumentNullException("login");
            }
            UserAccount? user = null;

            if (useCache)
            {
                lock (syncUsers)
                {
                    if (dictUsersCache.ContainsKey(login))
                    {
                        user = dictUsersCache[login];
                        // A null value stored under the login is returned as null without a
                        // database read.
                        if (user == null)
                        {
                            return null;
                        }
                        ProcessCacheData(user, true);

                        return new UserAccount(user);
                    }
                    else if (onlyCache)
                    {
                        return null;
                    }
                }
            }
            if (user == null)
            {
                using var scope = _serviceProvider.CreateScope();
                using var db = scope.ServiceProvider.GetRequiredService<UserAccessContext>();
                {
                    user = GetUser(db, login);
                }
            }
            if (user != null)
            {
                lock (syncUsers)
                {
                    // Overwrites any entry, so after a read with useCache false the dictionary
                    // holds the freshly read instance.
                    if (dictUsersCache.ContainsKey(login))
                    {
                        dictUsersCache[login] = user;
                    }
                    else
                    {
                        dictUsersCache.TryAdd(login, user);
                    }
                }
                user = new UserAccount(user);
            }
            return user;
        }


        /// <summary>
        /// Returns tzc_err_License for any restriction failure, tzc_err_UserExists when the login
        /// is already cached or stored, and otherwise inserts the account and copies the stored
        /// values back into the caller's object.
        /// </summary>
        public TzCommandError NewUser(UserAccount user, bool checkRestriction = true)
        {
            if (user == null)
            {
                throw new ArgumentNullException("user");
            }
            if (string.IsNullOrEmpty(user.login))
            {
                throw new ArgumentNullException("user.login");
            }
            // A non-empty licenseName means the account uses a group license; the flag is derived
            // here rather than trusted from the caller.
            user.useGroupLicense = !string.IsNullOrEmpty(user.licenseName);
            if (checkRestriction && CheckRestriction(user) != 0)
            {
                return TzCommandError.tzc_err_License;
            }
            using var scope = _serviceProvider.CreateScope();
            using var db = scope.ServiceProvider.GetRequiredService<UserAccessContext>();
            {
                // This lookup also puts the account into the dictionary when it is already in the
                // database.
                UserAccount userAcc = GetUser(user.login, false, true);
                if (userAcc != null)
                {
                    return TzCommandError.tzc_err_UserExists;
                }
                db.UserAccount.Add(user);
                db.SaveChanges();
                userAcc = db.UserAccount.Find(user.login);
                if (userAcc == null)
                {
                    throw new Exception("UserAccount '" + user.login + "' not exists");
                }
                // Stores the caller's runtime values under the new login so later reads return
                // them.
                this.ProcessCacheData(user, false, true);
                UserGroup userGroup = db.UserGroup.Find(userAcc.userGroupName);
                if (userGroup != null)
                {
                    userAcc.sar = userGroup.sar;
                }


                lock (syncUsers)
                {
                    user.Import(userAcc);

                    // The new account enters the caches only when the list is loaded; otherwise
                    // the next full load or GetUser picks it up.
                    if (listUsersCache != null)
                    {
                        userAcc = new UserAccount(userAcc);
                        listUsersCache.Add(userAcc);
                        dictUsersCache.TryAdd(user.login, userAcc);
                    }
                }
            }
            return TzCommandError.tzc_err_None;
        }
        /// <summary>
        /// Writes only the columns chosen by updFilter, returns the specific restriction error for
        /// active accounts, and then refreshes the caller's object and the cached list entry from
        /// the database.
        /// </summary>
        public TzCommandError SaveUser(UserAccount user, TzFilter updFilter = null, bool checkRestriction = true)
        {
            if (user == null)
            {
                throw new ArgumentNullException("user");
            }
            if (string.IsNullOrEmpty(user.login))
            {
                throw new ArgumentNullException("user.login");
            }

            if (updFilter == null)
            {
                TzTableInfo tableInfo = TzTableProvider.Instance[TzTable.tzt_UserAccount];
                // XOR removes login and password from the primary filter, so by default every
                // other primary column is written and the password is left as stored.
                updFilter = tableInfo.FilterPrimary.All ^ TzUserAccountFilter.login ^ TzUserAccountFilter.password;
            }
            else
            {
                // A caller-supplied filter always also writes the group name and license name.
                updFilter |= TzUserAccountFilter.userGroupName | TzUserAccountFilter.licenseName;
            }

            bool useGroupLicense = !string.IsNullOrEmpty(user.licenseName);
            // When the license name decides a different group-license flag than the account has,
            // the flag is corrected and added to the written columns.
            if (useGroupLicense != user.useGroupLicense)
            {
                user.useGroupLicense = useGroupLicense;
                updFilter |= TzUserAccountFilter.useGroupLicense;
            }
            if (!user.isInactive && checkRestriction)
            {
                TzCommandError err = CheckRestriction(user);
                if (err != TzCommandError.tzc_err_None)
                {
                    return err;
                }
            }
            // syncTime is stamped with local time through the helper before the database write.
            user.syncTime = TzIxtaVikHelper.SqlDateTime(DateTime.Now);

            using var scope = _serviceProvider.CreateScope();
            using var db = scope.ServiceProvider.GetRequiredService<UserAccessContext>();
            {
                // onlyCache is false here. An account in the database but not in the dictionary
                // is read from the database.
                UserAccount userAcc = GetUser(user.login, false, true);
                if (userAcc == null)
                {
                    throw new Exception("UserAccount '" + user.login + "' not exists");
                }

                // Clearing the navigation on both objects keeps attaching userAcc from adding a
                // UserGroup to this context.
                user.UserGroup = null;
                userAcc.Import(user, updFilter);
                userAcc.UserGroup = null;

                // Modified marks every property, so columns outside updFilter are written with the
                // values of the copy returned by GetUser.
                db.Entry(userAcc).State = EntityState.Modified;
                db.SaveChanges();
                this.ProcessCacheData(user, false, true);

                // Re-reads from this context so the caller and the cached entry receive the stored
                // values plus runtime data and sar.
                userAcc = GetUser(db, user.login);
                lock (syncUsers)
                {
                    user.Import(userAcc);
                    if (listUsersCache != null)
                    {
                        // When list and dictionary share this instance, as after InitCache or
                        // NewUser, the Import also updates the dictionary entry.
                        UserAccount cachedUser = listUsersCache.Find(u => u.login.EqualNoCase(user.login));
                        if (cachedUser != null)
                        {
                            cachedUser.Import(userAcc);
                        }
                    }
                }
            }
            return TzCommandError.tzc_err_None;
        }

        /// <summary>
        /// Throws when the login is not in the database or when no other active account in the
        /// Administrator group would remain. The runtime values and cached entries go only after
        /// SaveChanges succeeds; the GetLock object stays.
        /// </summary>
        public void DeleteUser(UserAccount user)
        {
            if (user == null)
            {
                throw new ArgumentNullException("user");
            }
            if (string.IsNullOrEmpty(user.login))
            {
                throw new ArgumentNullException("user.login");
            }

            using var scope = _serviceProvider.CreateScope();
            using var db = scope.ServiceProvider.GetRequiredService<UserAccessContext>();
            {
                UserAccount userAcc = db.UserAccount.Find(user.login);

                if (userAcc == null)
                {
                    throw new Exception("UserAccount '" + user.login + "' not exists");
                }

                // Example: if the only active Administrator member is this login, Any returns
                // false and the delete is refused.
                if (!db.UserAccount.Any(x => x.login != user.login && x.userGroupName == "Administrator" && !x.isInactive))
                {
                    throw new Exception(TzLocalization.GetEnumText(TzCommandError.tzc_err_AdminUserMustExists, false));
                }

                db.UserAccount.Remove(userAcc);
                db.SaveChanges();
                this.ProcessCacheData(user, false, false, true);
                lock (syncUsers)
                {
                    // The dictionary is cleaned whether or not the list is loaded, so an entry
                    // added by GetUser before a full load is removed too.
                    if (listUsersCache != null)
                    {
                        UserAccount cachedUser = listUsersCache.Find(u => u.login.EqualNoCase(user.login));
                        if (cachedUser != null)
                        {
                            listUsersCache.Remove(cachedUser);
                        }
                    }
                    if (dictUsersCache.ContainsKey(user.login))
                    {
                        dictUsersCache.TryRemove(user.login, out userAcc);
                    }
                }
            }
            return;
        }


        /// <summary>
        /// Removes every account without the administrator check of DeleteUser. Runtime values are
        /// cleared first, then the rows, then the account caches; per-login locks stay.
        /// </summary>
        public void DeleteAll()
        {
            lock (syncCache)
            {
                dictCacheData.Clear();
            }
            using var scope = _serviceProvider.CreateScope();
            using var db = scope.ServiceProvider.GetRequiredService<UserAccessContext>();
            {
                // RemoveRange enumerates the set, so every account row is loaded before being
                // marked for deletion.
                db.UserAccount.RemoveRange(db.UserAccount);
                db.SaveChanges();
                ClearCache();
            }
        }


        /// <summary>
        /// Only updates accounts in the loaded list; dictionary entries fetched singly by GetUser
        /// keep their old sar until reread.
        /// </summary>
        public void RefreshSar(UserGroup userGroup)
        {
            lock (syncUsers)
            {
                if (listUsersCache != null)
                {
                    foreach (UserAccount user in listUsersCache)
                    {
                        if (user.userGroupName.EqualNoCase(userGroup.name))
                        {
                            user.sar = userGroup.sar;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Drops both account caches so the next GetUsers reloads; runtime values such as login try
        /// counts are kept.
        /// </summary>
        public void ClearCache()
        {
            lock (syncUsers)
            {
                listUsersCache = null;
                dictUsersCache.Clear();
            }
        }

        /// <summary>
        /// Inactive accounts pass unchecked. Each limit is checked by counting current accounts and
        /// adding one when IsValueIncreased says this save adds the user to that count.
        /// </summary>
        TzCommandError CheckRestriction(UserAccount user)
        {
            if (user.isInactive)
            {
                return TzCommandError.tzc_err_None;
            }
            string fileName = TzLicenseManager.GetFileNameByGroup(user.licenseName);
            // The license file resolved from the account's license name must not be the plain
            // license.lic; such a setting is rejected before the license is loaded.
            if ("license.lic".ToLower().Trim() == fileName.ToLower().Trim())
            {
                return TzCommandError.tzc_err_InvalidLicenseSettings;
            }
            TzLicenseInstance license = new TzLicenseInstance(fileName);

            // Calls GetUsers, so a restriction check loads the full cache if it is not loaded yet.
            List<TzDataRow> listUsers = GetUsers().Select(u => u.Row).ToList();
            TzUserAccountLicenseItem licUserItem = license.AllLicenseItems[TzLicenseItemType.tz_li_Users] as TzUserAccountLicenseItem;

            if (user.isObbenixUser)
            {
                int numberOfUsers = licUserItem.GetCount(license.GroupName, listUsers);
                if (IsValueIncreased(user, TzUserAccountFilter.isObbenixUser, license.GroupName))
                {
                    numberOfUsers++;
                }
                // A RestrictionCount of zero or less means no limit here. Example: limit 5 with 5
                // counted and a new user gives 6, which exceeds 5 and fails.
                if (licUserItem.RestrictionCount > 0 && numberOfUsers > licUserItem.RestrictionCount)
                {
                    return TzCommandError.tzc_err_License;
                }
            }
            // Web users are not counted when the users item reports IsTopalino; the count uses the
            // account's license name, while the user count uses the license's group name.
            if (user.isWebUser && !licUserItem.IsTopalino)
            {
                int numberOfWebUsers = licUserItem.GetWebUsersCount(user.licenseName, listUsers);
                if (IsValueIncreased(user, TzUserAccountFilter.isWebUser, license.GroupName))
                {
                    numberOfWebUsers++;
                }

                TzWebUserPackage licWebUserItem = license.AllLicenseItems[TzLicenseItemType.tz_li_WebUserPackage] as TzWebUserPackage;

                // There is no zero guard here, so a TotalWebUserCount of 0 allows no web users.
                if (numberOfWebUsers > licWebUserItem.TotalWebUserCount)
                {
                    return TzCommandError.tzc_err_WebUsersLimit;
                }
            }

            // Accounts that are also Obbenix users are not counted as API users.
            if (user.isAPIUser && !user.isObbenixUser)
            {
                int numberOfApiUsers = licUserItem.GetApiUsersCount(user.licenseName, listUsers);
                if (IsValueIncreased(user, TzUserAccountFilter.isAPIUser, license.GroupName))
                {
                    numberOfApiUsers++;
                }

                TzApiUser licApiUserItem = license.AllLicenseItems[TzLicenseItemType.tz_li_ApiUser] as TzApiUser;

                if (numberOfApiUsers > licApiUserItem.RestrictionCount)
                {
                    return TzCommandError.tzc_err_UsersLimit;
                }
            }

            return TzCommandError.tzc_err_None;
        }

        /// <summary>
        /// True only when the account is active with the flag set and the stored version is
        /// missing, inactive, in another license group or without the flag. Example: an active web
        /// user moved from group A to B gives true because the stored licenseName is A.
        /// </summary>
        public bool IsValueIncreased(UserAccount user, Enum valueEnum, string groupName)
            // valueEnum - is<type>User
        {
            if (user.isInactive)
            {
                return false;
            }
            if (!user.Row[valueEnum].BooleanValue)
            {
                return false;
            }

            // Reads the stored state through the cache or database, so this must run before the
            // new values are saved.
            UserAccount oldUserAcc = GetUser(user.login, false, true);

            if (oldUserAcc == null)
            {
                return true;
            }
            if (oldUserAcc.isInactive)
            {
                return true;
            }
            if (!oldUserAcc.Row[TzUserAccountFilter.licenseName].StringTrimValue.EqualNoCase(groupName))
            {
                return true;
            }
            if (!oldUserAcc.Row[valueEnum].BooleanValue)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Rejects logins longer than the login column's maxSymbols before querying. A found
        /// account gets its runtime values, creating an empty entry if none exists, and its group's
        /// sar; the returned entity belongs to the passed context.
        /// </summary>
        UserAccount? GetUser(UserAccessContext db, string login)
        {
            TzUserAccountDataRow user = new TzUserAccountDataRow();
            int maxLen = user[TzUserAccountFilter.login].maxSymbols;
            {
                if (login.Length > maxLen)
                {
                    throw new ObbenixException(string.Format("Login length is too long. Login: {0}. Maximum length: {1}", login, maxLen), TzCommandError.tzc_err_IncorrectLogin);
                }
            }
            UserAccount userAcc = db.UserAccount.Find(login);
            if (userAcc != null)
            {
                ProcessCacheData(userAcc, true, false);
                UserGroup gr = db.UserGroup.Find(userAcc.userGroupName);
                if (gr != null)
                {
                    userAcc.sar = gr.sar;
                }
            }
            return userAcc;
        }

        /// <summary>
        /// Holds values kept per login in memory apart from the account cache; loginTryCount starts
        /// at 0.
        /// </summary>
        internal class CacheData
        {
            public Guid currClientGUID;
            public DateTime useClientTime;    //on mssql 2005 with WinVista and Win7 can have problems - Unhandled exception - use SqlDateTime.MinValue from System.Data.SqlTypes
            public DateTime loginTryTime;
            public int loginTryCount;
            public CacheData()
            {
                currClientGUID = Guid.Empty;
                // Both times default to the SQL minimum instead of DateTime.MinValue so they stay
                // inside the SQL Server datetime range.
                useClientTime = SqlDateTime.MinValue.Value;
                loginTryTime = SqlDateTime.MinValue.Value;
            }
        }
    }
}
