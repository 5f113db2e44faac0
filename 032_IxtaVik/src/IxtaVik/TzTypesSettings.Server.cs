using System;
using System.IO;
using System.Linq;
using System.Text;

namespace IxtaVik
{
    /// <summary>
    /// What the server reads: the applications that log in, its folders and log files, its
    /// timeouts and the defaults of exports and new databases.
    /// </summary>
    public static partial class TzTypesSettings
    {
        #region Applications

        /// <summary>The application ids that clients send at login.</summary>
        public const string PelvaTorAppID = "OBBENIX Client";
        public const string ObbenixWebAppID = "obbenix-web";
        public const string NorteNixAppID = "obbenix-rest-api";
        public const string ObbenixPayrollAppID = "OBBENIX Payroll";

        /// <summary>The desktop accounting client.</summary>
        public static bool IsPelvaTorApplication(string appID) => TzIxtaVikHelper.EqualNoCase(appID, PelvaTorAppID, false);

        /// <summary>The web application.</summary>
        public static bool IsObbenixWebApplication(string appID) => TzIxtaVikHelper.EqualNoCase(appID, ObbenixWebAppID, false);

        /// <summary>The REST server.</summary>
        public static bool IsNorteNix(string appID) => TzIxtaVikHelper.EqualNoCase(appID, NorteNixAppID, false);

        public static bool IsObbenixPayroll(string appID) => TzIxtaVikHelper.EqualNoCase(appID, ObbenixPayrollAppID, false);

        #endregion

        #region Folders and files

        /// <summary>Whether the product's assemblies are registered in the GAC (a portable installation runs without).</summary>
        public static bool WithGAC { get; set; }

        /// <summary>The machine-wide folder (the settings, the legacy master database).</summary>
        public static string GetCommonAppRoot() => DataDirectory;

        /// <summary>The folder of the server instance's own data (its automation log among them).</summary>
        public static string AppDataDirectory => Path.Combine(DataDirectory, string.IsNullOrEmpty(ServerInstance) ? DefaultInstanceString : ServerInstance);

        /// <summary>The legacy (SQL CE) master database that the migration console moves to SQL Server.</summary>
        public static string MasterDBFilePath => Path.Combine(GetCommonAppRoot(), "ObbenixMaster.db");

        /// <summary>The folder of the server's log files.</summary>
        public static string LogDirectory => logDir ?? Path.Combine(DataDirectory, "Logs");

        /// <summary>The automation tasks of the server instance (the file the automation manager loads and saves).</summary>
        public static string TasksPath => Path.Combine(AppDataDirectory, "Tasks.xml");

        public static string ServerLogPath => Path.Combine(LogDirectory, "Server.log");
        public static string ServerErrorsLogPath => Path.Combine(LogDirectory, "ServerError.log");

        /// <summary>The REST server program that the server starts when it hosts no REST API itself.</summary>
        public static string NorteNixServerPath => Path.Combine(AppPath, "OBBENIX REST Server.exe");

        /// <summary>The server agent program, which the installer utility installs with "-install" when it is there.</summary>
        public static string ObbenixServerAgentPath => Path.Combine(AppPath, "OBBENIX Server Agent.exe");

        /// <summary>The list of the countries outside SEPA.</summary>
        public static string NonSepaCountriesJsonPath => Path.Combine(AppPath, "NonSepaCountries.json");

        /// <summary>The client setup that the server hands to clients of another version.</summary>
        public static string GetSetupPath(bool x64) => Path.Combine(AppPath, "Setup", x64 ? "ObbenixSetup_x64.exe" : "ObbenixSetup_x86.exe");

        /// <summary>The command line of the setup: silent, only extracting into a folder.</summary>
        public static string SetupFilePathArgs(bool withUI, bool extractOnly = false, string targetDir = null)
        {
            var args = new StringBuilder(withUI ? string.Empty : "/quiet");
            if (extractOnly)
                args.Append(args.Length > 0 ? " " : string.Empty).Append("/extract \"").Append(targetDir).Append('"');
            return args.ToString();
        }

        /// <summary>Writes the settings that are kept in the settings file.</summary>
        public static void Save()
        {
            var settings = ObbenixSettings.Load() ?? new ObbenixSettings();
            settings.WithGAC = WithGAC;
            Directory.CreateDirectory(Path.GetDirectoryName(ObbenixSettingsFilePath));
            settings.Save();
        }

        #endregion

        #region Logging

        public static bool EnabledFileLog { get; set; } = true;
        public static bool EnabledEventLog { get; set; }

        /// <summary>Where the server's log messages go (the server sets it; the product log otherwise).</summary>
        public static LogMessageEventHandler OnLogMessage { get; set; }

        #endregion

        #region Server defaults

        /// <summary>Seconds a client has to answer the server's password check and import confirmation.</summary>
        public static int VerifyTimeout { get; set; } = 60;
        public static int ImportConfirmationTimeout { get; set; } = 60;

        /// <summary>The bank master service that the bank synchronization reads (a table of the banks as DataSet XML).</summary>
        public static string BankMasterUrl { get; set; } = "http://127.0.0.1/bankmaster";

        /// <summary>The exchange rate service that the currency synchronization reads (the rates of a currency as DataSet XML).</summary>
        public static string CurrencyRatesUrl { get; set; } = "http://127.0.0.1/currencyrates";

        /// <summary>The characters that a LIKE pattern escapes (with '/').</summary>
        public static char[] EscapeChars { get; set; } = { '/', '%', '_', '[' };

        /// <summary>The tables of a full export: every table of client data, in the order they are stored in.</summary>
        public static TzFilter DefaultTableFilter => TzFilter.AvaliableTableFilter;

        /// <summary>The database name of a new client: its names, letters and digits only, at most 100 characters.</summary>
        public static string CreateDbName(string name2, string name1)
        {
            string name = new string(((name1 ?? string.Empty) + (name2 ?? string.Empty)).Where(char.IsLetterOrDigit).ToArray());
            if (name.Length == 0)
                name = "Client";
            return ProductCode + "_" + (name.Length > 100 ? name.Substring(0, 100) : name);
        }

        #endregion
    }
}
