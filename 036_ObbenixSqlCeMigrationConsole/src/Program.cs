/*
 * Copies rows from local SQL CE database files into SQL Server tables. Main parses the command
 * line and, when parsing succeeds, runs Migrate. Migrate opens the CE master database with a
 * password decrypted from the settings XML, then opens a SQL Server connection built from the
 * selected instance's section of that same XML. It copies three tables in a fixed order, then
 * copies the automation log only when its file exists. Parse errors give exit code -2, and an
 * exception that reaches Main's catch gives -1.
 */
using System.CommandLine;
using System.Data.SqlServerCe;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Linq;
using Microsoft.Data.SqlClient;

namespace Obbenix.SqlCe.Migration.Console;

/// <summary>
/// ProtectedData (DPAPI), which every decryption here relies on, is available only on Windows.
/// </summary>
[System.Runtime.Versioning.SupportedOSPlatform("windows")]
public class Program
{
    /// <summary>
    /// Relative path, combined with the instance folder rather than the settings folder.
    /// </summary>
    private const string AUTOMATION_DB_FILE_NAME = @"Log\AutomationLog.sdf";
    private const string MASTER_DB_FILE_NAME = "ObbenixMaster.db";
    /// <summary>
    /// Read twice: once for the root MasterRSAP and Salt of the CE password, and once for the
    /// per-instance SQL Server section.
    /// </summary>
    private const string TOPPAL_SETTINGS_FILE_NAME = "ObbenixServerSettings.xml";

    public static async Task<int> Main(string[] args)
    {
        try
        {
            LogMessage($"Args are{string.Join(" ", args)}");
            var settingsFolderOption = new Option<string>(name: "--settingsFolder")
            {
                Description = "Path to instances settings folder",
                Required = true
            };
            var instanceFolderOption = new Option<string>(name: "--instanceFolder")
            {
                Description = "Path to instances folder",
                Required = true
            };
            var instanceOption = new Option<string>(name: "--instance")
            {
                Description = "Instance Name",
                Required = false
            };
            var rootCommand = new RootCommand("Sql CE Migrator") { settingsFolderOption, instanceFolderOption, instanceOption };
            // The action runs only inside InvokeAsync. An omitted --instance becomes an empty
            // string, which matches only an ObbenixInstance whose Name element exists and is
            // empty.
            rootCommand.SetAction(parseResult =>
            {
                var settingsFolder = parseResult.GetRequiredValue(settingsFolderOption);
                var instanceFolder = parseResult.GetRequiredValue(instanceFolderOption);
                var instance = parseResult.GetValue(instanceOption) ?? string.Empty;
                Migrate(settingsFolder, instanceFolder, instance);
            });
            LogMessage("Start migration");
            ParseResult result = rootCommand.Parse(args);
            // Checking errors first means a missing required option returns -2 without touching
            // any database.
            if (result.Errors.Count != 0)
            {
                foreach (var error in result.Errors)
                {
                    LogMessage($"ERR: {error.Message}");
                }
                return -2;
            }
            var exitCode = await result.InvokeAsync();
            LogMessage($"Exit code: {exitCode}");
            return exitCode;
        }
        catch (Exception e)
        {
            LogMessage(e.Message);
            return -1;
        }
    }

    private static void LogMessage(string message)
    {
        System.Console.WriteLine(message);
    }

    /// <summary>
    /// The CE master connection is opened before the SQL Server one, so a bad CE password fails
    /// before the instance settings are read. Any exception is logged in full and rethrown to the
    /// caller.
    /// </summary>
    private static void Migrate(string settingsFolderPath, string automationFolderPath, string instanceName)
    {
        try
        {
            LogMessage($"Migrate...");
            instanceName = instanceName.Trim();
            ArgumentException.ThrowIfNullOrEmpty(settingsFolderPath);
            using (var connection = GetMasterDbCeConnection(settingsFolderPath))
            {
                connection.Open();
                using (var sqlConnection = GetMasterdbSqlServerConnection(settingsFolderPath, instanceName))
                {
                    sqlConnection.Open();
                    // Tables are copied in the order listed, each with its own MigrateTable call
                    // over the shared open connections.
                    MigrateTable(connection, sqlConnection, "LicenseData", "[users].[LicenseData]", ["Id", "Data", "ModifyDate"]);
                    MigrateTable(connection, sqlConnection, "UserGroup", "[users].[UserGroup]", ["name", "isSystem", "description", "sar", "syncTime"]);
                    MigrateTable(connection, sqlConnection, "UserAccount", "[users].[UserAccount]", ["login", "name", "currLocLanguageFID", "isMobileUser", "sspi", "isInactive", "isAutoAssign", "useGroupLicense", "isAPIUser", "isWebUser", "isObbenixUser", "userGroupName", "installCode", "computerName", "licenseKey", "licenseName", "certThumbprint", "street", "city", "zipCode", "country", "privateEMail", "businessEMail", "businessEMail2", "businessPhone", "mobilePhone", "passHash", "loginTime", "syncTime", "customUserSettings", "config", "salt"]);

                    // The automation log lives in a separate CE file opened without a password.
                    // Its rows go through the same SQL Server connection as the master tables.
                    var automationDbPath = Path.Combine(automationFolderPath, AUTOMATION_DB_FILE_NAME);
                    LogMessage($"Automation Log DB path: {automationDbPath}");
                    if (File.Exists(automationDbPath))
                    {
                        using var automationDbConnection = new SqlCeConnection($"Data Source={automationDbPath}");
                        automationDbConnection.Open();
                        MigrateTable(automationDbConnection, sqlConnection, "AutomationLogEntries", "[automation].[AutomationLogEntries]", ["StartDate", "FinishDate", "IsSuccessful", "ErrorMessage", "TaskName", "ClientName", "FileSettings"]);
                    }
                    else
                    {
                        LogMessage("Automation Log DB does not exists");
                    }
                }
            }
        }
        catch (Exception ex)
        {
            LogMessage($"Exception: {ex}");
            throw;
        }
    }

    /// <summary>
    /// Builds but does not open the connection. Instances are matched on exact Name, and
    /// SingleOrDefault throws if more than one matching MasterDb element is found.
    /// </summary>
    public static SqlConnection GetMasterdbSqlServerConnection(string folder, string instanceName)
    {
        var settingsPath = Path.Combine(folder, TOPPAL_SETTINGS_FILE_NAME);
        LogMessage($"Master DB settings path: {settingsPath}");
        var serverSettingsFile = XDocument.Load(settingsPath);
        var masterDb = serverSettingsFile.Root?.Element("Instances")?.Elements("ObbenixInstance")
            .Where(e => e.Element("Name")?.Value == instanceName).Elements("DBSettings").Elements("MasterDb").SingleOrDefault();
        if (masterDb == null)
        {
            // Used only when no MasterDb section exists. The first ObbenixDB under any server of
            // the instance is taken.
            masterDb = serverSettingsFile.Root?.Element("Instances")?.Elements("ObbenixInstance")
                    .Where(e => e.Element("Name")?.Value == instanceName).Elements("DBSettings")
                    .Elements("Servers").Elements("ObbenixSQLServer").Elements("Databases").Elements("ObbenixDB").FirstOrDefault();
            if (masterDb == null)
            {
                var mgs = "Can't find MasterDb section in settings";
                LogMessage(mgs);
                throw new Exception(mgs);
            }
            // In the fallback branch the catalog name is derived from the instance and overrides
            // the file's value in memory only, e.g. instance "A" gives "ObbenixMaster_A" and an
            // empty instance gives "ObbenixMaster".
            masterDb.Element("Database")!.Value = $"ObbenixMaster{(string.IsNullOrEmpty(instanceName) ? string.Empty : $"_{instanceName}")}";
        }
        // The RSAP is decrypted with DPAPI at LocalMachine scope, using Salt as the entropy. Data
        // protected on another machine therefore cannot be decrypted here.
        var rsapBytes = Convert.FromBase64String(masterDb.Element("RSAP")!.Value);
        var saltBytes = Convert.FromBase64String(masterDb.Element("Salt")!.Value);
        var passwordBytes = ProtectedData.Unprotect(rsapBytes, saltBytes, DataProtectionScope.LocalMachine);
        var decryptedPassword = Encoding.UTF8.GetString(passwordBytes);
        // bool.Parse accepts only "true" or "false" in any letter case. Any other SSPI value, such
        // as "1", throws FormatException.
        var masterdbSqlServerConnection = new SqlConnectionStringBuilder
        {
            DataSource = masterDb.Element("Instance")!.Value,
            InitialCatalog = masterDb.Element("Database")!.Value,
            UserID = masterDb.Element("Login")!.Value,
            Password = decryptedPassword,
            IntegratedSecurity = bool.Parse(masterDb.Element("SSPI")!.Value)
        };

        return new SqlConnection(masterdbSqlServerConnection.ConnectionString);
    }

    /// <summary>
    /// Returns an unopened connection. Its password comes from the root-level MasterRSAP, not from
    /// any instance section.
    /// </summary>
    private static SqlCeConnection GetMasterDbCeConnection(string folderPath)
    {
        var masterDbPath = Path.Combine(folderPath, MASTER_DB_FILE_NAME);
        LogMessage($"Master DB path: {masterDbPath}");
        var password = GetMasterDbPassword(folderPath);

        return new SqlCeConnection($"Data Source={masterDbPath}; Password = '{password}';");
    }

    private static void MigrateTable(SqlCeConnection connection, SqlConnection sqlConnection, string sourceTable, string targetTable, string[] columns)
    {
        LogMessage($"Migrate {sourceTable}");
        var columnList = string.Join(",", columns);
        var paramList = string.Join(",", columns.Select(c => $"@{c}"));
        using var sourceCommand = connection.CreateCommand();
        sourceCommand.CommandText = $"SELECT {columnList} FROM {sourceTable}";
        using var reader = sourceCommand.ExecuteReader();
        while (reader.Read())
        {
            // A new command is built for each row because parameters accumulate on a command.
            // Reusing one command would add duplicate names.
            using var targetCommand = sqlConnection.CreateCommand();
            targetCommand.CommandText = $"INSERT INTO {targetTable} ({columnList}) VALUES({paramList}) ";
            for (var i = 0; i < columns.Length; i++)
            {
                // reader[i] is read by position, which lines up with columns[i] because the SELECT
                // lists the columns in that same order. Database nulls arrive as DBNull and are
                // passed through as nulls.
                targetCommand.Parameters.AddWithValue($"@{columns[i]}", reader[i]);
            }
            targetCommand.ExecuteNonQuery();
        }
    }

    /// <summary>
    /// Missing MasterRSAP or Salt elements throw before any decryption. Invalid Base64 makes
    /// Convert throw FormatException.
    /// </summary>
    private static string GetMasterDbPassword(string folder)
    {
        var settingsPath = Path.Combine(folder, TOPPAL_SETTINGS_FILE_NAME);
        var xdoc = XDocument.Load(settingsPath);
        var masterdbRsap = xdoc.Root?.Element("MasterRSAP")?.Value;
        if (masterdbRsap == null)
        {
            throw new Exception("master db MasterRSAP is null");
        }
        var rsapBytes = Convert.FromBase64String(masterdbRsap);
        var saltString = xdoc.Root?.Element("Salt")?.Value;
        if (saltString == null)
        {
            throw new Exception("master db salt is null");
        }
        var saltBytes = Convert.FromBase64String(saltString);
        var passwordBytes = ProtectedData.Unprotect(rsapBytes, saltBytes, DataProtectionScope.LocalMachine);
        var decryptedPassword = Encoding.UTF8.GetString(passwordBytes);
        return decryptedPassword;
    }
}
