using System;
using System.Data;
using System.IO;
using System.Text;
using System.Reflection;
using NLog;
using Obbenix.Fa.Legacy.Types.Shared.Services;

namespace IxtaVik
{
    /// <summary>
    /// Process-wide settings of the library: product data, the defaults of a server instance,
    /// the network and SQL tuning values that the settings files overwrite, the paths of the
    /// settings, temporary and log files, and the logging entry points.
    /// </summary>
    public static partial class TzTypesSettings
    {
        private static readonly Logger logger = LogManager.GetLogger("Obbenix");
        private static string logDir;

        /// <summary>The folder that settings, backups and logs are kept in.</summary>
        public static string DataDirectory { get; set; } = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Obbenix");

        #region Product

        public static string AppPath { get; set; } = AppDomain.CurrentDomain.BaseDirectory;
        public static string ProductCode { get; set; } = "OBBENIX";
        public static string ProductVersion { get; set; } = typeof(TzTypesSettings).Assembly.GetName().Version.ToString();
        /// <summary>The language of the product texts (a language id of the Language table).</summary>
        public static int ProductLanguage { get; set; } = 1;
        /// <summary>The localization language that texts start in (a LocLanguage id).</summary>
        public static int ProductLanguageFID { get; set; } = 1;
        public static string SetupKind { get; set; } = "OBBENIX";
        /// <summary>A portable installation has one instance only.</summary>
        public static bool IsPortable { get; set; }
        /// <summary>Set when the server runs inside the modules host, which serves the REST API and web app itself.</summary>
        public static bool IsHostingEnvironment { get; set; }
        public static bool TraceEnabled { get; set; }

        #endregion

        #region Server instance defaults

        public const string DefaultInstanceString = "OBBENIX";
        public static string ServerInstance { get; set; } = DefaultInstanceString;
        public static string ServerIP { get; set; } = "localhost";
        public static ushort ServerPort { get; set; } = 9600;
        public static ushort RestApiPort { get; set; } = 9601;
        public static ushort ProxyPort { get; set; } = 9602;
        public static string RestAddress { get; set; } = "http://localhost:9601";
        public static bool HostRestApi { get; set; } = true;
        public static bool HostWebApp { get; set; } = true;
        public static string SysLogin { get; set; } = "sys";
        public static string SysPassword { get; set; } = string.Empty;
        /// <summary>The RSA-encrypted system password as the registry keeps it; empty when none is kept.</summary>
        public static byte[] SysRSAP { get; set; } = new byte[0];
        /// <summary>A standalone installation keeps its settings per user, not per machine.</summary>
        public static bool Standalone { get; set; }
        /// <summary>The text of the instance list's entry that opens the instance management.</summary>
        public static string ManageInstancesString { get; set; } = "<Manage instances...>";

        /// <summary>The address an instance is reached at: its server IP, or the machine name for "*".</summary>
        public static string GetServerAddress(ObbenixInstance instance)
        {
            return string.IsNullOrEmpty(instance.ServerIP) || instance.ServerIP == "*" ? Environment.MachineName : instance.ServerIP;
        }

        /// <summary>"address:port".</summary>
        public static string GetFullServerAddress(string serverIP, ushort port) => serverIP + ":" + port;
        /// <summary>The RSA key (XML) that passwords kept in the registry are encrypted with; a new key until one is read.</summary>
        public static string RSA { get; set; } = TzUtils.CreateRSAKey();
        public static string ArchivePath { get; set; } = Path.Combine(DataDirectory, "Archive");

        public static string SqlInstance { get; set; } = "(local)";
        public static string DBName { get; set; } = "Obbenix";
        public static string saUser { get; set; } = "sa";
        public static string saPassword { get; set; } = string.Empty;
        public static bool useSSPI { get; set; } = true;

        /// <summary>The last date on which orange (ESR) payment slips are accepted.</summary>
        public static DateTime EsrLastDate { get; set; } = new DateTime(2022, 9, 30);

        #endregion

        #region Network and SQL tuning

        public static int LogLevel { get; set; }
        public static bool LogQuery { get; set; }
        public static int BufferSize { get; set; } = 65536;
        public static int BufferFileSize { get; set; } = 1048576;
        public static bool QuerySendAll { get; set; } = true;
        public static bool QueryMergeHeader { get; set; } = true;
        public static int LockCmdWaitDelay { get; set; } = 30;
        /// <summary>Network timeout in milliseconds.</summary>
        public static int NetTimeout { get; set; } = 60000;
        public static bool KeepAlive { get; set; } = true;
        public static int KeepAliveTime { get; set; } = 60000;
        public static int KeepAliveInterval { get; set; } = 1000;
        public static bool UseNagleAlgorithm { get; set; }
        public static byte CompressionLevel { get; set; }
        public static int workingSetSize { get; set; }
        public static int SqlConnectRetryCount { get; set; } = 1;
        public static int SqlConnectRetryInterval { get; set; } = 10;
        public static int SqlConnectTimeout { get; set; } = 15;
        public static int SqlLockTimeout { get; set; } = -1;
        public static int SqlMaxPoolSize { get; set; } = 100;
        public static bool SqlPooling { get; set; } = true;
        public static int SqlStatementTimeout { get; set; } = 600;

        #endregion

        #region Files

        public static string ObbenixSettingsFilePath => Path.Combine(DataDirectory, "ObbenixSettings.json");
        public static string ObbenixServerSettingsXML => Path.Combine(DataDirectory, "ObbenixServerSettings.xml");
        public static string ObbenixDBSettingsXML => Path.Combine(DataDirectory, "ObbenixDBSettings.xml");

        /// <summary>The XML wizard's settings, in the user's application data like the client's.</summary>
        public static string ObbenixXMLWizardSettingsXML => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Obbenix", "ObbenixXMLWizardSettings.xml");

        /// <summary>The XML wizard program, which a scheduled backup starts with the wizard's command line.</summary>
        public static string ObbenixXMLWizardPath => Path.Combine(AppPath, "ObbenixXMLWizard.exe");

        /// <summary>The backup of an empty Obbenix database that ships with the product; a new database is restored from it when no script is used.</summary>
        public static string ObbenixBackupPath => Path.Combine(AppPath, "Obbenix.bak");

        /// <summary>The folder of the template clients' backups (*.xml) that a new database can take in.</summary>
        public static string TemplateClientPath => Path.Combine(AppPath, "Templates");

        /// <summary>The product's language list (the Language table) as data set XML, which a new Obbenix database receives.</summary>
        public static byte[] Zip { get; set; } = Encoding.UTF8.GetBytes(
            "<Obbenix>" +
            "<Language><languageID>1</languageID><code>en</code><name>English</name></Language>" +
            "<Language><languageID>2</languageID><code>de</code><name>Deutsch</name></Language>" +
            "<Language><languageID>3</languageID><code>fr</code><name>Français</name></Language>" +
            "<Language><languageID>4</languageID><code>it</code><name>Italiano</name></Language>" +
            "</Obbenix>");

        /// <summary>A new data set for exports and imports; withTables gives it an empty table of every table of the catalogue, so that what is read in takes the fields' types.</summary>
        public static DataSet CreateDS(bool withTables = false)
        {
            var ds = new DataSet("Obbenix");
            if (withTables)
                foreach (TzTable table in TzAttributProvider.GetEnums(typeof(TzTable)))
                    if (TzAttributProvider.GetTableSettingsAttribute(table) != null && !ds.Tables.Contains(TzTableProvider.Instance.GetTableName(table)))
                        ds.Tables.Add(new TzDataTable(table));
            return ds;
        }

        /// <summary>The backup folder of an instance, created if missing.</summary>
        public static string CreateBackupDir(string instanceName)
        {
            string dir = Path.Combine(DataDirectory, "Backup", string.IsNullOrEmpty(instanceName) ? DefaultInstanceString : instanceName);
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>A folder under the temporary folder (under the product's own one when inProduct), created if missing.</summary>
        public static string GetTempDirectory(bool inProduct, string name)
        {
            string dir = inProduct ? Path.Combine(Path.GetTempPath(), ProductCode) : Path.GetTempPath();
            if (!string.IsNullOrEmpty(name))
                dir = Path.Combine(dir, name);
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>The full path of a file of that name in the temporary folder.</summary>
        public static string GetTempFileFullPath(string fileName, bool inProduct = true)
        {
            return Path.Combine(GetTempDirectory(inProduct, null), fileName);
        }

        /// <summary>
        /// The path of a new, unused temporary file. In the product's folder the file is created
        /// empty, as the query reader opens it to write a received attachment into; elsewhere it is
        /// only named (the callers create it).
        /// </summary>
        public static string GetTempFileName(bool inProduct = true)
        {
            string path = GetTempFileFullPath(Guid.NewGuid().ToString("N") + ".tmp", inProduct);
            if (inProduct)
                File.Create(path).Dispose();
            return path;
        }

        #endregion

        #region Languages

        /// <summary>The localization language id of a language code ("en", "de", "fr", "it"); the product language for other codes.</summary>
        public static int GetLocLanguageID(string language)
        {
            switch ((language ?? string.Empty).ToLowerInvariant())
            {
                case "en": return 1;
                case "de": return 2;
                case "fr": return 3;
                case "it": return 4;
                default: return ProductLanguageFID;
            }
        }

        /// <summary>The language code of the product language.</summary>
        public static string GetLocLanguageCode()
        {
            switch (ProductLanguageFID)
            {
                case 2: return "de";
                case 3: return "fr";
                case 4: return "it";
                default: return "en";
            }
        }

        #endregion

        /// <summary>The installation code, the key that installation data is encoded with.</summary>
        public static string GetInstallCode()
        {
            return ServiceLocator.Initialized ? ServiceLocator.LicenseServer.LicenseInstance.GetCurrentInstallationCode() : string.Empty;
        }

        /// <summary>
        /// The code's step for strings it keeps out of sight of a reader. It hands its argument
        /// back unchanged.
        /// </summary>
        public static string Transform(string value) => value;

        /// <summary>
        /// The country rules of IBAN numbers, one line per country: code = length of the bank
        /// (clearing) part; length of the account part; n or an.
        /// </summary>
        public static string IBAN { get; set; } =
            "AT = 5; 11; n\n" +
            "BE = 3; 9; n\n" +
            "CH = 5; 12; an\n" +
            "DE = 8; 10; n\n" +
            "ES = 8; 12; n\n" +
            "FR = 10; 13; an\n" +
            "GB = 10; 8; an\n" +
            "IT = 11; 12; an\n" +
            "LI = 5; 12; an\n" +
            "LU = 3; 13; an\n" +
            "NL = 4; 10; an\n";

        #region Logging

        /// <summary>Sends the log to files in the product's log folder, once: a second file target
        /// on the same file would write over the first one's lines.</summary>
        public static void InitializeLogDir()
        {
            if (logDir != null)
                return;
            logDir = Path.Combine(DataDirectory, "Logs");
            Directory.CreateDirectory(logDir);
            LogManager.Setup().LoadConfiguration(c => c.ForLogger().WriteToFile(Path.Combine(logDir, "${shortdate}.log")));
        }

        public static LogExceptionEventHandler OnLogException { get; set; } = (source, ex, assert) => LogException(source, ex);

        public static void LogMessage(string source, string message)
        {
            if (OnLogMessage != null)
                OnLogMessage(source, message, 1, 0);
            else
                logger.Info(string.IsNullOrEmpty(source) ? message : source + ": " + message);
        }

        public static void LogException(string source, Exception ex)
        {
            logger.Error(ex, string.IsNullOrEmpty(source) ? ex?.Message : source + ": " + ex?.Message);
        }

        #endregion
    }
}
