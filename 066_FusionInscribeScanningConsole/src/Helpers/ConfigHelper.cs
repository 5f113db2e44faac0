/*
 * Keeps one settings row in the local SQLite database in step with an in-memory copy. Instance
 * gives a shared helper whose constructor loads that row, or inserts a default one, into
 * userDefaults. Each setter then re-reads the row, changes some fields, writes it back through the
 * Database connection and usually replaces the cached copy. ChangeDBLocation closes the
 * connection, copies the database file to a new folder and records that folder in the
 * application's config file. After that, setters guarded by a null check do nothing until a new
 * connection is supplied.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using Fusion.Inscribe.Scanning.Console.Models;

namespace Fusion.Inscribe.Scanning.Console.Helpers
{
    public class ConfigHelper
    {
        /// <summary>
        /// Connection used by every setter; CloseDB sets it to null.
        /// </summary>
        LocalDataAccess database;
        static ConfigHelper instance;

        /// <summary>
        /// Cached copy of the settings row returned by GetConfig; most writes replace it.
        /// </summary>
        ConfigSettingsRecord userDefaults;
        public string DatabaseLocation { get; set; }

        public LocalDataAccess Database { get { return database; } set { database = value; } }
        public ConfigSettingsRecord GetConfig { get { return userDefaults; } }



        /// <summary>
        /// The first call builds the helper and loads settings from the given connection. Later
        /// calls only swap the connection and keep the cached settings loaded earlier. For example,
        /// calling Instance again after ChangeDBLocation with a connection to the new folder makes
        /// the setters work again without re-reading the row.
        /// </summary>
        public static ConfigHelper Instance(LocalDataAccess _database)
        {
            if (instance == null)
            {
                instance = new ConfigHelper(_database);
            }

            instance.database = _database;
            return instance;
        }

        public ConfigHelper(LocalDataAccess _database)
        {

            // Only the first row is used, so the table is treated as a single-row store.
            ConfigSettingsRecord cs = _database.GetTableDataItem<ConfigSettingsRecord>("SELECT * FROM ConfigSettingsRecord");
            if (cs != null)
            {
                // A row saved without history-clearing values gets defaults here, on the in-memory
                // record only. The row in the database keeps its empty fields until a setter
                // writes it back.
                if (string.IsNullOrEmpty(cs.ClearHistroy))
                {
                    cs.ClearHistroy = ClearHistoryItem.Never;
                    cs.ClearHistorySchedule = ClearScheduleItem.None;

                    cs.ClearHistoryType = ClearScheduleTypeItem.ClearAll;
                    cs.NextClearance = DateTime.Now;
                }
            }
            else
            {
                // With no row yet, the web socket URL comes from the WebSocketURL app setting and
                // the rest start empty or off. The row is inserted so later setters find something
                // to update.
                cs = new ConfigSettingsRecord()
                {
                    InscribeWebSocketURL = System.Configuration.ConfigurationManager.AppSettings.Get("WebSocketURL"),
                    X3Folder = "",
                    Device = "",
                    DPI = "",
                    PaperSize = "",
                    Scale = "",
                    AutoUpload = false,
                    UseWS = true,
                    SkipUploadValidation = false,
                    ScanFolderLocation = "",
                    IgnoreFirstPage = false,
                    ClearHistroy = ClearHistoryItem.Never,
                    ClearHistorySchedule = ClearScheduleItem.None,
                    ClearHistoryType = ClearScheduleTypeItem.ClearAll,
                    NextClearance = DateTime.Now

                };

                _database.Insert<ConfigSettingsRecord>(cs);
            }

            userDefaults = cs;

        }

        /// <summary>
        /// Changes one of DPI, Scale or PaperSize; other setting types leave the row as read but
        /// still write it back. With no row, nothing is written and the cached copy becomes null,
        /// so GetConfig then returns null.
        /// </summary>
        public void SetScannerSettings(ScannerSettingType scannerSettingType, string value)
        {
            ConfigSettingsRecord cs = database.GetTableDataItem<ConfigSettingsRecord>("SELECT * FROM ConfigSettingsRecord");
            if (cs != null)
            {
                switch (scannerSettingType)
                {
                    case ScannerSettingType.Dpi:
                        cs.DPI = value;
                        break;
                    case ScannerSettingType.Scale:
                        cs.Scale = value;
                        break;
                    case ScannerSettingType.PaperSize:
                        cs.PaperSize = value;
                        break;
                    default:
                        break;
                }
                database.UpdateObject<ConfigSettingsRecord>(cs);
            }
            userDefaults = cs;
        }

        /// <summary>
        /// Saves the connection and history settings in one go, inserting the row if none exists.
        /// Nothing happens once the connection has been closed.
        /// </summary>
        public void SetConfigSettings(string serverURL, string sageFolder, bool autoUpload, bool useWS, string scanFolderLocation, bool ignoreFirstPage,
            bool consolidateDocuments, bool skipUploadValidation, string clearHistory, string clearSchedule, string clearType,
            string dpi, string scale, string paperSize)
        {
            if (database != null)
            {
                ConfigSettingsRecord cs = database.GetTableDataItem<ConfigSettingsRecord>("SELECT * FROM ConfigSettingsRecord");

                if (cs == null)
                {
                    cs = new ConfigSettingsRecord();
                    cs.InscribeWebSocketURL = serverURL;
                    cs.X3Folder = sageFolder;
                    cs.AutoUpload = autoUpload;
                    cs.UseWS = useWS;
                    cs.ScanFolderLocation = scanFolderLocation;
                    cs.IgnoreFirstPage = ignoreFirstPage;
                    cs.ConsolidateMatchingDocuments = consolidateDocuments;
                    cs.ClearHistroy = clearHistory;
                    cs.ClearHistorySchedule = clearSchedule;
                    cs.ClearHistoryType = clearType;
                    cs.SkipUploadValidation = skipUploadValidation;

                    database.Insert<ConfigSettingsRecord>(cs);
                }
                else
                {
                    cs.InscribeWebSocketURL = serverURL;
                    cs.X3Folder = sageFolder;
                    cs.AutoUpload = autoUpload;
                    cs.UseWS = useWS;
                    cs.ScanFolderLocation = scanFolderLocation;
                    cs.IgnoreFirstPage = ignoreFirstPage;
                    cs.ConsolidateMatchingDocuments = consolidateDocuments;
                    cs.ClearHistroy = clearHistory;
                    cs.ClearHistorySchedule = clearSchedule;
                    cs.ClearHistoryType = clearType;
                    cs.SkipUploadValidation = skipUploadValidation;

                    database.UpdateObject<ConfigSettingsRecord>(cs);
                }

                userDefaults = cs;
            }
        }

        /// <summary>
        /// Stores the chosen device name, creating a row with only that field set when none exists.
        /// </summary>
        public void SetScannerName(string scannerName)
        {
            if (database != null)
            {
                ConfigSettingsRecord cs = database.GetTableDataItem<ConfigSettingsRecord>("SELECT * FROM ConfigSettingsRecord");

                if (cs == null)
                {
                    cs = new ConfigSettingsRecord();

                    cs.Device = scannerName;

                    database.Insert<ConfigSettingsRecord>(cs);
                }
                else
                {
                    cs.Device = scannerName;

                    database.UpdateObject<ConfigSettingsRecord>(cs);
                }

                userDefaults = cs;
            }
        }

        public void SetAutoUpload(bool autoUpload)
        {
            if (database != null)
            {
                ConfigSettingsRecord cs = database.GetTableDataItem<ConfigSettingsRecord>("SELECT * FROM ConfigSettingsRecord");

                if (cs == null)
                    cs = new ConfigSettingsRecord();
                cs.AutoUpload = autoUpload;
                // userDefaults is not refreshed, so GetConfig shows the old AutoUpload until
                // another setter runs.
                database.InsertOrUpdate<ConfigSettingsRecord>(cs);
            }
        }

        /// <summary>
        /// Writes through an update only, then refreshes the cached copy with the new clearance
        /// time.
        /// </summary>
        public void SetNextClearanceTime(DateTime nextClearance)
        {
            if (database != null)
            {
                ConfigSettingsRecord cs = database.GetTableDataItem<ConfigSettingsRecord>("SELECT * FROM ConfigSettingsRecord");

                if (cs == null)
                    cs = new ConfigSettingsRecord();
                cs.NextClearance = nextClearance;
                database.UpdateObject<ConfigSettingsRecord>(cs);
                userDefaults = cs;

            }
        }

        /// <summary>
        /// The connection is closed first so the database file can be copied while no handle is
        /// open, and an existing file at the destination is overwritten. The target folder is
        /// stored as a full path under DATABASE_DIR. Errors from the copy propagate instead of
        /// returning false. Afterwards Database is null until a new connection is assigned.
        /// </summary>
        public bool ChangeDBLocation(string frompath, string topath)
        {
            CloseDB();
            System.IO.File.Copy(Path.Combine(frompath,"fusion.db"), Path.Combine(topath,"fusion.db"), true);
            SetAppConfigSetting("DATABASE_DIR", Path.GetFullPath(topath));
            return true;
        }

        public void RemoveOldDBFile(string filePath)
        {
                // Takes the folder, not the file path; the file name fusion.db is added here.
                System.IO.File.Delete(Path.Combine(filePath,"fusion.db"));
        }

       /// <summary>
       /// Writes the key to the executable's config file, adding it when absent, and saves only the
       /// changed settings.
       /// </summary>
       public void SetAppConfigSetting(string key, string value)
        {
            //Get The config
            System.Configuration.Configuration config = System.Configuration.ConfigurationManager.OpenExeConfiguration(System.Configuration.ConfigurationUserLevel.None);

            //Set the value of the config
            System.Configuration.KeyValueConfigurationCollection ConfigSettings = config.AppSettings.Settings;
            if (ConfigSettings[key] == null)
            {
                ConfigSettings.Add(key, value); //Add new key
            }
            else
            {
                ConfigSettings[key].Value = value; //Update the key if its there.
            }

            //Save the Config File
            config.Save(System.Configuration.ConfigurationSaveMode.Modified);
            // Reloading the section lets later ConfigurationManager.AppSettings reads see the new
            // value without a restart.
            System.Configuration.ConfigurationManager.RefreshSection(config.AppSettings.SectionInformation.Name);
        }

        /// <summary>
        /// Nulling the field makes repeated calls harmless and turns the guarded setters into
        /// no-ops.
        /// </summary>
        public void CloseDB()
        {
            if (database != null)
            {
                database.CloseDatabase();
                database = null;
            }
        }
    }
}
