/*
 * Opens and tracks SQL connections for one network client, and keeps process-wide caches that
 * record which master user accounts and user groups exist in each database, together with their
 * IDs there. Report DataSets, the client and user-client caches, the per-database ID dictionaries
 * and the sync stamp are static and shared by every instance; the open connections and the current
 * DB belong to each instance. InitCacheBegin has to run first: it resets the caches, migrates the
 * master contexts, makes sure the system groups exist and checks license data. After that, InitSQL
 * opens or reuses a connection for a database, pushes newer master data into it through MasterSync
 * and resolves the user ID, and DoneSQL closes every connection. Users and groups are copied into
 * a database on demand by GetUserOrCreate and GetUserGroupOrCreate, which register the new row IDs
 * through UseUser and UseUserGroup.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Linq;
using System.Data.SqlTypes;
using System.Data;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using JalraRex.MasterDB;
using Microsoft.Extensions.DependencyInjection;
using Obbenix.Fa.BuildingBlocks.Application.Infrastructure;
using JalraRex.Utils.Helpers;
using Microsoft.Data.SqlClient;
using IxtaVik;

namespace JalraRex
{
    /// <summary>
    /// Each instance adds itself to its client's SqlHelpers list when it is built and removes
    /// itself in Dispose, so the client can reach every helper it has open.
    /// </summary>
    public class TzSQLHelper : IDisposable
    {
        /// <summary>
        /// Reads an XML-serialized DataSet from the given path once and caches it under a
        /// case-insensitive key, so later calls get the same DataSet instance and any change one
        /// caller makes is seen by all. The whole lookup-or-load runs inside syncReportsCache
        /// because the plain Dictionary is not thread-safe. If ReadXml throws, nothing is added, so
        /// the next call tries the file again.
        /// </summary>
        internal static DataSet GetReport(string index)
        {
            DataSet retVal = null;
            lock (syncReportsCache)
            {
                if (dictReports.ContainsKey(index)) retVal = dictReports[index];
                else
                {
                    retVal = new DataSet();
                    retVal.ReadXml(index, XmlReadMode.Auto);
                    dictReports.Add(index, retVal);
                }
            }
            return retVal;
        }

        /// <summary>
        /// A fresh Guid per helper instance, set once at construction and never changed afterwards.
        /// </summary>
        public Guid ID { get; private set; } = Guid.NewGuid();


        internal DBCache dbCache => DBCache;


        internal SqlServerCache serverCache => _serverCache;

        /// <summary>
        /// Replaced with a new, empty cache on every InitCacheBegin; it is null until the first
        /// initialization.
        /// </summary>
        internal static UserClientsCache userClientCache = null;
        private static SqlServerCache _serverCache = new SqlServerCache();
        /// <summary>
        /// The comparer is case-insensitive, so "Report.xml" and "report.xml" resolve to one cached
        /// DataSet.
        /// </summary>
        private static Dictionary<string, DataSet> dictReports = new Dictionary<string, DataSet>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Maps database ID to a login dictionary, and each login to DictData holding the user's
        /// row ID in that database, the dbID and the last synced time. The inner dictionaries are
        /// created case-insensitive in UseUser. A login appears under a database only after UseUser
        /// has registered it, and FindUser returns null for any login not listed here.
        /// </summary>
        private static ConcurrentDictionary<string, Dictionary<string, DictData>> dictDBUserIDs = new ConcurrentDictionary<string, Dictionary<string, DictData>>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Same shape as dictDBUserIDs, keyed by user group name instead of login; entries are
        /// added and removed by UseUserGroup.
        /// </summary>
        private static ConcurrentDictionary<string, Dictionary<string, DictData>> dictDBUserGroupIDs = new ConcurrentDictionary<string, Dictionary<string, DictData>>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Every primary column of the User table, with ID and Syncronized toggled off by XOR
        /// against All. Used as the update column set, so row updates never write the ID;
        /// MasterSync and RefreshUsers OR Syncronized back in.
        /// </summary>
        private static TzFilter _updUserFilter = TzTableProvider.Instance[TzTable.User].FilterPrimary.All ^ TzUserAccountFilter.ID ^ TzUserAccountFilter.Syncronized;
        /// <summary>
        /// Every primary column of the UserGroup table with UserGroupID toggled off, so group
        /// updates keep the row's ID.
        /// </summary>
        private static TzFilter _updUserGroupFilter = TzTableProvider.Instance[TzTable.UserGroup].FilterPrimary.All ^ TzUserGroupFilter.UserGroupID;
        private JalraRex.MasterDB.UserAccountService userService;
        private JalraRex.MasterDB.UserGroupService userGroupService;
        /// <summary>
        /// Set once per InitCacheBegin (passed through SqlDateTime so it fits SQL datetime
        /// precision) and given to every user or group that RefreshUsers or RefreshUserGroups adds
        /// to the master store, so all of them share one stamp per initialization. Stays at
        /// DateTime.MinValue until the first init.
        /// </summary>
        private static DateTime _syncTime = DateTime.MinValue;
        /// <summary>
        /// Commands listed here skip InitSQL's check-needed, update-needed and inactive-database
        /// checks; the static constructor fills it.
        /// </summary>
        private static HashSet<TzCommand> allowCommands = null;
        /// <summary>
        /// Serializes reads of the master user and group lists and the whole RefreshUsers and
        /// RefreshUserGroups loops.
        /// </summary>
        private static readonly Object syncObj = new Object();

        /// <summary>
        /// Lock objects exposed for the shared caches; in this class, only GetReport takes one of
        /// them (syncReportsCache).
        /// </summary>
        public readonly static Object syncListClients = new Object();
        public readonly static Object syncDictNums = new Object();
        public readonly static Object syncClientDataCache = new Object();
        public readonly static Object syncUserClientsCache = new Object();
        public readonly static Object syncDBCache = new Object();
        public readonly static Object syncLocalizationCache = new Object();
        public readonly static Object syncReportsCache = new Object();

        static TzSQLHelper()
        {
            allowCommands = new HashSet<TzCommand>() { TzCommand.SetClient, TzCommand.ProductInfo1, TzCommand.WhoAmI, TzCommand.GetNextNumber, TzCommand.GetNextNumbers, TzCommand.SetNextNumber, TzCommand.GetDate, TzCommand.Info, TzCommand.GetTime, TzCommand.SetLocLanguageFID, TzCommand.ESTest, TzCommand.InitAuditor, TzCommand.CloseClient };
        }

        public static DBCache DBCache { get; } = new DBCache();

        private static ClientCache _clientCache;

        /// <summary>
        /// Every assignment, including the reset in InitCacheBegin, raises OnClientCacheChanged
        /// with the new cache as sender, on the thread that assigns it.
        /// </summary>
        public static ClientCache InternalClientCache
        {
            get
            {
                return _clientCache;
            }
            set
            {
                _clientCache = value;
                OnClientCacheChanged?.Invoke(_clientCache, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Looks up the connection for the current DBID in this helper's map. Returns null when no
        /// DB is set (for example after DoneSQL clears DB) or when no connection has been stored
        /// for it yet.
        /// </summary>
        public ObbenixSqlConnection ObbenixSqlConnection
        {
            get
            {
                if (DBID != null && _obbenixConnections.ContainsKey(DBID))
                    return _obbenixConnections[DBID];
                return default(ObbenixSqlConnection);
            }
        }

        public TzNetClient TZ_CI { get; }

        public IxtaVik.ObbenixInstance settings => TZ_CI.InstanceSettings;

        public JalraRex.MasterDB.UserAccountService UserService => userService;

        public JalraRex.MasterDB.UserGroupService UserGroupService => userGroupService;

        public UserClientsCache UserClientCache => userClientCache;

        public ClientCache ClientCache => _clientCache;

        /// <summary>
        /// Builds a new TzFilter from the static template on every read, so callers change their
        /// own instance when they OR in extra columns.
        /// </summary>
        public TzFilter UpdUserFilter => new TzFilter(_updUserFilter);

        public TzFilter UpdUserGroupFilter => new TzFilter(_updUserGroupFilter);

        /// <summary>
        /// True when the master store had no user accounts at the last InitCacheBegin. It changes
        /// how RefreshUsers flags new users as inactive, and whether InitCacheEnd resets
        /// IsCacheInited.
        /// </summary>
        internal static bool IsInitMode { get; private set; } = false;

        /// <summary>
        /// Set only when InitCacheBegin reaches its end without error. While it is false, InitSQL
        /// opens new connections with a lock delay of zero.
        /// </summary>
        internal static bool IsCacheInited { get; private set; } = false;

        public IxtaVik.ObbenixDB DB { get; private set; }

        public string DBID => DB?.ID;

        public TzDBManager DBM => ObbenixSqlConnection?.DBM;

        /// <summary>
        /// Filled by ObbenixSqlConnection.Init each time InitSQL creates a connection; exposed
        /// through SqlMessage.
        /// </summary>
        private string message;
        public string SqlMessage => message;

        /// <summary>
        /// Read from the type settings when the helper is built. InitSQL passes it as the lock wait
        /// delay unless withoutLock is true or the cache is not initialized.
        /// </summary>
        private int lockDelay = IxtaVik.TzTypesSettings.LockCmdWaitDelay;
        /// <summary>
        /// Recomputed at the start of every InitSQL call and passed to any connection that call
        /// creates.
        /// </summary>
        public bool WithDBLock { get; private set; }

        internal bool ignoreStrongLock { get; set; }

        /// <summary>
        /// object is protected by  lock (syncObj)  { }
        /// </summary>
        public List<UserGroup> UserGroups
        {
            // Asks the service again on every read; the list is returned and used after the lock
            // has been released.
            get
            {
                lock (syncObj)
                {
                    return userGroupService.GetUserGroups();
                }
            }
        }
        /// <summary>
        /// object is protected by  lock (syncObj)  { }
        /// </summary>
        public List<UserAccount> UserAccounts
        {
            // Same pattern as UserGroups: a fresh service query on every read, made while holding
            // syncObj.
            get
            {
                lock (syncObj)
                {
                    return userService.GetUsers();
                }
            }
        }

        /// <summary>
        /// Per-instance map from database ID to open connection, case-insensitive. InitSQL adds an
        /// entry only after the connection's Init succeeds, and DoneSQL removes every entry.
        /// </summary>
        private ConcurrentDictionary<string, ObbenixSqlConnection> _obbenixConnections = new ConcurrentDictionary<string, ObbenixSqlConnection>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Static event, so a handler added once hears about cache swaps made through any instance.
        /// </summary>
        public static event EventHandler OnClientCacheChanged;

        public bool WithMessages { get; set; } = true;


        /// <summary>
        /// Resolves the two master services from a scope that is disposed at once, then keeps using
        /// the resolved services for the helper's whole life. Registration in the client's
        /// SqlHelpers goes through ExecuteThreadSafety, and Dispose undoes it.
        /// </summary>
        public TzSQLHelper(TzNetClient TZ_CI)
        {
            using (var scope = TZ_CI.Server.CreateScope())
            {
                userGroupService = scope.ServiceProvider.GetRequiredService<JalraRex.MasterDB.UserGroupService>();
                userService = scope.ServiceProvider.GetRequiredService<JalraRex.MasterDB.UserAccountService>();
            }
            this.TZ_CI = TZ_CI ?? throw new ArgumentNullException(nameof(TZ_CI));
            this.TZ_CI.ExecuteThreadSafety(x =>
            {
                x.SqlHelpers.Add(this);
            });
        }

        /// <summary>
        /// Clears both static flags; the next InitCacheBegin computes them again.
        /// </summary>
        internal static void Reset()
        {
            IsInitMode = false;
            IsCacheInited = false;
        }

        /// <summary>
        /// Rebuilds all shared state in a fixed order. It stamps the sync time, clears the pools
        /// and caches, migrates the user context and then the automation log context, activates the
        /// master connection, decides init mode, runs the legacy migration if needed, makes sure
        /// the three system groups exist and checks license data. IsCacheInited is set only at the
        /// very end, so any early return leaves it false. Exceptions are logged and returned as
        /// InitCacheEx with their message; they are never rethrown.
        /// </summary>
        internal async Task<IxtaVik.CommandErrorMessage> InitCacheBegin(CancellationToken token)
        {
            CommandErrorMessage commandErrorMessage = new CommandErrorMessage();
            TzServer.LogMessage(null, "InitCache");
            try
            {
                _syncTime = IxtaVik.TzIxtaVikHelper.SqlDateTime(DateTime.Now);

                SqlConnection.ClearAllPools();
                SqlConnection.ClearAllPools();

                // The per-database user and group dictionaries are emptied next, so every
                // database's users and groups must be registered again through UseUser and
                // UseUserGroup before FindUser or FindUserGroup find them.
                dbCache.Clear();

                // Going through the property raises OnClientCacheChanged for the new, empty cache.
                InternalClientCache = new ClientCache();
                userClientCache = new UserClientsCache();

                DBLocker.Clear();
                dictDBUserIDs.Clear();
                dictDBUserGroupIDs.Clear();

                using (var scope = TZ_CI.Server.CreateScope())
                {
                    MasterDbInfo masterDbInfo = scope.ServiceProvider.GetRequiredService<MasterDbInfo>();
                    UserAccessContext userContext = scope.ServiceProvider.GetRequiredService<JalraRex.MasterDB.UserAccessContext>();

                    TzServer.LogMessage(null, "User DB context migration");
                    // The token is checked again after each migration, so a cancellation that did
                    // not stop the call still ends the sequence with TzCommandError.Cancel before
                    // the next step starts.
                    await userContext.Database.MigrateAsync(token);
                    if (token.IsCancellationRequested)
                    {
                        commandErrorMessage.Error = TzCommandError.Cancel;
                        return commandErrorMessage;
                    }
                    RenvaVex.DB.AutomationLogContext automationLogContext = scope.ServiceProvider.GetRequiredService<RenvaVex.DB.AutomationLogContext>();
                    TzServer.LogMessage(null, "Automation DB context migration");
                    await automationLogContext.Database.MigrateAsync(token);
                    if (token.IsCancellationRequested)
                    {
                        commandErrorMessage.Error = TzCommandError.Cancel;
                        return commandErrorMessage;
                    }

                    // Activation comes after both migrations have run, and before the user count
                    // below reads from the user context.
                    masterDbInfo.Activate(TzServer.Instance.Settings.Current.DBSettings.MasterDb.BuildSqlConnectionString(TzServer.Instance.Settings));
                    // An empty UserAccount table puts the whole process into init mode, which is
                    // what triggers the legacy migration that follows.
                    IsInitMode = userContext.UserAccount.Count() == 0;

                    if (IsInitMode)
                    {
                        TzServer.LogMessage(null, "Users count is '0'");
                        // The legacy migration runs only in init mode and only when the old master
                        // DB file is present. It starts the migrator executable next to the
                        // application with the settings folder, instance folder and instance name
                        // as arguments.
                        if (File.Exists(IxtaVik.TzTypesSettings.MasterDBFilePath))
                        {
                            TzServer.LogMessage(null, $"Try to migate. Run SQL CE migrator");

                            var instanceFolder = IxtaVik.TzTypesSettings.AppDataDirectory;
                            var commonfolder = IxtaVik.TzTypesSettings.GetCommonAppRoot();
                            var instance = TZ_CI.Server.Settings.Current.Name;
                            // An empty instance name is replaced by a single space, so the
                            // --instance argument still carries a value.
                            if (string.IsNullOrEmpty(instance))
                                instance = " ";
                            var migratorPath = System.IO.Path.Combine(IxtaVik.TzTypesSettings.AppPath, "Obbenix.SqlCe.Migration.exe");

                            if (File.Exists(migratorPath))
                            {
                                var start = Process.Start(new ProcessStartInfo
                                {
                                    FileName = migratorPath,
                                    ArgumentList = { $"--settingsFolder={commonfolder}", $"--instanceFolder={instanceFolder}", $"--instance={instance}" },
                                    UseShellExecute = false, // To redirect output, UseShellExecute must be false
                                    RedirectStandardOutput = true,
                                    RedirectStandardError = true
                                });
                                // Read the error stream in the background and the output stream first, then wait
                                var errorTask = start.StandardError.ReadToEndAsync();
                                // Draining stderr in the background while reading stdout, both
                                // before WaitForExit, keeps the child process from blocking on a
                                // full pipe buffer.
                                string output = start.StandardOutput.ReadToEnd();
                                start.WaitForExit();
                                string errorOutput = await errorTask;
                                int exitCode = start.ExitCode;
                                TzServer.LogMessage(null, $"Migration log:{Environment.NewLine}{output}{Environment.NewLine}{errorOutput}{Environment.NewLine}Migration exit code: {exitCode}");

                                // On exit code 0 the legacy file is renamed with a .bak suffix, so
                                // the File.Exists check above fails on later inits and the
                                // migrator does not run again. A failed rename is only logged,
                                // which means the next init in init mode would run the migrator
                                // once more.
                                if (exitCode == 0)
                                {
                                    var destination = IxtaVik.TzTypesSettings.MasterDBFilePath + ".bak";
                                    TzServer.LogMessage(null, "Rename MasterDB to (" + IxtaVik.TzTypesSettings.MasterDBFilePath + ")");
                                    try
                                    {
                                        File.Move(IxtaVik.TzTypesSettings.MasterDBFilePath, destination);
                                    }
                                    catch (Exception err)
                                    {
                                        TzServer.LogMessage(null, $"Renaming failed \n {err}");
                                    }
                                }
                            }
                            else
                            {
                                TzServer.LogMessage(null, "Migration app does not exist");
                            }

                        }
                        else
                        {
                            TzServer.LogMessage(null, $"Legacy MasterDb file does not exist ({TzTypesSettings.MasterDBFilePath})");
                        }
                    }

                    // Each of the three system groups is created in the master store only when it
                    // is missing, with a localized description, isSystem set and a rights string
                    // built by SaR. The first creation that fails returns at once; later groups
                    // are not created and IsCacheInited stays false.
                    if (UserGroupService.GetUserGroup("Administrator", false, true) == null)
                    {
                        UserGroup newUserGroup = new UserGroup();
                        newUserGroup.name = "Administrator";
                        newUserGroup.description = TzLocalization.CreateText(534200, "System Account. Noneditable. Full access to database");
                        newUserGroup.isSystem = true;
                        SaR sar = new SaR(); sar.SetAdminRights();
                        newUserGroup.sar = sar.SarToString();
                        commandErrorMessage.Error = UserGroupService.NewUserGroup(newUserGroup);
                        if (commandErrorMessage.Error != TzCommandError.Okay)
                            return commandErrorMessage;
                    }
                    if (UserGroupService.GetUserGroup("Power User", false, true) == null)
                    {
                        UserGroup newUserGroup = new UserGroup();
                        newUserGroup.name = "Power User";
                        newUserGroup.description = TzLocalization.CreateText(534201, "System Account. Limited access to database. Full access to database but deletion of data");
                        newUserGroup.isSystem = true;
                        SaR sar = new SaR(); sar.SetPowerUserRights();
                        newUserGroup.sar = sar.SarToString();
                        commandErrorMessage.Error = UserGroupService.NewUserGroup(newUserGroup);
                        if (commandErrorMessage.Error != TzCommandError.Okay)
                            return commandErrorMessage;
                    }
                    if (UserGroupService.GetUserGroup("Guest", false, true) == null)
                    {
                        UserGroup newUserGroup = new UserGroup();
                        newUserGroup.name = "Guest";
                        newUserGroup.description = TzLocalization.CreateText(534202, "System Account. Limited access to database. User can only view data");
                        newUserGroup.isSystem = true;
                        SaR sar = new SaR(); sar.SetGuestRights();
                        newUserGroup.sar = sar.SarToString();
                        commandErrorMessage.Error = UserGroupService.NewUserGroup(newUserGroup);
                        if (commandErrorMessage.Error != TzCommandError.Okay)
                            return commandErrorMessage;
                    }

                    // A failed license check returns before IsCacheInited is set; IsInitMode is
                    // passed in so the check knows the master store started empty.
                    LicenseDataService licenseDataService = scope.ServiceProvider.GetRequiredService<JalraRex.MasterDB.LicenseDataService>();
                    commandErrorMessage.Error = EncryptedLicenseDataManager.CheckData((ILicenseDataService)licenseDataService, IsInitMode);
                    if (commandErrorMessage.Error != TzCommandError.Okay)
                        return commandErrorMessage;
                    IsCacheInited = true;
                }
            }
            catch (Exception err)
            {
                // Any exception, including one thrown during migration, ends here: it is logged
                // and reported as InitCacheEx with the exception text.
                TzServer.LogException(null, err, false);
                commandErrorMessage.Message = err.Message;
                commandErrorMessage.Error = TzCommandError.InitCacheEx;
                return commandErrorMessage;
            }
            return commandErrorMessage;
        }
        /// <summary>
        /// Undoes IsCacheInited only when both flags hold. For example, init mode with an error
        /// gives false, while a non-init run with an error keeps the flag as it was. The
        /// non-short-circuit &amp; gives the same result as &amp;&amp; because both sides are plain
        /// bools.
        /// </summary>
        internal void InitCacheEnd(bool hasError)
        {
            if (IsInitMode & hasError)
                IsCacheInited = false;
        }

        /// <summary>
        /// Builds the first administrator account from the Administrator group, which
        /// InitCacheBegin creates when it is missing; GetUserGroup returning null here would fail
        /// on administrator.name. The web flag is set on a hosting environment, or whenever the
        /// cloud-hosting environment variable exists with any value. The hash input is the
        /// lowercased login followed by a suffix that is non-empty only on a hosting environment,
        /// and it is salted with a newly generated salt.
        /// </summary>
        internal TzCommandError CreateTopUser()
        {
            var inCloudProduction = System.Environment.GetEnvironmentVariable("OBBENIX_CLOUD_HOSTING", EnvironmentVariableTarget.Process) != null;

            bool isWeb = TzTypesSettings.IsHostingEnvironment || inCloudProduction;

            UserGroup administrator = userGroupService.GetUserGroup("Administrator", false, true);

            UserAccount newUser = new UserAccount();
            newUser.login = "TopUser";
            newUser.name = "TopUser";
            newUser.userGroupName = administrator.name;
            newUser.salt = TzUtils.generateSalt();
            var pwFromWatchdogService = TzTypesSettings.IsHostingEnvironment ? "TopUser" : String.Empty;
            newUser.passHash = TzUtils.getHashSHA256(newUser.login.ToLower() + pwFromWatchdogService, newUser.salt);
            newUser.syncTime = IxtaVik.TzIxtaVikHelper.SqlDateTime(DateTime.Now);
            newUser.sar = administrator.sar;
            newUser.isAutoAssign = true;
            newUser.isWebUser = isWeb;
            newUser.currLocLanguageFID = TzTypesSettings.ProductLanguageFID;
            return userService.NewUser(newUser, true);
        }

        /// <summary>
        /// Works only on master users that are auto-assign and active; with none, it returns Okay
        /// and does nothing. It first makes sure those users and the system groups exist in dbID,
        /// then builds one UserClient row per user and client pair, so 2 users and 3 client GUIDs
        /// give 6 rows. A failure from bllSetUsedClient is logged and turned into Okay.
        /// </summary>
        internal TzCommandError AssignClients(string dbID, List<Guid> clientGuids)
        {
            TzCommandError err = TzCommandError.Okay;
            var users = UserAccounts.Where(u => u.isAutoAssign && !u.isInactive).ToList();
            if (users.Count == 0)
                return err;
            err = CreateGroupsAndUsers(dbID, users.Select(u => u.login).ToList());
            if (err != TzCommandError.Okay)
                return err;
            if (clientGuids.Count > 0)
            {
                using (var dsUserClientCache = new DataSet())
                {
                    var tbUserClient = dsUserClientCache.Tables.Add("UserClient");
                    tbUserClient.Columns.Add("userLogin", typeof(string));
                    tbUserClient.Columns.Add("userGroupName", typeof(string));
                    tbUserClient.Columns.Add("clientGUID", typeof(Guid));

                    foreach (var u in users)
                        foreach (var cGUID in clientGuids)
                            tbUserClient.Rows.Add(u.login, u.userGroupName, cGUID);
                    err = TZ_CI.bllSetUsedClient(dsUserClientCache);
                    if (err != TzCommandError.Okay)
                    {
                        TzServer.LogMessage("AssignClients", $"Cannot assign client to user. Reason {err}");
                        err = TzCommandError.Okay;
                    }
                }
            }
            return err;
        }

        /// <summary>
        /// Removes every cached trace of a database: each user's registration under dbID (master
        /// records kept, because deleteMaster is false), each group registration, and every
        /// user-client and client row whose dbName matches dbID case-insensitively. The logins
        /// out-list holds each affected login once. Users are removed before groups while the group
        /// registrations still exist.
        /// </summary>
        internal void CleanCache(string dbID, out List<string> logins)
        {
            logins = new List<string>();
            foreach (var u in GetDBUsersByDBID(dbID))
            {
                DeleteUser(u.login, dbID, null, false);
                if (!logins.Contains(u.login))
                {
                    logins.Add(u.login);
                }
            }
            foreach (var ug in GetDBUserGroupsByDBID(dbID))
            {
                DeleteUserGroup(ug.name, dbID, null, false);
            }
            var rowsUserClient = UserClientCache.Where(uc => TzIxtaVikHelper.EqualNoCase(dbID, uc[TzUserClientFrnFilter.dbName].StringTrimValue, false)).ToList();
            UserClientCache.Delete(rowsUserClient);
            var rowsClient = ClientCache.Clients.Where(c => TzIxtaVikHelper.EqualNoCase(dbID, c[TzClientFrnFilter.dbName].StringTrimValue, false)).ToList();
            ClientCache.Delete(rowsClient);
        }


        /// <summary>
        /// Returns a snapshot array, so later InitSQL or DoneSQL calls do not change what the
        /// caller holds.
        /// </summary>
        public ObbenixSqlConnection[] GetObbenixConnections()
        {
            return _obbenixConnections.Values.ToArray();
        }

        /// <summary>
        /// Picks the database, opens or reuses its connection, and makes it current. The database
        /// is the given db, else the one for dbID, else the one for the client GUID and then the
        /// login; none found gives NotLicensed. For external clients, the database state checks run
        /// first, then master changes are pushed and the user is resolved into TZ_CI.UserID (-1
        /// when not found). Exceptions are logged and rethrown, and the END trace is always
        /// written.
        /// </summary>
        public TzCommandError InitSQL(IxtaVik.ObbenixDB db = null, string dbID = null, bool getUser = true, bool? withLock = default(bool?), bool? withoutLock = false, bool clearPool = false, bool withTran = true, string login = null, bool licenseCheck = true, bool autoDone = false, string appName = null, bool autoCreate = false, List<string> logins = null)
        {
            // With withLock left null, the lock mode follows whether the current command modifies
            // data.
            WithDBLock = withLock ?? TZ_CI.commandInfo.IsModify;
            TzCommandError err = TzCommandError.Okay;
            TzTypesSettings.Trace("BEGIN");
            if (login == null)
                login = TZ_CI.Login;
            try
            {
                if (db == null)
                {
                    if (String.IsNullOrEmpty(dbID))
                        db = GetDB();
                    else
                        db = GetDB(dbID, true, true);
                    if (db == null)
                        return TzCommandError.NotLicensed;
                }
                if (!TZ_CI.IsInternal)
                {
                    var activeDB = TZ_CI.InstanceSettings.DBSettings.GetDB(db.ID);
                    // Commands in allowCommands, and databases not listed in the instance
                    // settings, skip these checks. Otherwise the first state found wins, in the
                    // order check-needed, update-needed, inactive.
                    if (activeDB != null && !allowCommands.Contains(TZ_CI.Cmd))
                    {
                        if (activeDB.IsCheckNeeded)
                        {
                            err = TzCommandError.CheckNeeded;
                            return err;
                        }
                        if (activeDB.IsUpdateNeeded)
                        {
                            err = TzCommandError.UpdateNeeded;
                            return err;
                        }
                        if (activeDB.IsInactive)
                        {
                            err = TzCommandError.InactiveDatabase;
                            return err;
                        }
                    }
                }
                // With autoDone, every connection this helper holds is closed first, whenever the
                // current DB already has a connection; a non-Okay result from DoneSQL stops the
                // call.
                if (ObbenixSqlConnection != null && autoDone)
                {
                    err = DoneSQL(err);
                    if (err != TzCommandError.Okay)
                        return err;
                }
                ObbenixSqlConnection obbenixConnection;
                if (!_obbenixConnections.TryGetValue(db.ID, out obbenixConnection))
                {
                    obbenixConnection = new ObbenixSqlConnection(this, appName, db, clearPool, withTran, WithDBLock, licenseCheck);
                    // Example: withoutLock true gives 0, and so does a cache that is not yet
                    // initialized; any other case uses the configured lockDelay.
                    int delay = TzIxtaVikHelper.HasTrue(withoutLock) || !IsCacheInited ? 0 : lockDelay;
                    err = obbenixConnection.Init(delay, out message);

                    // The outcome is also written onto the database entry from settings, with an
                    // empty message on success and the provider's error text otherwise.
                    IxtaVik.ObbenixDB findDB = GetDB(db.ID, true, false);
                    if (findDB != null)
                    {
                        findDB.Error = err;
                        findDB.Message = err == TzCommandError.Okay ? string.Empty : TzErrorProvider.ErrorMessage(err);
                    }
                    if (err != TzCommandError.Okay)
                        return err;

                    // Only a connection whose Init succeeded is stored, so a failed database gets
                    // a fresh attempt on the next call.
                    _obbenixConnections[db.ID] = obbenixConnection;
                }

                // DB is set only once a connection is available; DBID, DBM and
                // ObbenixSqlConnection all follow from it, so the calls below act on this
                // database.
                DB = new IxtaVik.ObbenixDB(db, false, false);
                if (autoCreate)
                {
                    err = CreateGroupsAndUsers(DBID, logins);
                    if (err != TzCommandError.Okay)
                        return err;
                }

                if (!TZ_CI.IsInternal)
                {
                    // Internal clients skip the master sync; external ones get newer master data
                    // written into the database on every InitSQL.
                    MasterSync();
                }

                // System logins and calls with getUser false leave TZ_CI.UserID unchanged. Without
                // autoCreate, a login not registered in this database sets it to -1.
                if (!TZ_CI.IsSysLogin & getUser)
                {
                    UserAccount user = FindUser(login, DBID);
                    if (user == null && autoCreate)
                    {
                        err = GetUserOrCreate(login, DBID, out user);
                        if (err != TzCommandError.Okay)
                            return err;
                    }
                    TZ_CI.UserID = user?.userID ?? -1;
                }
            }
            catch (Exception err2)
            {
                TzServer.LogException("TzSQLHelper.InitSQL", err2);
                throw;
            }
            finally
            {
                TzTypesSettings.Trace("END");
            }
            return err;
        }
        /// <summary>
        /// Clears DB first, so ObbenixSqlConnection returns null from then on. It then removes
        /// connections one at a time, calling Done on each with the given error code. A failed
        /// TryRemove simply goes around the loop again until the map is empty. Exceptions are
        /// logged and not rethrown, and err comes back unchanged.
        /// </summary>
        public TzCommandError DoneSQL(TzCommandError err, bool clearPool = false)
        {
            TzTypesSettings.Trace("BEGIN");
            try
            {
                DB = null;
                while (_obbenixConnections.Count > 0)
                {
                    string key = _obbenixConnections.Last().Key;
                    ObbenixSqlConnection obbenixConnection;
                    if (_obbenixConnections.TryRemove(key, out obbenixConnection))
                        obbenixConnection.Done(err, clearPool);
                }
            }
            catch (Exception err2)
            {
                TzServer.LogMessage(null, $"{TZ_CI.IDString} Exception: " + err2.Message);
                TzServer.LogException("TzSQLHelper.DoneSQL", err2);
            }
            finally
            {
                TzTypesSettings.Trace("END");
            }
            return err;
        }


        /// <summary>
        /// Creates in dbID every master system group not yet registered there, then every listed
        /// login not yet registered, stopping at the first error. A null logins list limits the
        /// work to the groups.
        /// </summary>
        public TzCommandError CreateGroupsAndUsers(string dbID, List<string> logins)
        {
            TzCommandError err = TzCommandError.Okay;
            foreach (string name in UserGroups.Where(ug => ug.isSystem).Select(ug => ug.name).ToList())
            {
                UserGroup userGroup = FindUserGroup(name, dbID);
                if (userGroup == null)
                {
                    err = GetUserGroupOrCreate(name, dbID, out userGroup);
                    if (err != TzCommandError.Okay)
                        return err;
                }
            }
            if (logins != null)
            {
                foreach (string login in logins)
                {
                    UserAccount user = FindUser(login, dbID);
                    if (user == null)
                    {
                        err = GetUserOrCreate(login, dbID, out user);
                        if (err != TzCommandError.Okay)
                            return err;
                    }
                }
            }
            return err;
        }

        /// <summary>
        /// Pushes master changes into the current database for groups and users already registered
        /// there; it never creates rows. An item is written only when its master syncTime is later
        /// than the cached one: for example, master 10:05 against cached 10:00 updates it, while
        /// equal times skip it. Afterwards the cached time is raised to the master value. Groups
        /// are done before users; DBID must be set, because GetDBUserGroupsByDBID throws for an
        /// empty ID.
        /// </summary>
        public TzCommandError MasterSync()
        {
            TzCommandError err = TzCommandError.Okay;

            TzDBManager dbm = DBM;
            var masterUserGroups = UserGroups;
            var dbUserGroups = GetDBUserGroupsByDBID(DBID);
            foreach (var masterUserGroup in masterUserGroups)
            {
                var dbUserGroup = dbUserGroups.Find(ug => TzIxtaVikHelper.EqualNoCase(ug.name, masterUserGroup.name, false));
                if (dbUserGroup != null && masterUserGroup.syncTime > dbUserGroup.syncTime)
                {
                    // The row comes from FindUserGroup, which copies the master group and then
                    // applies this database's ID and cached sync time through UseUserGroup, so the
                    // update targets the database's own row ID.
                    dbm.DataRow = dbUserGroup.RowCopy;
                    dbm.SelFlt = dbm.SelFlt.All;
                    dbm.FrnFlt = dbm.FrnFlt.All;
                    dbm.UpdFlt = UpdUserGroupFilter;
                    dbm.Criteria.Add(TzUserGroupFilter.UserGroupID, TzSQLOperator.Equal, dbUserGroup.userGroupID);
                    int count;
                    err = dbm.dbUpdate(out count);
                    if (err != TzCommandError.Okay)
                        return err;
                    // Anything other than exactly one updated row means the cached ID no longer
                    // matches the database, and it is reported as SystemError.
                    if (count != 1)
                    {
                        TzServer.LogMessage(null, $"{TZ_CI.IDString} FAULT: UserGroup '{dbUserGroup.name}' not found in db '{DBID}'.");
                        return TzCommandError.SystemError;
                    }
                    // The entry must exist, because dbUserGroup was built from this same
                    // dictionary a few lines above.
                    dictDBUserGroupIDs[DBID][dbUserGroup.name].syncTime = masterUserGroup.syncTime;
                }
            }
            var masterUsers = UserAccounts;
            var dbUsers = GetDBUsersByDBID(DBID);
            foreach (var masterUser in masterUsers)
            {
                var dbUser = dbUsers.Find(u => TzIxtaVikHelper.EqualNoCase(u.login, masterUser.login, false));
                if (dbUser != null && masterUser.syncTime > dbUser.syncTime)
                {
                    dbm.DataRow = dbUser.RowCopy;
                    dbm.SelFlt = dbm.SelFlt.All;
                    dbm.FrnFlt = dbm.FrnFlt.All;
                    // Unlike groups, the user update puts the Syncronized column back into the
                    // column set.
                    dbm.UpdFlt = UpdUserFilter | TzUserAccountFilter.Syncronized;
                    dbm.Criteria.Add(TzUserAccountFilter.ID, TzSQLOperator.Equal, dbUser.userID);
                    int count;
                    err = dbm.dbUpdate(out count);
                    if (err != TzCommandError.Okay)
                        return err;
                    if (count != 1)
                    {
                        TzServer.LogMessage(null, $"{TZ_CI.IDString} FAULT: UserAccount '{dbUser.login}' not found in db '{DBID}'.");
                        return TzCommandError.SystemError;
                    }
                    dictDBUserIDs[DBID][dbUser.login].syncTime = masterUser.syncTime;
                }
            }
            return err;
        }

        /// <summary>
        /// Returns the user already registered in dbID. Otherwise it copies the master user into
        /// that database: the master user must exist (else UserUnknown), the user's group is
        /// ensured first, and if needed the connection is switched to dbID. It then checks that no
        /// row with this login exists there yet, inserts the master row with the group key replaced
        /// by the database's group ID, and registers the returned row ID through UseUser.
        /// </summary>
        public TzCommandError GetUserOrCreate(string userLogin, string dbID, out UserAccount user)
        {
            if (String.IsNullOrEmpty(dbID))
                throw new ArgumentNullException(nameof(dbID));

            TzCommandError err = TzCommandError.Okay;
            user = FindUser(userLogin, dbID);
            if (user == null)
            {
                UserAccount masterUser = userService.GetUser(userLogin, false, true);
                if (masterUser == null)
                    return TzCommandError.UserUnknown;

                UserGroup userGroup = FindUserGroup(masterUser.userGroupName, dbID);
                if (userGroup == null)
                {
                    err = GetUserGroupOrCreate(masterUser.userGroupName, dbID, out userGroup);
                    if (err != TzCommandError.Okay)
                        return err;
                }

                // Switching calls InitSQL without autoDone, so earlier connections stay open and
                // the helper's current DB remains dbID after this method returns.
                if (!TzIxtaVikHelper.EqualNoCase(DBID, dbID, false))
                {
                    var newDb = TZ_CI.InstanceSettings.DBSettings[dbID];
                    err = InitSQL(newDb, null, true, default(bool?), false, false, true, null, true);
                    if (err != TzCommandError.Okay)
                        return err;
                }

                TzDBManager dbm = DBM;
                { // if exists
                    dbm.Table = TzTable.User;
                    dbm.Criteria.Add(TzUserAccountFilter.Login, TzSQLOperator.Equal, userLogin);
                    int count;
                    err = dbm.dbCount(out count);
                    if (err != TzCommandError.Okay)
                        return err;
                    // A row already present while the cache has no registration for it means the
                    // cache and the database disagree, so it stops with SystemError instead of
                    // inserting a duplicate.
                    if (count != 0)
                    {
                        TzServer.LogMessage(null, $"{TZ_CI.IDString} FAULT: UserAccount '{userLogin}' allready exist in db '{dbID}'.");
                        return TzCommandError.SystemError;
                    }
                }
                dbm.DataRow = masterUser.RowCopyNew;
                // The master row carries the master group key, which is replaced with the group ID
                // registered for this database.
                dbm.DataRow[TzUserAccountFilter.UserGroupFID].Value = userGroup.userGroupID;
                dbm.SelFlt = dbm.SelFlt.All;
                dbm.FrnFlt = dbm.FrnFlt.All;
                TzDataTable dataTable;
                err = dbm.dbInsert(out dataTable);
                if (err != TzCommandError.Okay)
                    return err;
                if (dataTable.Rows.Count != 1)
                {
                    TzServer.LogMessage(null, $"{TZ_CI.IDString} FAULT: UserAccount '{userLogin}' not found in db '{dbID}'.");
                    return TzCommandError.SystemError;
                }
                TzDataRow row = dataTable.Rows[0];
                // dbName is set on the returned row before it becomes a UserAccount, so the new
                // object's dbID is the database it was inserted into.
                row[TzUserAccountFrnFilter.dbName].Value = dbID;
                user = new UserAccount(row);

                UseUser(user, user.dbID, user.userID);
            }
            return err;
        }
        /// <summary>
        /// Mirrors GetUserOrCreate for a user group: the group comes back from the cache when it is
        /// already registered there. Otherwise it is copied from the master store, after a
        /// duplicate-name check in the database, and registered with the inserted row's ID.
        /// </summary>
        public TzCommandError GetUserGroupOrCreate(string userGroupName, string dbID, out UserGroup userGroup)
        {
            if (String.IsNullOrEmpty(dbID))
                throw new ArgumentNullException(nameof(dbID));

            TzCommandError err = TzCommandError.Okay;
            userGroup = FindUserGroup(userGroupName, dbID);
            if (userGroup == null)
            {
                UserGroup masterUserGroup = userGroupService.GetUserGroup(userGroupName, false, true);
                if (masterUserGroup == null)
                    return TzCommandError.UserGroupUnknown;

                if (!TzIxtaVikHelper.EqualNoCase(DBID, dbID, false))
                {
                    var newDb = TZ_CI.InstanceSettings.DBSettings[dbID];
                    err = InitSQL(newDb, null, true, default(bool?), false, false, true, null, true);
                    if (err != TzCommandError.Okay)
                        return err;
                }

                TzDBManager dbm = DBM;
                { // if exists
                    dbm.Table = TzTable.UserGroup;
                    dbm.Criteria.Add(TzUserGroupFilter.Name, TzSQLOperator.Equal, userGroupName);
                    int count;
                    err = dbm.dbCount(out count);
                    if (err != TzCommandError.Okay)
                        return err;
                    if (count != 0)
                    {
                        TzServer.LogMessage(null, $"{TZ_CI.IDString} FAULT: UserGroup '{userGroupName}' allready exist in db '{dbID}'.");
                        return TzCommandError.SystemError;
                    }
                }
                dbm.DataRow = masterUserGroup.RowCopyNew;
                dbm.SelFlt = dbm.SelFlt.All;
                dbm.FrnFlt = dbm.FrnFlt.All;
                TzDataTable dataTable;
                err = dbm.dbInsert(out dataTable);
                if (err != TzCommandError.Okay)
                    return err;
                if (dataTable.Rows.Count != 1)
                {
                    TzServer.LogMessage(null, $"{TZ_CI.IDString} FAULT: UserGroup '{userGroupName}' not found in db '{dbID}'.");
                    return TzCommandError.SystemError;
                }
                TzDataRow row = dataTable.Rows[0];
                row[TzUserGroupFrnFilter.dbName].Value = dbID;
                userGroup = new UserGroup(row);

                UseUserGroup(userGroup, userGroup.dbID, userGroup.userGroupID);
            }
            return err;
        }

        /// <summary>
        /// Standard dispose pattern: all real work is in Dispose(bool), and the finalizer call is
        /// suppressed.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The database of the client's own GUID takes precedence; the login's first registered
        /// database is used only when that yields nothing.
        /// </summary>
        public IxtaVik.ObbenixDB GetDB()
        {
            return FindDB(TZ_CI.ClientGUID) ?? FindDB(TZ_CI.Login);
        }

        /// <summary>
        /// Returns the workable databases with the client's current one moved to the front. For
        /// example, [A, B, C] with current B becomes [B, A, C]; when the current one is already
        /// first, or none is found, the order is kept.
        /// </summary>
        public IxtaVik.ObbenixDB[] GetDatabases()
        {
            List<IxtaVik.ObbenixDB> dbs = new List<IxtaVik.ObbenixDB>(settings.GetDatabases(true, true));
            if (dbs.Count == 0)
                return new IxtaVik.ObbenixDB[0];
            IxtaVik.ObbenixDB db = GetDB();
            if (db != null && db.ID != dbs[0].ID)
            {
                TzServer.LogMessage($"GetDatabases - databases swapped: '{db.ID}', '{dbs[0].ID}'", 0);
                db = dbs.Find(i => i.ID == db.ID);
                dbs.Remove(db);
                dbs.Insert(0, db);
            }
            return dbs.ToArray();
        }

        /// <summary>
        /// Matches IDs case-insensitively among the settings' databases; withCache falls back to
        /// dbCache only when no match is found.
        /// </summary>
        public IxtaVik.ObbenixDB GetDB(string dbID, bool onlyWorkable = true, bool asCopy = false, bool withCache = false)
        {
            var retVal = new List<IxtaVik.ObbenixDB>(settings.GetDatabases(onlyWorkable, asCopy)).
                Find(x => TzIxtaVikHelper.EqualNoCase(x.ID, dbID, false));
            if (retVal == null && withCache)
                retVal = dbCache[dbID];
            return retVal;
        }

        public IxtaVik.ObbenixDB FindDB(Guid clientGUID)
        {
            IxtaVik.TzDataRow dataRow;
            return FindDB(clientGUID, out dataRow);
        }
        /// <summary>
        /// clientID comes from the out row, which is an empty Client row when the GUID is empty or
        /// unknown.
        /// </summary>
        public IxtaVik.ObbenixDB FindDB(Guid clientGUID, out int clientID)
        {
            IxtaVik.TzDataRow dataRow;
            var dB = FindDB(clientGUID, out dataRow);
            clientID = dataRow.ID;
            return dB;
        }
        /// <summary>
        /// The out row is always a new Client row, filled from the cached client only when one is
        /// found. An empty GUID, or one not in the client cache, returns null. Otherwise the
        /// client's trimmed dbName selects the database from settings.
        /// </summary>
        public IxtaVik.ObbenixDB FindDB(Guid clientGUID, out IxtaVik.TzDataRow client)
        {
            client = new IxtaVik.TzDataRow(IxtaVik.TzTable.Client);
            if (clientGUID == Guid.Empty) return null;
            var clnt = InternalClientCache[clientGUID];
            if (clnt == null) return null;
            client.Import(clnt);
            var cdb = clnt[TzClientFrnFilter.dbName].StringTrimValue;
            return settings.DBSettings[cdb];
        }

        /// <summary>
        /// Takes the first of the login's registered databases; GetDBUsersByLogin moves the
        /// client's current database to the front when there are several.
        /// </summary>
        public IxtaVik.ObbenixDB FindDB(string login)
        {
            List<UserAccount> dbUsers = GetDBUsersByLogin(login, true);
            if (dbUsers.Count > 0)
            {
                string clientlogin = dbUsers[0].dbID;
                return settings.DBSettings[clientlogin];
            }
            return null;
        }

        /// <summary>
        /// Calls InitSQL only when the client's database differs from the current DB, compared
        /// case-insensitively. TZ_CI.ClientID is set only when the GUID is the client's own.
        /// </summary>
        public TzCommandError SetClientDB(Guid clientGUID, bool? withLock = default(bool?), bool withTran = true)
        {
            IxtaVik.TzDataRow client;
            var cdata = FindDB(clientGUID, out client);
            if (DB == null || !TzIxtaVikHelper.EqualNoCase(DB.ID, cdata.ID, false))
            {
                var err = InitSQL(cdata, null, true, withLock, false, false, withTran);
                if (err != TzCommandError.Okay)
                    return err;
            }
            if (TZ_CI.ClientGUID == clientGUID)
                TZ_CI.ClientID = client.ID;
            return TzCommandError.Okay;
        }

        /// <summary>
        /// Registers a user under dbID, or applies a registration that already exists; a null dbID
        /// is treated as the empty key. With delete, the login is removed and the database entry is
        /// dropped once it is empty, and deleting from an unknown database throws. An existing
        /// entry overrides the user's ID, sync time and dbID, and the userID argument is then
        /// ignored. A new entry stores the given userID, which is -1 by default.
        /// </summary>
        public UserAccount UseUser(UserAccount user, string dbID, int userID = -1, bool delete = false)
        {
            if (user == null)
            {
                throw new ArgumentNullException(nameof(user));
            }



            if (string.IsNullOrEmpty(user.login))
            {
                throw new ArgumentNullException("user.login");
            }

            if (dbID == null)
            {
                dbID = string.Empty;
            }

            Dictionary<string, DictData> dictUsers;
            // GetOrAdd in the else branch covers another thread adding the same database between
            // the failed TryGetValue and this point.
            if (dictDBUserIDs.TryGetValue(dbID, out dictUsers))
            {
                if (delete)
                {
                    // The removal and the emptiness check run under the inner dictionary's lock,
                    // so a concurrent add to this database is not lost in between.
                    lock (dictUsers)
                    {
                        dictUsers.Remove(user.login);
                        if (dictUsers.Count == 0)
                            dictDBUserIDs.TryRemove(dbID, out dictUsers);
                    }
                    return user;
                }
            }
            else
            {
                if (delete)
                {
                    throw new Exception($"Delete UserAccount '{user.login}' from database '{dbID}' - dbID not exists");
                }
                dictUsers = dictDBUserIDs.GetOrAdd(dbID, key => new Dictionary<string, DictData>(StringComparer.OrdinalIgnoreCase));
            }
            lock (dictUsers)
            {
                if (dictUsers.ContainsKey(user.login))
                {
                    var data = dictUsers[user.login];
                    user.userID = data.ID;
                    user.syncTime = data.syncTime;
                    user.dbID = data.dbID;
                }
                else
                {
                    user.userID = userID;
                    DictData data = new DictData() { ID = userID, dbID = dbID, syncTime = user.syncTime };
                    dictUsers.Add(user.login, data);
                }
            }
            // The user's group must already be registered for dbID, since the rights and group ID
            // are taken from it: FindUserGroup returns null for groups not registered there.
            UserGroup userGroup = FindUserGroup(user.userGroupName, dbID);
            user.Row[TzUserAccountFrnFilter.Sar].Value = userGroup.sar;
            user.dbID = dbID;
            user.userGroupFID = userGroup.userGroupID;
            // A language FID of -1 falls back to the product language; a current client GUID
            // missing from the client cache is cleared.
            if (user.currLocLanguageFID == -1)
                user.currLocLanguageFID = TzTypesSettings.ProductLanguageFID;
            if (user.currClientGUID != Guid.Empty && InternalClientCache[user.currClientGUID] == null)
                user.currClientGUID = Guid.Empty;
            return user;
        }

        /// <summary>
        /// Reconciles database user rows with the master store, under syncObj and a per-login lock
        /// taken from the service. Users the master store lacks are added to it; existing ones take
        /// master values when sync times differ, and the newer client use time is kept in master.
        /// The user's group in the row's database is then resolved, and created when missing. The
        /// row is written back when a sync is needed, and the user is re-registered. The first
        /// error returns immediately.
        /// </summary>
        public TzCommandError RefreshUsers(List<TzDataRow> users, bool isSetInactiveUsers)
        {
            TzCommandError err = TzCommandError.Okay;
            lock (syncObj)
            {
                foreach (var user in users)
                {
                    var rowUser = new UserAccount(user);
                    string defaultUserGroupName = "Guest";
                    lock (userService.GetLock(rowUser.login))
                    {
                        var masterUser = userService.GetUser(rowUser.login, false, true);
                        string dbID = rowUser.dbID;
                        // A sync time at or below the smallest SQL datetime marks a row that was
                        // never synced, so it is always written back.
                        if (rowUser.syncTime <= SqlDateTime.MinValue.Value)
                            rowUser.syncNeeded = true;
                        if (masterUser == null)
                        { // New user - add to master db
                            if (String.IsNullOrWhiteSpace(rowUser.userGroupName))
                            {
                                rowUser.userGroupName = defaultUserGroupName;
                                if (isSetInactiveUsers)
                                    rowUser.isInactive = true;
                            }
                            rowUser.syncNeeded = true;
                            rowUser.syncTime = _syncTime;
                            // Example: outside init mode with isSetInactiveUsers, every new user
                            // is added inactive. In init mode, only new users whose group was
                            // blank (and so defaulted to Guest) become inactive.
                            if (!IsInitMode & isSetInactiveUsers)
                                rowUser.isInactive = true;
                            masterUser = new UserAccount(rowUser);
                            masterUser.syncTime = _syncTime;
                            err = userService.NewUser(masterUser);
                            if (err != TzCommandError.Okay)
                                return err;
                        }
                        else
                        { // Update user fields, inactive flag and etc
                            // A blank group on the incoming row falls back to the master user's
                            // group, or to Guest when that is blank too.
                            if (!string.IsNullOrWhiteSpace(masterUser.userGroupName))
                                defaultUserGroupName = masterUser.userGroupName;
                            if (String.IsNullOrWhiteSpace(rowUser.userGroupName))
                            {
                                if (isSetInactiveUsers)
                                    rowUser.isInactive = true;
                                rowUser.userGroupName = defaultUserGroupName;
                                rowUser.syncNeeded = true;
                            }

                            // The more recent client use wins: master takes the row's time and
                            // client GUID and updates its cached data.
                            if (masterUser.useClientTime < rowUser.useClientTime)
                            {
                                masterUser.useClientTime = rowUser.useClientTime;
                                masterUser.currClientGUID = rowUser.currClientGUID;

                                UserService.ProcessCacheData(masterUser, false, true);
                            }
                            // Any difference in sync time, earlier or later, makes the master
                            // values overwrite the row.
                            if (rowUser.syncTime != masterUser.syncTime)
                            {
                                rowUser.Import(masterUser);
                                rowUser.syncNeeded = true;
                            }
                        }
                    }

                    UserGroup userGroup = FindUserGroup(rowUser.userGroupName, rowUser.dbID);
                    // A group not yet registered in the row's database is created there; meanwhile
                    // the row's group key is set to -1 and, with isSetInactiveUsers, the user is
                    // marked inactive.
                    if (userGroup == null)
                    {
                        if (isSetInactiveUsers)
                            rowUser.isInactive = true;
                        rowUser.userGroupFID = -1;
                        rowUser.syncNeeded = true;
                        err = GetUserGroupOrCreate(rowUser.userGroupName, rowUser.dbID, out userGroup);
                        if (err != TzCommandError.Okay)
                            return err;
                    }
                    rowUser.userGroupName = userGroup.name;
                    rowUser.userGroupFID = userGroup.userGroupID;
                    rowUser.sar = userGroup.sar;
                    if (rowUser.syncNeeded)
                    {
                        TzDBManager dbm = DBM;
                        dbm.DataRow = rowUser.RowCopy;
                        dbm.SelFlt = dbm.SelFlt.All;
                        dbm.UpdFlt = UpdUserFilter | TzUserAccountFilter.Syncronized;
                        dbm.Criteria.Add(TzUserAccountFilter.ID, TzSQLOperator.Equal, rowUser.userID);
                        int count = 0;
                        err = dbm.dbUpdate(out count);
                        if (err != TzCommandError.Okay)
                            return err;
                        if (count != 1)
                        {
                            TzServer.LogMessage(null, $"{TZ_CI.IDString} FAULT: UserAccount '{rowUser.login}' not found in db '{rowUser.dbID}'.");
                            return TzCommandError.SystemError;
                        }
                    }
                    UseUser(rowUser, rowUser.dbID, rowUser.userID);
                }
            }
            return err;
        }

        /// <summary>
        /// The master user must exist, or an exception is thrown. With dbID, only that database's
        /// user-client rows and registration are removed, the master record is kept, and the
        /// database user (or null) is returned. Without dbID, each listed database user is
        /// unregistered; with deleteMaster, every user-client row for the login is dropped and the
        /// master record is deleted, and the master user is returned.
        /// </summary>
        public UserAccount DeleteUser(string login, string dbID = null, List<UserAccount> dbUsers = null, bool deleteMaster = true)
        {
            if (String.IsNullOrEmpty(login))
                throw new ArgumentNullException(nameof(login));

            var masterUser = userService.GetUser(login, false, true);
            if (masterUser == null)
                throw new Exception($"UserAccount '{login}' not exists");
            if (!String.IsNullOrEmpty(dbID))
            {
                UserClientCache.FindUserClients(login, Guid.Empty, dbID).ForEach(x => UserClientCache.Refresh(x, true));
                UserAccount userAccount = FindUser(login, dbID);
                if (userAccount != null)
                    UseUser(userAccount, dbID, -1, true);
                return userAccount;
            }
            if (dbUsers != null)
            {
                foreach (UserAccount userAccount2 in dbUsers)
                {
                    UserClientCache.FindUserClients(login, Guid.Empty, userAccount2.dbID).ForEach(x => UserClientCache.Refresh(x, true));
                    UseUser(userAccount2, userAccount2.dbID, -1, true);
                }
            }
            if (deleteMaster)
            {
                UserClientCache.FindUserClients(login, Guid.Empty).ForEach(x => UserClientCache.Refresh(x, true));
                userService.DeleteUser(masterUser);
            }
            return masterUser;
        }

        /// <summary>
        /// Lists the users registered in dbID, sorted by login; logins whose master record has
        /// since vanished are skipped.
        /// </summary>
        public List<UserAccount> GetDBUsersByDBID(string dbID)
        {
            if (String.IsNullOrEmpty(dbID))
                throw new ArgumentNullException(nameof(dbID));

            List<UserAccount> users = new List<UserAccount>();
            if (dictDBUserIDs.ContainsKey(dbID))
            {
                foreach (string login in dictDBUserIDs[dbID].Keys)
                {
                    UserAccount user = FindUser(login, dbID);
                    if (user != null)
                        users.Add(user);
                }
            }
            return users.OrderBy(x => x.login).ToList();
        }

        /// <summary>
        /// Finds the login's registration in every cached database, skipping ones the settings do
        /// not report as OK when checkDB is set. Without a master user the list is empty. With more
        /// than one result and a known client, the client's database is moved to the front.
        /// </summary>
        public List<UserAccount> GetDBUsersByLogin(string login, bool checkDB = true)
        {
            if (String.IsNullOrEmpty(login))
                throw new ArgumentNullException(nameof(login));

            List<UserAccount> users = new List<UserAccount>();
            var masterUser = userService.GetUser(login, false, true);
            if (masterUser == null)
                return users;
            foreach (var dbID in dictDBUserIDs.Keys)
            {
                if (checkDB && !TZ_CI.InstanceSettings.DBSettings.IsOK(dbID))
                    continue;

                UserAccount user = FindUser(login, dbID, masterUser);
                if (user != null)
                    users.Add(user);
            }
            if (users.Count > 1 && TZ_CI.ClientGUID != Guid.Empty)
            {
                var clientDB = FindDB(TZ_CI.ClientGUID);
                if (clientDB != null && users[0].dbID != clientDB.ID)
                {
                    var user = users.Where(u => u.dbID == clientDB.ID).FirstOrDefault();
                    if (user != null)
                    {
                        users.Remove(user);
                        users.Insert(0, user);
                    }
                }
            }
            return users;
        }

        /// <summary>
        /// Takes the most recently synced user-client row for the login that has a real client GUID
        /// and an OK database; null when there is none.
        /// </summary>
        public TzDataRow FindUserClient(string login)
        {
            return UserClientCache.UserClients.
                Where(uc =>
                    TzIxtaVikHelper.EqualNoCase(uc[TzUserClientFrnFilter.userLogin].StringTrimValue, login, false) &&
                    uc[TzUserClientFrnFilter.clientGUID].GuidValue != Guid.Empty &&
                    TZ_CI.InstanceSettings.DBSettings.IsOK(uc[TzUserClientFrnFilter.dbName].StringTrimValue)
                ).OrderByDescending(uc => uc[TzUserClientFilter.syncTime].DateTimeValue).FirstOrDefault();
        }

        /// <summary>
        /// Return list of user clients, last things first 
        /// </summary>
        public List<TzDataRow> FindUserClients(string login)
        {
            // Same filter as the single-result overload, but returns every match instead of just
            // the first.
            return UserClientCache.UserClients.
                Where(uc =>
                    TzIxtaVikHelper.EqualNoCase(uc[TzUserClientFrnFilter.userLogin].StringTrimValue, login, false) &&
                    uc[TzUserClientFrnFilter.clientGUID].GuidValue != Guid.Empty &&
                    TZ_CI.InstanceSettings.DBSettings.IsOK(uc[TzUserClientFrnFilter.dbName].StringTrimValue)
                ).OrderByDescending(uc => uc[TzUserClientFilter.syncTime].DateTimeValue).ToList();
        }

        /// <summary>
        /// Exact login and client pair, case-insensitive on the login, with no check on the
        /// database's state; the first match is returned.
        /// </summary>
        public TzDataRow FindUserClient(string login, Guid clientGUID)
        {
            return UserClientCache.UserClients.
                Where(item =>
                    TzIxtaVikHelper.EqualNoCase(item[TzUserClientFrnFilter.userLogin].StringTrimValue, login, false) &&
                    item[TzUserClientFrnFilter.clientGUID].GuidValue == clientGUID).FirstOrDefault();
        }

        /// <summary>
        /// If dbID is exist return copy of masterUser from db 
        /// else if dbID is null or empty return copy of masterUser
        /// </summary>
        public UserAccount FindUser(string login, string dbID = null, UserAccount masterUser = null)
        {
            // Returns null when the login is not registered in dbID. A registration holding ID -1
            // throws, because the copy would carry no usable row ID. Callers looping over
            // databases pass masterUser so the service is queried only once.
            if (String.IsNullOrEmpty(login))
                throw new ArgumentNullException(nameof(login));

            if (masterUser == null)
            {
                masterUser = userService.GetUser(login, false, true);
                if (masterUser == null)
                    return null;
            }

            if (String.IsNullOrEmpty(dbID))
                return masterUser;

            UserAccount user = new UserAccount(masterUser);
            if (dictDBUserIDs.ContainsKey(dbID) && dictDBUserIDs[dbID].ContainsKey(login))
            {
                UseUser(user, dbID);
                if (user.userID == -1)
                    throw new Exception($"UserAccount '{login}' not exist in database '{dbID}'");
                return user;
            }
            return null;
        }

        /// <summary>
        /// Group counterpart of UseUser with the same null-key, delete and register rules. It only
        /// sets ID, sync time and dbID, and touches no other fields.
        /// </summary>
        public UserGroup UseUserGroup(UserGroup userGroup, string dbID, int userGroupID = -1, bool delete = false)
        {
            if (userGroup == null)
            {
                throw new ArgumentNullException(nameof(userGroup));
            }
            if (string.IsNullOrEmpty(userGroup.name))
            {
                throw new ArgumentNullException("userGroup.name");
            }
            if (dbID == null)
            {
                dbID = string.Empty;
            }
            Dictionary<string, DictData> dictUserGroups;
            if (dictDBUserGroupIDs.ContainsKey(dbID))
            {
                dictUserGroups = dictDBUserGroupIDs[dbID];
                if (delete)
                {
                    dictUserGroups.Remove(userGroup.name);
                    if (dictUserGroups.Count == 0)
                        dictDBUserGroupIDs.TryRemove(dbID, out dictUserGroups);
                    return userGroup;
                }
            }
            else
            {
                if (delete)
                {
                    throw new Exception($"Delete UserGroup '{userGroup.name}' from database '{dbID}' - dbID not exists");
                }
                dictUserGroups = new Dictionary<string, DictData>(StringComparer.OrdinalIgnoreCase);
                dictDBUserGroupIDs.TryAdd(dbID, dictUserGroups);
            }
            if (dictUserGroups.ContainsKey(userGroup.name))
            {
                var data = dictUserGroups[userGroup.name];
                userGroup.userGroupID = data.ID;
                userGroup.syncTime = data.syncTime;
                userGroup.dbID = data.dbID;
            }
            else
            {
                userGroup.userGroupID = userGroupID;
                DictData data = new DictData() { ID = userGroupID, syncTime = userGroup.syncTime, dbID = dbID };
                dictUserGroups.Add(userGroup.name, data);
            }
            userGroup.dbID = dbID;
            return userGroup;
        }

        /// <summary>
        /// Reconciles database group rows with the master store, under syncObj and a per-name lock.
        /// Missing master groups are created from the incoming row, groups with a different sync
        /// time take the master values, rows that need syncing are written back by group ID, and
        /// each group is re-registered inside the per-name lock.
        /// </summary>
        public TzCommandError RefreshUserGroups(List<TzDataRow> userGroups)
        {
            TzCommandError err = TzCommandError.Okay;
            lock (syncObj)
            {
                foreach (var userGroup in userGroups)
                {
                    var rowUserGroup = new UserGroup(userGroup);
                    SaR sar = new SaR();
                    // A sync time at or below the smallest SQL datetime forces a write-back, the
                    // same as for users.
                    if (rowUserGroup.syncTime <= SqlDateTime.MinValue.Value)
                        rowUserGroup.syncNeeded = true;
                    lock (userGroupService.GetLock(rowUserGroup.name))
                    {
                        var masterUserGroup = userGroupService.GetUserGroup(rowUserGroup.name, false, true);
                        if (masterUserGroup == null)
                        { // New user group - add to master db
                            rowUserGroup.syncNeeded = true;
                            rowUserGroup.syncTime = _syncTime;
                            masterUserGroup = new UserGroup(userGroup);
                            masterUserGroup.syncTime = _syncTime;
                            err = userGroupService.NewUserGroup(masterUserGroup);
                            if (err != TzCommandError.Okay)
                                return err;
                        }
                        else if (rowUserGroup.syncTime != masterUserGroup.syncTime)
                        { // Update user group fields
                            rowUserGroup.Import(masterUserGroup);
                            rowUserGroup.syncNeeded = true;
                        }

                        if (rowUserGroup.syncNeeded)
                        {
                            TzDBManager dbm = DBM;
                            dbm.DataRow = rowUserGroup.RowCopy;
                            dbm.SelFlt = dbm.SelFlt.All;
                            dbm.UpdFlt = UpdUserGroupFilter;
                            dbm.Criteria.Add(TzUserGroupFilter.UserGroupID, TzSQLOperator.Equal, rowUserGroup.userGroupID);
                            int count = 0;
                            err = dbm.dbUpdate(out count);
                            if (err != TzCommandError.Okay)
                                return err;
                            if (count != 1)
                            {
                                TzServer.LogMessage(null, $"{TZ_CI.IDString} FAULT: Usergroup '{rowUserGroup.name}' not found in db '{rowUserGroup.dbID}'.");
                                return TzCommandError.SystemError;
                            }
                        }
                        UseUserGroup(rowUserGroup, rowUserGroup.dbID, rowUserGroup.userGroupID);
                    }
                }
            }
            return err;
        }

        /// <summary>
        /// The master group must exist, or an exception is thrown. User-client rows are refreshed
        /// first for the given name and dbID. With dbID only that registration is removed;
        /// otherwise the listed database groups are unregistered, and with deleteMaster the master
        /// group is deleted.
        /// </summary>
        public UserGroup DeleteUserGroup(string userGroupName, string dbID = null, List<UserGroup> dbUserGroups = null, bool deleteMaster = true)
        {
            if (String.IsNullOrEmpty(userGroupName))
                throw new ArgumentNullException(nameof(userGroupName));

            var masterUserGroup = userGroupService.GetUserGroup(userGroupName, false, true);
            if (masterUserGroup == null)
                throw new Exception($"UserGroup '{userGroupName}' not exists");
            UserClientCache.FindUserClients(userGroupName, Guid.Empty, dbID).ForEach(x => UserClientCache.Refresh(x, true));
            if (!String.IsNullOrEmpty(dbID))
            {
                UserGroup userGroup = FindUserGroup(userGroupName, dbID);
                if (userGroup != null)
                    UseUserGroup(userGroup, dbID, -1, true);
                return userGroup;
            }
            if (dbUserGroups != null)
            {
                foreach (UserGroup userGroup2 in dbUserGroups)
                    UseUserGroup(userGroup2, userGroup2.dbID, -1, true);
            }
            if (deleteMaster)
            {
                userGroupService.DeleteUserGroup(masterUserGroup);
            }
            return masterUserGroup;
        }

        /// <summary>
        /// Lists the groups registered in dbID, sorted by name; names whose master group no longer
        /// exists are skipped.
        /// </summary>
        public List<UserGroup> GetDBUserGroupsByDBID(string dbID)
        {
            if (String.IsNullOrEmpty(dbID))
                throw new ArgumentNullException(nameof(dbID));
            List<UserGroup> userGroups = new List<UserGroup>();
            if (dictDBUserGroupIDs.ContainsKey(dbID))
            {
                foreach (string login in dictDBUserGroupIDs[dbID].Keys)
                {
                    UserGroup userGroup = FindUserGroup(login, dbID);
                    if (userGroup != null)
                        userGroups.Add(userGroup);
                }
            }
            return userGroups.OrderBy(x => x.name).ToList();
        }

        /// <summary>
        /// Returns the group's registration in every cached database (OK databases only when
        /// checkDB is set), sorted by database ID. The list is empty when the master group does not
        /// exist.
        /// </summary>
        public List<UserGroup> GetDBUserGroupsByName(string userGroupName, bool checkDB = true)
        {
            if (String.IsNullOrEmpty(userGroupName))
                throw new ArgumentNullException(nameof(userGroupName));

            List<UserGroup> userGroups = new List<UserGroup>();
            if (userGroupService.GetUserGroup(userGroupName, false, true) == null)
                return userGroups;
            foreach (var dbID in dictDBUserGroupIDs.Keys)
            {
                if (checkDB && !TZ_CI.InstanceSettings.DBSettings.IsOK(dbID))
                    continue;

                UserGroup userGroup = FindUserGroup(userGroupName, dbID);
                if (userGroup != null)
                    userGroups.Add(userGroup);
            }
            return userGroups.OrderBy(x => x.dbID).ToList();
        }

        /// <summary>
        /// Group counterpart of FindUser. An empty dbID gives the master group, a group not
        /// registered there gives null, and a registration holding ID -1 throws.
        /// </summary>
        public UserGroup FindUserGroup(string userGroupName, string dbID = null, UserGroup masterUserGroup = null)
        {
            if (String.IsNullOrEmpty(userGroupName))
                throw new ArgumentNullException(nameof(userGroupName));

            if (masterUserGroup == null)
            {
                masterUserGroup = userGroupService.GetUserGroup(userGroupName, false, true);
                if (masterUserGroup == null)
                    return null;
            }

            if (String.IsNullOrEmpty(dbID))
                return masterUserGroup;

            UserGroup userGroup = new UserGroup(masterUserGroup);
            if (dictDBUserGroupIDs.ContainsKey(dbID) && dictDBUserGroupIDs[dbID].ContainsKey(userGroupName))
            {
                UseUserGroup(userGroup, dbID);
                if (userGroup.userGroupID == -1)
                    throw new Exception($"UserGroup'{userGroupName}' not exist in database '{dbID}'");
                return userGroup;
            }
            return null;
        }

        /// <summary>
        /// Closes every connection using the client's current error code, then removes this helper
        /// from the client's SqlHelpers list.
        /// </summary>
        private void Dispose(bool disposable)
        {
            if (disposable)
            {
                DoneSQL(TZ_CI.err);
                TZ_CI.ExecuteThreadSafety(x => x.SqlHelpers.Remove(this));
            }
        }
        /// <summary>
        /// Resolves the server for a database: from the instance settings, else from serverCache,
        /// else a new server holding this database. A new server's ID is one past the highest
        /// existing one (IDs 1, 2, 5 give 6; no servers give 1). isNew is true only for a newly
        /// built server. In every case the database's login, password and SSPI flag are copied onto
        /// the server and the database is linked back to it.
        /// </summary>
        public IxtaVik.ObbenixSQLServer GetSqlServer(IxtaVik.ObbenixDB db, out bool isNew)
        {
            isNew = false;
            IxtaVik.TzDBSettings dbs = TZ_CI.InstanceSettings.DBSettings;
            IxtaVik.ObbenixSQLServer server = dbs.GetServer(db);
            if (server == null)
            {
                server = serverCache[db];
                if (server == null)
                {
                    server = new IxtaVik.ObbenixSQLServer()
                    {
                        Id = dbs.Servers.Count == 0 ? 1 : dbs.Servers.Max(x => x.Id) + 1,
                        Name = db.Instance
                    };
                    db.InstanceId = server.Id;
                    server.Databases.Add(db);
                    isNew = true;
                }
            }
            server.Login = db.Login;
            server.Password = db.Password;
            server.SSPI = db.SSPI;
            db.Server = server;
            return server;
        }

        /// <summary>
        /// Fills what the database's SQL server reported from its master database into the
        /// database: the backup path (else the server's backup directory) when it has none. The
        /// server is looked up in the instance's settings (null: the current instance).
        /// </summary>
        public static void cFillMasterDB(IxtaVik.ObbenixDB db, IxtaVik.ObbenixInstance instance)
        {
            instance ??= TzServer.Instance.Settings.Current;
            IxtaVik.ObbenixSQLServer server = instance.DBSettings.GetServer(db);
            if (server != null && string.IsNullOrEmpty(db.BackupPath))
                db.BackupPath = string.IsNullOrEmpty(server.BackupPath) ? server.BackupDirectory : server.BackupPath;
        }

        /// <summary>
        /// Builds a connection string with multiple active result sets and the pool size from
        /// server settings. Windows authentication follows db.SSPI, and login and password are
        /// added only when SSPI is off.
        /// </summary>
        public static string GetConnectionString(IxtaVik.ObbenixDB db)
        {
            var csb = new SqlConnectionStringBuilder()
            {
                DataSource = db.Instance,
                InitialCatalog = db.Database,
                MultipleActiveResultSets = true,
                IntegratedSecurity = db.SSPI,
                MaxPoolSize = ServerServiceLocator.SettingsProvider.Settings.SqlMaxPoolSize
            };
            if (!db.SSPI)
            {
                csb.UserID = db.Login;
                csb.Password = db.Password;
            }
            return csb.ToString();

        }

        public const string sqlSelectTran = "SELECT sys.dm_tran_active_transactions.transaction_id, sys.dm_tran_active_transactions.name, sys.dm_tran_active_transactions.transaction_type, sys.dm_tran_active_transactions.transaction_begin_time, DATEDIFF(SECOND,sys.dm_tran_active_transactions.transaction_begin_time,GETDATE()) AS Duration, sys.dm_tran_session_transactions.session_id, sys.dm_tran_session_transactions.is_local, sys.dm_exec_sessions.program_name, sys.dm_exec_sessions.host_name, sys.dm_exec_sessions.login_name FROM sys.dm_tran_active_transactions INNER JOIN sys.dm_tran_session_transactions ON sys.dm_tran_active_transactions.transaction_id=sys.dm_tran_session_transactions.transaction_id INNER JOIN sys.dm_exec_sessions ON sys.dm_tran_session_transactions.session_id=sys.dm_exec_sessions.session_id where sys.dm_tran_active_transactions.name=@name";
    }
}
