/*
 * Runs SQL Server administration through SMO: connecting, checking, creating, dropping, backing up
 * and restoring databases, listing servers, databases and backup files, and seeding a new
 * application database from an embedded script or a bundled backup plus XML data. Each public
 * async method first copies its arguments into instance fields. It then wraps a CmdEnum value in a
 * DMOQuery and hands it to ProcessQueryAsync, and ProcessingQuery reads those same fields and
 * switches on the command. Results come back through query.msg, the query's error code and list
 * fields that the async methods return. Cases that touch the server need SQL_SERVER_CONNECT to
 * have run first, because they use the Server object it builds.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Net.Sockets;
using System.Text;
using Obbenix.Fa.Legacy.Types.Shared.Services;

using System.Text.RegularExpressions;
using Microsoft.SqlServer.Management.Smo;
using Microsoft.SqlServer.Management.Common;
using Microsoft.Data.SqlClient;
using System.Threading.Tasks;

namespace IxtaVik
{
    public class TzSQLManager : TzCommandManager
    {
        /// <summary>
        /// Supplies the network instance lists for the two server-discovery commands; it is set
        /// only by the constructor.
        /// </summary>
        private ObbenixLib.ISqlServerInfoService _sqlServerInfoService;
        public TzSQLManager(ObbenixLib.ISqlServerInfoService sqlServerInfoService)
        {
            _sqlServerInfoService = sqlServerInfoService;
        }

        /// <summary>
        /// Returns the embedded T-SQL schema script that CREATE_OBBENIX_DB runs in a new database
        /// when useScript is set or the server is not Azure SQL Database.
        /// </summary>
        private string GetScript()
        {
            return ObbenixLib.Properties.Resources.Obbenix;
        }

        /// <summary>
        /// Command codes carried by DMOQuery start at METHOD + 1, which is 101. Any code not
        /// handled in ProcessingQuery, including NONE and METHOD, is passed on to the base class.
        /// </summary>
        public enum CmdEnum
        {
            NONE = 0,

            METHOD = 100,

            INIT_SQLDMO = METHOD + 1,
            DONE_SQLDMO = METHOD + 2,
            SQL_SERVER_CONNECT = METHOD + 3,
            SQL_SERVER_DISCONNECT = METHOD + 4,
            EXIST_DB = METHOD + 5,
            CREATE_DB = METHOD + 6,
            DELETE_DB = METHOD + 7,
            BACKUP_DB = METHOD + 8,
            RESTORE_DB = METHOD + 9,
            CREATE_OBBENIX_DB = METHOD + 10,
            FAST_LIST_AVAILABLE_SQL_SERVERS = METHOD + 11,
            LIST_AVAILABLE_SQL_SERVERS = METHOD + 12,
            LIST_INSTALLED_DATABASES = METHOD + 13,
            LIST_DATABASES = METHOD + 14,
            GET_BACKUPS = METHOD + 15,
            INCLUDE_TEMPLATE_CLIENTS = METHOD + 16,
        }

        /// <summary>
        /// ProcessingQuery returns these values cast to int. Apart from OK, the shown cases set
        /// only DB_EXIST (from EXIST_DB) and ERROR (a missing backup file in CREATE_OBBENIX_DB).
        /// </summary>
        public enum ErrEnum
        {
            FAILED = -1,
            OK = 0,
            ERROR = 1,
			ABORTED = 2,
			UNKNOWN_COMMAND = 3,
			SQLDMO_NOT_INITED =4,
            SQLDMO_FAILED=5,
            DB_EXIST =6,
        };

        public enum SQLDMOStatusEnum
        {
            UNKNOWN = -1,
            OK = 0,
            FAILED = 1,
        }

        /// <summary>
        /// Query subclass that exposes the base integer command and error fields as CmdEnum and
        /// ErrEnum, so the wrappers and the switch work with typed codes.
        /// </summary>
        public class DMOQuery : Query
        {
            public DMOQuery(CmdEnum cmd)
                : base(0)
            {
                Cmd = cmd;
            }

            public CmdEnum Cmd
            {
                get
                {
                    return (CmdEnum)cmd;
                }
                set
                {
                    // Each assignment, including the one in the constructor, also renews the
                    // query's GUID through NewGuid.
                    cmd = (int)value;
                    base.NewGuid();
                }
            }

            public ErrEnum Err
            {
                get
                {
                    // The base value is cast through int, so a base error outside ErrEnum comes
                    // back as an unnamed ErrEnum number.
                    return (ErrEnum)(int)base.Err;
                }
                set
                {
                    base.Err = (int)value;
                }
            }
        }

        public DataSet ds_Data;
        /// <summary>
        /// Name of the target database; each async wrapper sets it before its query, and the
        /// matching case reads it.
        /// </summary>
        public string database = String.Empty;
        /// <summary>
        /// Backup file for BACKUP_DB and RESTORE_DB, or the folder for GET_BACKUPS. BACKUP_DB fills
        /// it with the server default when empty and rewrites it to the final file path, which is a
        /// .zip name when zipping.
        /// </summary>
        public string backupPath = String.Empty;
        /// <summary>
        /// The listing commands fill these lists. The async methods return these same instances,
        /// and the next call of the same command clears and refills them.
        /// </summary>
        private List<string> availableSqlServers = new List<string>();
        private List<string> installedDatabases = new List<string>();
        private List<SqlDatabase> databases = new List<SqlDatabase>();
        public string serverName = String.Empty;
        /// <summary>
        /// Readable size of the last backup, or the exception message when the file size could not
        /// be read.
        /// </summary>
        public string backupSize = String.Empty;
        public bool allowOverwrite = true;
        /// <summary>
        /// Rows per generated INSERT statement; on connect it is set to 100 for server major
        /// version 10 or later and to 1 below that.
        /// </summary>
        private int bulkInsertLimit = 100;
        private bool fastSearch = true;
        public bool useScript = true;
        public bool useSSPI = true;
        /// <summary>
        /// SQL login used only when useSSPI is false; it defaults to the current Windows user name.
        /// </summary>
        public string login = Environment.UserName;
        public string password = String.Empty;
        public bool isDefaultPath = true;
        /// <summary>
        /// Default data folder; connect sets it to the instance's InstallDataDirectory plus DATA.
        /// </summary>
        public string dbPath = string.Empty;
        public string dbDataPath = String.Empty;
        public string dbLogPath = String.Empty;
        /// <summary>
        /// When false, CREATE_OBBENIX_DB cuts the UserAccount and UserGroup identity-insert blocks
        /// out of the schema script.
        /// </summary>
        public bool withUser = true;

        /// <summary>
        /// Set by ConnectAsync from the connect query's error code.
        /// </summary>
        private bool isConnected;
        public bool IsConnected
        {
            get
            {
                return isConnected;
            }
        }

        /// <summary>
        /// Init and ConnectAsync reset it to an empty Version, and a successful connect replaces it
        /// with Server.Version.
        /// </summary>
        public Version SqlProductVersion { get; private set; }

        /// <summary>
        /// Default backup path
        /// </summary>
        public string BackupDirectory { get; private set; }
        public string MachineName { get; private set; }
        /// <summary>
        /// True unless the connected engine is Azure SQL Database. It gates the backup directory,
        /// machine name, custom file layout, the schema source and file relocation on restore.
        /// </summary>
        public bool IsMsSQL { get; private set; }

        /// <summary>
        /// Get a name of installed SQL system
        /// </summary>
        public bool GetSqlVersion { get; set; }
        /// <summary>
        /// SQL system name
        /// </summary>
        public string SqlVersionString { get; private set; }
        /// <summary>
        /// Login failed
        /// </summary>
        public bool IsLoginFailed { get; private set; }

        /// <summary>
        /// Holds the SMO Server as object; the typed Server property casts it back and yields null
        /// while it is unset.
        /// </summary>
        private object m_Server = null;
        private Server Server { get { return m_Server as Server; } set { m_Server = value; } }


        /// <summary>
        /// Enables withDoEvents in the base and starts with an empty Version, so SqlProductVersion
        /// is not null before the first connect.
        /// </summary>
        protected override void Init()
        {
            base.Init();
            withDoEvents = true;
            SqlProductVersion = new Version();
        }

        protected override void Done()
        {
            base.Done();
        }

        protected override String GetThreadName()
        {
            return "SQLSMO Thread";
        }

        /// <summary>
        /// Caller-owned list that GET_BACKUPS appends to. GetBackupFilesAsync sets it, and this
        /// class does not clear it.
        /// </summary>
        List<string> backupFiles = null;
        /// <summary>
        /// Filters for LIST_INSTALLED_DATABASES; when both are set, obbenixOnly decides the query.
        /// </summary>
        bool obbenixOnly = false, excludeObbenix = false;
        public string subDir = null;
        public bool useZip = false;
        /// <summary>
        /// True when the server's physical NetBIOS name matches this machine's name. BACKUP_DB then
        /// treats server paths as local files for zipping, moving and sizing.
        /// </summary>
        public bool isLocal = false;

        /// <summary>
        /// Runs one command against fields set beforehand and returns an ErrEnum value as int.
        /// query.msg is cleared first so a message from an earlier run of the same query is not
        /// returned. Exceptions from SMO and file calls are not caught here except where noted, so
        /// they leave the case early.
        /// </summary>
        protected override int ProcessingQuery(Query query)
        {
            ErrEnum result = ErrEnum.OK;
            CmdEnum cmd = (CmdEnum)query.Cmd;
            query.msg = null;

            switch (cmd)
            {
                case CmdEnum.SQL_SERVER_CONNECT:
                    result = CheckSQLDMOCommand(query);
                    if (result != ErrEnum.OK) return (int)result;
                    // Clears per-server state so values from an earlier connection do not survive
                    // a failed connect or a connect to Azure SQL Database.
                    MachineName = null;
                    isLocal = false;
                    BackupDirectory = null;
                    IsLoginFailed = false;
                    Server = new Server();

                    Server.ConnectionContext.ApplicationName = "Obbenix SQLSMO";
                    Server.ConnectionContext.ServerInstance = serverName;
                    // Windows authentication ignores login and password; SQL authentication passes
                    // both to the connection context.
                    if (useSSPI)
                    {
                        Server.ConnectionContext.LoginSecure = true;
                    }
                    else
                    {
                        Server.ConnectionContext.LoginSecure = false;
                        Server.ConnectionContext.Login = login;
                        Server.ConnectionContext.Password = password;
                    }

                    // With no database name, the connection opens the login's default database.
                    if (!String.IsNullOrEmpty(database))
                    {
                        Server.ConnectionContext.DatabaseName = database;
                    }

                    // Set a default connect timeout, SQL lock timeout, command timeout
                    Server.ConnectionContext.ConnectTimeout = TzTypesSettings.SqlConnectTimeout;
                    Server.ConnectionContext.LockTimeout = TzTypesSettings.SqlLockTimeout;
                    Server.ConnectionContext.StatementTimeout = TzTypesSettings.SqlStatementTimeout;
                    Server.ConnectionContext.MaxPoolSize = TzTypesSettings.SqlMaxPoolSize;

                    // Trust the self-signed server certificate
                    Server.ConnectionContext.TrustServerCertificate = true;

                    try
                    {
                        // Connects explicitly so failures appear here. The catch records whether
                        // the exception was a login failure, letting callers tell bad credentials
                        // from other errors, then rethrows it unchanged.
                        Server.ConnectionContext.Connect();
                    }
                    catch(Exception ex)
                    {
                        this.IsLoginFailed = ObbenixLib.SqlLoginFailure.IsLoginFailed(ex);
                        throw;
                    }

                    IsMsSQL = Server.DatabaseEngineType != DatabaseEngineType.SqlAzureDatabase;

                    if (GetSqlVersion)
                    {
                        // Runs only when GetSqlVersion is set. The single @@version cell has each
                        // CRLF, lone CR or LF replaced by a space, so a multi-line banner becomes
                        // one line.
                        string sql = "SELECT @@version";
                        DataSet ds = Server.ConnectionContext.ExecuteWithResults(sql);

                        if (ds != null && ds.Tables.Count == 1 && ds.Tables[0].Columns.Count == 1)
                        {
                            string version = (string)ds.Tables[0].Rows[0][0];
                            SqlVersionString = Regex.Replace(version, @"\r\n?|\n", " ");
                        }
                    }

                    this.SqlProductVersion = Server.Version;
                    // For example, a server with VersionMajor 9 gets a limit of 1, so each
                    // generated INSERT carries a single row.
                    this.bulkInsertLimit = Server.VersionMajor >= 10 ? 100 : 1; // before MsSQL2008 only one row per insert statement

                    if (IsMsSQL)
                    {
                        BackupDirectory = Server.BackupDirectory;
                        MachineName = Server.ComputerNamePhysicalNetBIOS;
                        // Case-insensitive name comparison; for example SRV01 and srv01 give
                        // isLocal true.
                        isLocal = TzIxtaVikHelper.EqualNoCase(Server.ComputerNamePhysicalNetBIOS, Environment.MachineName, false);
                        dbPath = Path.Combine(Server.InstallDataDirectory, "DATA");
                    }

                    break;

                case CmdEnum.SQL_SERVER_DISCONNECT:
                    result = CheckSQLDMOCommand(query);
                    if (result != ErrEnum.OK) return (int)result;

                    // Disconnect is skipped when no connect has run, and the reference is dropped
                    // so the next connect builds a fresh Server.
                    if (Server != null)
                    {
                        Server.ConnectionContext.Disconnect();
                        Server = null;
                    }
                    break;

                /*
                 * Check if the database exists on the server
                 */
                case CmdEnum.EXIST_DB:
                    result = CheckSQLDMOCommand(query);
                    if (result != ErrEnum.OK) return (int)result;

                    // A present name returns DB_EXIST with a localized message. Otherwise result
                    // stays OK and msg stays null, which ExistDBAsync returns.
                    if (Server.Databases.Contains(database))
                    {
                        query.msg = TzLocalization.GetEnumText(TzLocTextEnum.DatabaseExists);
                        result = ErrEnum.DB_EXIST;
                    }
                    break;

                /*
                 * Create a new database on the server
                 */
                case CmdEnum.CREATE_DB:
                    result = CheckSQLDMOCommand(query);
                    if (result != ErrEnum.OK) return (int)result;

                    // Simple recovery is set before creation. With the default path, SMO uses the
                    // server's default file locations.
                    Database db = new Database(Server, database);
                    db.RecoveryModel = RecoveryModel.Simple;

                    // Custom layout where dbDataPath and dbLogPath are full file names. SMO sizes
                    // are in kilobytes, so the data file starts at 8 MB and grows by 1 MB, and the
                    // log starts at 2 MB and grows by 10 percent.
                    if (!isDefaultPath)
                    {
                        db.FileGroups.Add(new FileGroup(db, "PRIMARY"));

                        DataFile df = new DataFile(db.FileGroups["PRIMARY"], database, dbDataPath);
                        df.Size = 8192.0;

                        df.GrowthType = FileGrowthType.KB;
                        df.Growth = 1024.0;
                        db.FileGroups["PRIMARY"].Files.Add(df);

                        LogFile lf = new LogFile(db, database + "_Log", dbLogPath);
                        lf.Size = 2048.0;
                        lf.GrowthType = FileGrowthType.Percent;
                        lf.Growth = 10.0;
                        db.LogFiles.Add(lf);
                    }

                    db.Create();
                    // Reloads the new database's properties from the server after Create.
                    db.Refresh();

                    break;

                /*
                 * Delete a database on the server
                 */
                case CmdEnum.DELETE_DB:
                    result = CheckSQLDMOCommand(query);
                    if (result != ErrEnum.OK) return (int)result;

                    // KillDatabase ends the database's connections and drops it; a name that does
                    // not exist is ignored.
                    if (Server.Databases.Contains(database))
                    {
                        Server.KillDatabase(database);
                    }
                    break;

                /*
                 * BackUp database
                 */
                case CmdEnum.BACKUP_DB:
                    result = CheckSQLDMOCommand(query);
                    if (result != ErrEnum.OK) return (int)result;

                    // An empty path falls back to the server's default backup directory, with
                    // subDir appended when given.
                    if (String.IsNullOrEmpty(backupPath))
                    {
                        backupPath = Server.BackupDirectory;

                        if (!String.IsNullOrEmpty(subDir))
                        {
                            backupPath = Path.Combine(backupPath, subDir);
                        }
                    }

                    backupSize = String.Empty;

                    bool fileExists = false;
                    bool created = false;
                    string originalBackupPath = null, tempPath = null;
                    // originalBackupDir keeps the requested path even after backupPath is
                    // redirected below. It holds the full backup file name, as the GetFileName and
                    // File.Exists calls on it show.
                    string originalBackupDir = backupPath;

                    // A path counts as remote when it is a UNC path or does not contain the server
                    // backup directory. For example, with D:\Backup as the backup directory,
                    // D:\Backup\x.bak is on the server and E:\x.bak is remote.
                    bool isRemote = (backupPath.StartsWith(@"\\") || (!backupPath.Contains(Server.BackupDirectory)));
                    bool isBackupPathLocal = false;

                    // When this machine is the server but the target lies outside the backup
                    // directory, SQL Server writes to a GUID-named .bak inside its backup
                    // directory. That file is moved to the requested path afterwards.
                    if (isLocal && isRemote)
                    {
                        isBackupPathLocal = true;
                        originalBackupPath = backupPath;
                        backupPath = Path.Combine(Server.BackupDirectory, Guid.NewGuid().ToString("N") + ".bak");
                    }

                    try
                    {
                        Database database = new Database(Server, this.database);
                        // The folder of the requested file, used both for the server-side check
                        // and for local directory creation.
                        string backupDirectory = Path.GetDirectoryName(originalBackupDir);

                        // Server-side case: existence is tested through the server by listing the
                        // folder with xp_dirtree at depth 1 including files. The file name is
                        // matched case-insensitively, and a missing folder is created with
                        // xp_create_subdir.
                        if (!isRemote)
                        {
                            // Check on the server if the backup file exists
                            string backupFileName = Path.GetFileName(originalBackupDir);
                            // Single quotes are doubled because the folder is embedded in a T-SQL
                            // string literal; for example Bak'Dir becomes Bak''Dir.
                            string sqlBackupDirectory = (backupDirectory ?? String.Empty).Replace("'", "''");
                            bool fileFound = false;
                            DataTable dirTable = database.ExecuteWithResults("exec xp_dirtree N'" + sqlBackupDirectory + "', 1, 1").Tables[0];
                            foreach (DataRow row in dirTable.Rows)
                            {
                                if (TzIxtaVikHelper.EqualNoCase(row["subdirectory"].ToString(), backupFileName, false))
                                {
                                    fileFound = true;
                                    break;
                                }
                            }

                            if (fileFound)
                            {
                                if (!allowOverwrite)
                                    throw new Exception("File allready exists '" + originalBackupDir + "'");
                            }
                            else
                            {
                                // Create the directory on the server if it is missing
                                database.ExecuteNonQuery("DECLARE @BakDest nvarchar(1024) = N'" + sqlBackupDirectory + "'; \nDECLARE @DirExists int; \nEXEC master.dbo.xp_fileexist @BakDest, @DirExists OUT; \nIF @DirExists = 0 EXEC master.sys.xp_create_subdir @BakDest");
                            }
                        }
                        else
                        {
                            // Client-side case: an existing target is renamed to target plus .bak
                            // so it can be put back if the backup fails. A missing folder is
                            // created unless its parent is the server backup directory.
                            bool canCreatePath = true;

                            if (File.Exists(originalBackupDir))
                            {
                                if (!allowOverwrite)
                                {
                                    throw new Exception("File allready exists '" + originalBackupDir + "'");
                                }

                                // A non-null tempPath tells the finally block that a previous file
                                // was set aside. An older leftover temp file is deleted first, and
                                // the move happens only if that delete reports success.
                                tempPath = originalBackupDir + ".bak";
                                bool b = true;

                                if (File.Exists(tempPath))
                                    b = TzUtils.DeleteFile(tempPath, false);

                                if (b) File.Move(originalBackupDir, tempPath);
                            }
                            else
                            {
                                if (!Directory.Exists(backupDirectory))
                                {
                                    // A missing folder directly under the server backup directory
                                    // is not created here, and no placeholder file is made for it.
                                    if (TzIxtaVikHelper.EqualNoCase(Path.GetDirectoryName(backupDirectory), this.Server.BackupDirectory, false))
                                    {
                                        canCreatePath = false;
                                    }
                                    else
                                    {
                                        Directory.CreateDirectory(backupDirectory);
                                    }
                                }
                            }

                            // Tells the finally block to delete originalBackupDir if the backup
                            // does not complete.
                            created = true;

                            if (canCreatePath)
                            {
                                // Creates an empty file at the backup target and adjusts its
                                // access through the runtime platform service before SQL Server
                                // writes to it.
                                File.Create(backupPath).Close();
                                ServiceLocator.RuntimePlatform.SetFileAccess(backupPath);
                            }
                        }

                        Backup backup = new Backup();
                        backup.Action = BackupActionType.Database;
                        backup.Database = this.database;
                        backup.Devices.Add(new BackupDeviceItem(backupPath, DeviceType.File));
                        // Initialize overwrites existing backup sets on the device, so the file
                        // holds only this full backup. Checksum verifies pages, and
                        // ContinueAfterError keeps going past checksum errors.
                        backup.Initialize = true;
                        backup.Checksum = true;
                        backup.ContinueAfterError = true;
                        /*
                         * Full database backup, not incremental.
                         */
                        backup.Incremental = false;
                        backup.LogTruncation = BackupTruncateLogType.Truncate;

                        backup.SqlBackup(Server);
                       
                        // Marks success for the finally block; any exception before this line
                        // leaves fileExists false and triggers the cleanup there.
                        fileExists = true;
                        if (useZip)
                        {
                            // Zipping runs only when the file sits on this machine. The .bak is
                            // deleted, and backupPath becomes the zip file with its extension set
                            // to .zip.
                            if (isBackupPathLocal || isLocal) //Create zip file
                            {
                                var zipPath = TzUtils.ZipFile(backupPath);
                                TzUtils.DeleteFile(backupPath, false);
                                backupPath = zipPath;
                                backupPath = Path.Combine(Path.GetDirectoryName(backupPath),
                                    Path.GetFileNameWithoutExtension(backupPath)) + ".zip";                                
                            }
                        }
                        // For a redirected backup, any file at the requested path is deleted, or
                        // else its folder is created. The backup is then moved there, and
                        // backupPath reports that final location.
                        if (isBackupPathLocal)
                        {
                            if (File.Exists(originalBackupPath))
                                TzUtils.DeleteFile( originalBackupPath, false);
                            else
                            {
                                var backups_dir = Path.GetDirectoryName(originalBackupPath);

                                if (!Directory.Exists(backups_dir))
                                {
                                    Directory.CreateDirectory(backups_dir);
                                }
                            }
                            //Copy backup from localhost to network
                            File.Move(backupPath, originalBackupPath);
                            backupPath = originalBackupPath;
                        }

                        // The size is read only where the file is reachable from this machine. On
                        // UnauthorizedAccessException, backupSize holds the message and the break
                        // leaves the case; the finally block still runs.
                        if (isLocal || isBackupPathLocal)
                        {
                            // check backup file size
                            try
                            {
                                var fi = new FileInfo(backupPath);
                                if (fi != null)
                                {
                                    backupSize = TzUtils.GetStringFileSize(fi.Length);
                                }
                            }
                            catch (UnauthorizedAccessException ex)
                            {
                                backupSize = ex.Message;
                                break;
                            }
                        }
                    }
                    finally
                    {
                        // remove temp file 'backuppath + .bak' on success
                        // or move back to 'backuppath'
                        if (fileExists)
                        {
                            // On success, only the previous file that was set aside is removed.
                            if (tempPath != null)
                            {
                                TzUtils.DeleteFile(tempPath, false);
                            }
                        }
                        else
                        {
                            // On failure, the placeholder or partial file is deleted when this
                            // case created it. The set-aside previous file is moved back only if
                            // that delete succeeded.
                            bool b = true;

                            if (created)
                            {
                                b = TzUtils.DeleteFile(originalBackupDir, false);
                            }

                            if (b && tempPath != null)
                            {
                                File.Move(tempPath, originalBackupDir);
                            }
                        }
                    }

                    break;

                case CmdEnum.RESTORE_DB:
                    // Clearing all ADO.NET connection pools first closes idle pooled connections
                    // that could keep the target database in use during the restore.
                    SqlConnection.ClearAllPools();
                    result = CheckSQLDMOCommand(query);
                    if (result != ErrEnum.OK)
                        return (int)result;
                    // Access on an existing backup file is adjusted before the restore reads it.
                    if (File.Exists(backupPath))
                    {
                        ServiceLocator.RuntimePlatform.SetFileAccess(backupPath);
                    }
                    
                    RestoreDBFromBackup( database,  backupPath);
                    break;

                /*
                 * Create a new Obbenix database
                 */
                case CmdEnum.CREATE_OBBENIX_DB:
                    result = CheckSQLDMOCommand(query);
                    if (result != ErrEnum.OK) return (int)result;

                    // The custom file layout and AutoClose apply only to a server that is not
                    // Azure SQL Database. Create runs only when no database of that name exists
                    // yet.
                    Database sqlDatabase = new Database(Server, database);

                    if (IsMsSQL)
                    {
                        sqlDatabase.AutoClose = false;

                        if (!isDefaultPath)
                        {
                            sqlDatabase.FileGroups.Add(new FileGroup(sqlDatabase, "PRIMARY"));

                            DataFile df = new DataFile(sqlDatabase.FileGroups["PRIMARY"], database, dbDataPath);
                            df.Size = 8192;
                            df.GrowthType = FileGrowthType.KB;
                            df.Growth = 1024;
                            sqlDatabase.FileGroups["PRIMARY"].Files.Add(df);

                            LogFile lf = new LogFile(sqlDatabase, database + "_Log", dbLogPath);
                            lf.Size = 2048;
                            lf.GrowthType = FileGrowthType.Percent;
                            lf.Growth = 10;
                            sqlDatabase.LogFiles.Add(lf);
                        }
                    }
                    if (!Server.Databases.Contains(database))
                    {
                        sqlDatabase.Create();
                    }

                    sqlDatabase.Refresh();

                    // The schema comes from the embedded script when useScript is set or the
                    // server is not Azure. Otherwise the bundled backup at ObbenixBackupPath is
                    // restored, and if that file is missing the case ends with ERROR and a
                    // localized message, skipping the language data step.
                    if (useScript || IsMsSQL)
                    {
                        string script = GetScript();

                        // Without users, the text from each ON marker through its OFF marker is
                        // cut out. The offsets 44 and 42 are one more than the 43- and
                        // 41-character OFF statements, so one character after each OFF marker goes
                        // too. A marker at position 0, a missing marker, or OFF before ON leaves
                        // the script unchanged.
                        if (!withUser)
                        {
                            int pos1 = script.IndexOf("SET IDENTITY_INSERT [dbo].[UserAccount] ON");
                            int pos2 = script.IndexOf("SET IDENTITY_INSERT [dbo].[UserAccount] OFF");

                            if (pos1 > 0 && pos2 > pos1)
                            {
                                script = script.Substring(0, pos1) + script.Substring(pos2 + 44);
                            }

                            pos1 = script.IndexOf("SET IDENTITY_INSERT [dbo].[UserGroup] ON");
                            pos2 = script.IndexOf("SET IDENTITY_INSERT [dbo].[UserGroup] OFF");

                            if (pos1 > 0 && pos2 > pos1)
                            {
                                script = script.Substring(0, pos1) + script.Substring(pos2 + 42);
                            }
                        }
                        sqlDatabase.ExecuteNonQuery(script);
                    }
                    else
                    {
                        if (File.Exists(TzTypesSettings.ObbenixBackupPath))
                        {
                            ServiceLocator.RuntimePlatform.SetFileAccess(TzTypesSettings.ObbenixBackupPath);
                        }
                        else
                        {
                            query.msg = TzLocalization.GetEnumText(TzLocTextEnum.NoDatabase_Backup);
                            result = ErrEnum.ERROR;
                            break;
                        }

                        RestoreDBFromBackup(database, TzTypesSettings.ObbenixBackupPath);
                    }

                    // The Language table is read as XML from the in-memory TzTypesSettings.Zip
                    // bytes. It is passed to GenerateDataScripts without identity and with
                    // bulkInsertLimit, and the resulting script runs in the new database.
                    using (MemoryStream ms = new MemoryStream(TzTypesSettings.Zip))
                    {
                        using (DataSet ds = new DataSet())
                        {
                            ds.ReadXml(ms);
                            TzDataTable dt = new TzDataTable(TzTable.Language, ds);
                            StringBuilder sb = new StringBuilder();
                            dt.GenerateDataScripts(sb, false, this.bulkInsertLimit);
                            sqlDatabase.ExecuteNonQuery(sb.ToString());
                        }
                    }
                    break;
                /*
                 * Schnelle Suche der SQL-Server im Network 
                 */
                case CmdEnum.FAST_LIST_AVAILABLE_SQL_SERVERS:
                    // Fast discovery passes true to the service, while LIST_AVAILABLE_SQL_SERVERS
                    // passes the fastSearch field.
                    result = CheckSQLDMOCommand(query);
                    if (result != ErrEnum.OK) return (int)result;
                    availableSqlServers.Clear();
                    availableSqlServers.AddRange(_sqlServerInfoService.GetAvailableInstances(true));
                    break;

                /*
                 * Get a list of all SQL Servers on network (Longer waiting time than with the 
                 * fast method FAST_LIST_AVAILABLE_SQL_SERVERS
                 */
                case CmdEnum.LIST_AVAILABLE_SQL_SERVERS:
                    result = CheckSQLDMOCommand(query);
                    if (result != ErrEnum.OK) return (int)result;
                    availableSqlServers.Clear();
                    availableSqlServers.AddRange(_sqlServerInfoService.GetAvailableInstances(fastSearch));
                    break;

                /*
                 * Get a list of all databases
                 */
                case CmdEnum.LIST_DATABASES:
                    result = CheckSQLDMOCommand(query);
                    if (result != ErrEnum.OK) return (int)result;

                    // Only accessible databases are listed, and the primary file path is left null
                    // for Azure SQL Database.
                    databases.Clear();
                   
                    Microsoft.SqlServer.Management.Smo.DatabaseCollection dbs = Server.Databases;
                   
                    if (dbs != null)
                    {
                        foreach (Database d in dbs)
                        {
                            if (d.IsAccessible)
                            {
                                string primaryDir = (d.DatabaseEngineType != DatabaseEngineType.SqlAzureDatabase ? d.PrimaryFilePath : null);
                                SqlDatabase sd = new SqlDatabase(d.Name, primaryDir);
                                databases.Add(sd);
                            }
                        }
                    }
                    break;
                /*
                 * Finde vorhandene Datenbanken auf dem Server ermitteln
                 */
                case CmdEnum.LIST_INSTALLED_DATABASES:
                    result = CheckSQLDMOCommand(query);
                    if (result != ErrEnum.OK) return (int)result;

                    installedDatabases.Clear();

                    // With a filter on a non-Azure server, one query selects online databases the
                    // login can access, split by whether they hold a user table dbo.dbinfo. NOT
                    // NULL keeps those with it and NULL keeps those without. Otherwise every
                    // accessible database is enumerated through SMO and the filters are ignored.
                    if (IsMsSQL && (obbenixOnly || excludeObbenix))
                    {
                        string sql = "SELECT name \r\nFROM sys.databases \r\nWHERE \r\nHAS_DBACCESS(name) = 1 AND\r\nstate_desc = 'ONLINE' AND\r\nCASE WHEN state_desc = 'ONLINE' THEN OBJECT_ID(QUOTENAME(name) +'.[dbo].[dbinfo]', 'U') END IS " + (obbenixOnly ? "NOT NULL" : "NULL") + " \r\nORDER BY name"; 
                        DataTable dt = Server.ConnectionContext.ExecuteWithResults(sql).Tables[0];

                        foreach (DataRow dr in dt.Rows)
                        {
                            string name = (string)dr[0];
                            installedDatabases.Add(name);
                        }
                    }
                    else
                    {
                        if (Server.Databases != null)
                        {
                            foreach (Database d in Server.Databases)
                            {
                                if (d.IsAccessible)
                                    installedDatabases.Add(d.Name);
                            }
                        }
                    }
                    break;

                case CmdEnum.GET_BACKUPS:
                    {
                        // Lists the folder recursively with xp_dirtree at depth 0 including files,
                        // with quotes doubled for the literal. Rows with file=1 are appended to
                        // the caller's list in name order, as bare file names without their
                        // subfolders.
                        string sql = "exec xp_dirtree N'" + (backupPath ?? String.Empty).Replace("'", "''") + "', 0, 1, N'*'";
                        DataTable dt = Server.ConnectionContext.ExecuteWithResults(sql).Tables[0];

                        if ((dt != null) && (dt.Rows.Count > 0))
                        {
                            foreach (DataRow dataRow in dt.Select("file=1", "subdirectory ASC"))
                            {
                                string backupFile = (string)dataRow["subdirectory"];
                                backupFiles.Add(backupFile);
                            }
                        }
                    }

                    break;

                /*
                 * Mandant anlegen
                 */
                case CmdEnum.INCLUDE_TEMPLATE_CLIENTS:
                    result = CheckSQLDMOCommand(query);
                    if (result != ErrEnum.OK) return (int)result;
                    Database sqlDatabase2 = new Database(Server, database);

                    if (Directory.Exists(TzTypesSettings.TemplateClientPath))
                    {
                        // Info and RepLanguage are left out of every template script, matched
                        // without regard to case.
                        HashSet<string> tableNamesToExcludeFromScript = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                        tableNamesToExcludeFromScript.Add("Info"); //Exclude empty tables
                        tableNamesToExcludeFromScript.Add("RepLanguage"); //Same has Language, only has less fields

                        // Each XML template is loaded into a fresh dataset and scripted and
                        // executed on its own, so files already applied stay applied if a later
                        // one throws.
                        string[] templateFunds = Directory.GetFiles(TzTypesSettings.TemplateClientPath, "*.xml"); //Get all templates

                        foreach (string templateFund in templateFunds)
                        {
                            using (DataSet dataSetFund = TzTypesSettings.CreateDS(true))
                            {
                                TzXmlReader.ReadXml(dataSetFund, templateFund); //Read backup
                                //Do not overwrite this tables
                                foreach (TzTable table in TzFilter.EmptyFilter |
                                    TzTable.RegLine | TzTable.Template | TzTable.TemplateCostAccMapping | TzTable.TemplateCost | TzTable.Branch)
                                {

                                    // Removing these tables from the dataset keeps them out of the
                                    // generated script.
                                    TzTableInfo tableInfo = TzTableProvider.Instance[table];

                                    if (dataSetFund.Tables.Contains(tableInfo.TableName))
                                    {
                                        dataSetFund.Tables.Remove(tableInfo.TableName);
                                    }
                                }
                                StringBuilder strb = new StringBuilder();

                                foreach (DataTable dataTable in dataSetFund.Tables)
                                {
                                    if (!tableNamesToExcludeFromScript.Contains(dataTable.TableName))
                                    {
                                        bool useIdentity = false;


                                        // Tables unknown to TzTableProvider are skipped. Only
                                        // Currency is scripted with its identity values, and every
                                        // table uses bulkInsertLimit rows per statement.
                                        TzTableInfo tableInfo = TzTableProvider.Instance[dataTable.TableName];

                                        if (tableInfo != null)
                                        {
                                            if (tableInfo.Table.Equals(TzTable.Currency))
                                                useIdentity = true;

                                            new TzDataTable(tableInfo.Table, dataTable).GenerateDataScripts(strb, useIdentity, this.bulkInsertLimit);
                                        }
                                    }
                                }

                                sqlDatabase2.ExecuteNonQuery(strb.ToString());
                            }
                        }

                    }
                    else
                        throw new Exception("Directory not found '" + TzTypesSettings.TemplateClientPath + "'");

                    break;
                default:
                    // Unhandled command codes go to the base command manager.
                    return base.ProcessingQuery(query);
            }

            return (int)result;
        }

        /// <summary>
        /// Appends INSERT statements for every row of dt to sql, listing the FilterPrimary columns
        /// in order. IDENTITY_INSERT is switched on around them when the first row reports IsInt,
        /// and an empty table adds nothing.
        /// </summary>
        private void InsertRecords(TzDataTable dt, StringBuilder sql)
        {
            if (dt.Rows.Count == 0) return;
            bool hasIdentity = dt.Rows[0].IsInt;
            string tableName = dt.TableName;
            StringBuilder insertStmt = new StringBuilder();
            insertStmt.Append(String.Format("INSERT[dbo].[{0}](", tableName));

            // isFirst stays false until the first item has been written; after that, later items
            // are prefixed with a comma.
            bool isFirst = false;
            foreach (TzTableStructEntry f in dt.TableInfo.FilterPrimary)
            {
                insertStmt.Append(String.Format("{0}[{1}]", isFirst ? ", " : String.Empty, f));
                if (!isFirst) isFirst = true;
            }
            insertStmt.Append(") VALUES ");
            int maxrows = 100, rowIndex = 1;
            if (hasIdentity) sql.AppendLine(String.Format("SET IDENTITY_INSERT [dbo].[{0}] ON", tableName));

            isFirst = false;
            // Each row either opens a new INSERT header or continues the current VALUES list with
            // a comma. Strings become N'...' through SQLString and dates a DateTime CAST in
            // yyyy-MM-dd HH:mm:ss.fff form. Images give their GUID in quotes, booleans give 1 or
            // 0, and other types their integer value.
            foreach (TzDataRow dr in dt.Rows)
            {
                sql.Append(String.Format("{0}{1}", isFirst ? ", " : insertStmt.ToString(), Environment.NewLine));
                StringBuilder values = new StringBuilder("(");
                bool isFirstF = false;
                foreach (TzTableStructEntry f in dt.TableInfo.FilterPrimary)
                {
                    values.Append(isFirstF ? ", " : String.Empty);
                    TzDataCell dc = dr[f];

                    if (dc.FieldType == TzFieldType.String || dc.FieldType == TzFieldType.WideString || dc.FieldType == TzFieldType.Memo)
                    {
                        values.Append(String.Format("N'{0}'", TzIxtaVikHelper.SQLString(dc.StringValue)));
                    }
                    else if (dc.FieldType == TzFieldType.Date || dc.FieldType == TzFieldType.DateTime ||
                        dc.FieldType == TzFieldType.DateTime_DDMMYYYY || dc.FieldType == TzFieldType.DateTime_MMDDYYYY ||
                        dc.FieldType == TzFieldType.DateTime_YYYYMMDD)
                    {
                        values.Append(String.Format("CAST(N'{0}' AS DateTime)", dc.DateValue.ToString("yyyy-MM-dd HH:mm:ss.fff")));
                    }
                    else if (dc.FieldType == TzFieldType.Image)
                    {
                        values.Append(String.Format("'{0}'", dc.GuidValue.ToString()));
                    }
                    else
                    {
                        if (dc.FieldType == TzFieldType.Boolean || dc.FieldType == TzFieldType.B)
                        {
                            values.Append((dc.BooleanValue ? "1" : "0"));
                        }
                        else
                        {
                            values.Append(dc.IntValue.ToString());
                        }
                    }
               
                    if (!isFirstF) isFirstF = true;
                }
                values.Append(")");
                sql.Append(values);
                // rowIndex starts at 1, so the first GO follows the 99th row; it then restarts at
                // 0, so later batches hold 100 rows. After each GO the next row opens a new INSERT
                // header. For example, 250 rows give batches of 99, 100 and 51.
                if (++rowIndex >= maxrows)
                {
                    sql.AppendLine();
                    sql.AppendLine("GO");
                    rowIndex = 0;
                    isFirst = false;
                }
                else
                {
                    isFirst = true;
                }
            }
            sql.AppendLine();
            // IDENTITY_INSERT is switched off once, after the last batch.
            if (hasIdentity) sql.AppendLine(String.Format("SET IDENTITY_INSERT [dbo].[{0}] OFF", tableName));
        }

        /// <summary>
        /// Check SQLDMO ready
        /// </summary>
        /// <param name="query"></param>
        /// <returns></returns>
        private ErrEnum CheckSQLDMOCommand(Query query)
        {
            return ErrEnum.OK;
        }

        /// <summary>
        /// Restores dbname from backupPath, replacing the existing database. A missing database is
        /// first created empty with simple recovery so that its PrimaryFilePath gives the folder
        /// the restored files move to.
        /// </summary>
        private void RestoreDBFromBackup(string dbname, string backupPath)
        {
            Database db = null;

            db = Server.Databases[dbname];

            if (db == null)
            {
                db = new Database(Server, dbname);
                db.RecoveryModel = RecoveryModel.Simple;
                db.Create();
            }

            try
            {
                // Switching the connection to master and killing all sessions on the database
                // frees it for the restore; any error in these two steps is ignored.
                Server.ConnectionContext.SqlConnectionObject.ChangeDatabase("master");
                Server.KillAllProcesses(dbname);
            }
            catch { }

            Restore restore = new Restore();
            restore.Database = dbname;
            restore.Action = RestoreActionType.Database;
            string tempPath = null;

            string defaultBackupPath = Server.BackupDirectory;
            // A file outside the server's backup directory is copied to a GUID-named .bak there
            // first, so the server reads it from its own backup folder. The finally block deletes
            // that copy.
            if (!backupPath.Contains(defaultBackupPath))
            {
                tempPath = Path.Combine(defaultBackupPath, Guid.NewGuid().ToString("N") + ".bak");
                File.Copy(backupPath, tempPath, true);
                backupPath = tempPath;
            }

            try
            {
                BackupDeviceItem device = new BackupDeviceItem(backupPath, DeviceType.File);
                restore.Devices.Add(device);
                if (IsMsSQL)
                {
                    // The first two rows of the backup's file list are relocated into the existing
                    // database's primary folder: the first to dbname.mdf and the second to
                    // dbname_log.ldf. For dbname Demo these are Demo.mdf and Demo_log.ldf.
                    DataTable fileList = restore.ReadFileList(Server);
                    string logNameFromBackup = fileList.Rows[0][0].ToString();
                    string dataDest = Path.Combine(db.PrimaryFilePath, dbname + ".mdf");
                    string logNameFromBackup1 = fileList.Rows[1][0].ToString();
                    string dataDest1 = Path.Combine(db.PrimaryFilePath, dbname + "_log.ldf");
                    restore.RelocateFiles.Add(new RelocateFile(logNameFromBackup, dataDest));
                    restore.RelocateFiles.Add(new RelocateFile(logNameFromBackup1, dataDest1));
                }
                // The database is set offline, replaced, looked up again and brought online. The
                // server object is then refreshed so later listings see the restored state.
                db.SetOffline();
                restore.ReplaceDatabase = true;
                restore.SqlRestore(Server);
                db = Server.Databases[dbname];
                db.SetOnline();
                Server.Refresh();
            }
            finally
            {
                if (!String.IsNullOrEmpty(tempPath) && File.Exists(tempPath))
                {
                    try
                    {
                        File.Delete(tempPath);
                    }
                    catch { }
                }
            }
        }


        /// <summary>
        /// Stores the connection settings in the fields the connect case reads, then runs it.
        /// IsConnected is set only when the query ends with OK, and the returned message stays null
        /// on a plain success.
        /// </summary>
        public async Task<string> ConnectAsync(string serverName, bool useSSPI, string login, string password, string database = null)
        {
            SqlProductVersion = new Version();

            this.serverName = serverName;
            this.useSSPI = useSSPI;
            this.login = login;
            this.password = password;
            this.database = database;

            using (var query = new DMOQuery(CmdEnum.SQL_SERVER_CONNECT))
            {
                await ProcessQueryAsync(query);
                isConnected = (query.Err == ErrEnum.OK);
                return query.msg;
            }
        }

        public async Task DisconnectAsync()
        {
            using (var query = new DMOQuery(CmdEnum.SQL_SERVER_DISCONNECT))
            {
                await ProcessQueryAsync(query);
            }
        }

        /// <summary>
        /// Returns the shared availableSqlServers list, which the next discovery call clears and
        /// refills.
        /// </summary>
        public async Task<List<string>> FastListAvailableSQLServers()
        {
            using (var query = new DMOQuery(CmdEnum.FAST_LIST_AVAILABLE_SQL_SERVERS))
            {
                await ProcessQueryAsync(query);
            }
            return availableSqlServers;
        }

        public async Task<List<string>> ListAvailableSQLServersAsync(bool fastSearch)
        {
            this.fastSearch = fastSearch;
            using (var query = new DMOQuery(CmdEnum.LIST_AVAILABLE_SQL_SERVERS))
            {
                await ProcessQueryAsync(query);
            }
            return availableSqlServers;
        }

        public async Task<List<SqlDatabase>> ListDatabasesAsync()
        {
            using (var query = new DMOQuery(CmdEnum.LIST_DATABASES))
            {
                await ProcessQueryAsync(query);
            }

            return databases;
        }

        /// <summary>
        /// The filter flags are stored before the query runs, because the case reads them from
        /// fields.
        /// </summary>
        public async Task<List<string>> ListInstalledDatabasesAsync(bool obbenixOnly, bool excludeObbenix = false)
        {
            using (var query = new DMOQuery(CmdEnum.LIST_INSTALLED_DATABASES))
            {
                 this.obbenixOnly = obbenixOnly;
                this.excludeObbenix = excludeObbenix;
                await ProcessQueryAsync(query);
            }

            return installedDatabases;
        }

        /// <summary>
        /// Check database name exists on server 
        /// </summary>
        /// <param name="DBName"></param>
        /// <returns>error string, else null</returns>
        public async Task<string> ExistDBAsync(string DBName)
        {
            // The returned msg is non-null only when the database exists.
            database = DBName;
            using (var query = new DMOQuery(CmdEnum.EXIST_DB))
            {
                await ProcessQueryAsync(query);
                return query.msg;
            }
        }

        public async Task<string> CreateDBAsync(string database, bool isDefaultPath, string dbDataPath, string dbLogPath)
        {
            this.database = database;
            this.isDefaultPath = isDefaultPath;
            this.dbDataPath = dbDataPath;
            this.dbLogPath = dbLogPath;
            using (var query = new DMOQuery(CmdEnum.CREATE_DB))
            {
                await ProcessQueryAsync(query);
                return query.msg;
            }

        }

        public async Task<string> DeleteDBAsync(string DBName)
        {
            database = DBName;
            using (var query = new DMOQuery(CmdEnum.DELETE_DB))
            {
                await ProcessQueryAsync(query);
                return query.msg;
            }

        }

        /// <summary>
        /// backupPath may be a full file name, or empty to fall back to the server backup directory
        /// plus subDir. Afterwards the field holds the final path.
        /// </summary>
        public async Task<string> BackupDBAsync(string DBName, string backupPath, string subDir = null, bool allowOverwrite = true, bool useZip = false)
        {
            database = DBName;
            this.backupPath = backupPath;
            this.subDir = subDir;
            this.allowOverwrite = allowOverwrite;
            this.useZip = useZip;
            using (var query = new DMOQuery(CmdEnum.BACKUP_DB))
            {
                await ProcessQueryAsync(query);
                return query.msg;
            }

        }

        public async Task<string> RestoreDBAsync(string DBName, string backupPath)
        {
            database = DBName;
            this.backupPath = backupPath;
            using (var query = new DMOQuery(CmdEnum.RESTORE_DB))
            {
                await ProcessQueryAsync(query);
                return query.msg;
            }
        }

        /// <summary>
        /// Creates and seeds the database, and returns at once with any message from that step.
        /// Only then are template clients imported, when includeTemplateClients is set; null means
        /// no message.
        /// </summary>
        public async Task<string> CreateObbenixDBAsync(string database, bool isDefaultPath, bool useScript, string dbDataPath, string dbLogPath, bool withUser = true, bool includeTemplateClients = false)
        {
            this.database = database;
            this.useScript = useScript;
            this.isDefaultPath = isDefaultPath;
            this.dbDataPath = dbDataPath;
            this.dbLogPath = dbLogPath;
            this.withUser = withUser;
            using (var query = new DMOQuery(CmdEnum.CREATE_OBBENIX_DB))
            {
                await ProcessQueryAsync(query);
                if (query.msg != null)
                    return query.msg;
            }
            if (includeTemplateClients)
                return await IncludeTemplateClientsAsync(database);
            return null;
        }

        /// <summary>
        /// Import templates of client plans
        /// </summary>
        public async Task<string> IncludeTemplateClientsAsync(string database)
        {
            this.database = database;
            using (var query = new DMOQuery(CmdEnum.INCLUDE_TEMPLATE_CLIENTS))
            {
                await ProcessQueryAsync(query);
                return query.msg;
            }
        }







        /// <summary>
        /// File names found under backupPath are appended to the given list, which is used directly
        /// rather than copied.
        /// </summary>
        public async Task<string> GetBackupFilesAsync(string backupPath, List<string> backupFiles)
        {
            this.backupPath = backupPath;
            this.backupFiles = backupFiles;
            using (var query = new DMOQuery(CmdEnum.GET_BACKUPS))
            {
                await ProcessQueryAsync(query);
                return query.msg;
            }
        }
    }
}
