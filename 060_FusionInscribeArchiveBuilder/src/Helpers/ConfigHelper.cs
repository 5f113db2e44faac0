/*
 * Seeds, reads and rewrites an XML appSettings file kept under the machine-wide application data
 * folder, and pulls a decrypted connection string out of it. SeedAppSettingsConfig gets the path
 * and default values from GetConfigPath, then does one of three things: it writes the defaults
 * when there is no file, backfills missing keys from the defaults when the file loads, or backs up
 * an unreadable file and writes the defaults again. UpdateAppSettingsXml merges new values into
 * the file while keeping the rest of it. A separate read path goes through LoadFromProgramData and
 * GetAppSettingFromXml, which GetConnectionString chains with DecryptString.
 */
using System.Collections.Specialized;
using System.Xml;
using System.Xml.Linq;
using Microsoft.Extensions.Configuration;
using Fusion.Inscribe.ArchiveBuilder.Common;
using Fusion.Inscribe.ArchiveBuilder.Models.Responses;

namespace Fusion.Inscribe.ArchiveBuilder.Helpers
{
    public class ConfigHelper
    {
        public static NameValueCollection SeedAppSettingsConfig()
        {
            // Besides filling both out values, GetConfigPath creates the folder the file lives in,
            // so the write below has a directory to go into.
            GetConfigPath(
                Constants.cCompanyName,
                Constants.cApplicationName,
                Constants.cAppConfigFileName,
                out var configPath,
                out var defaults);

            // No file, create it with defaults
            if (!System.IO.File.Exists(configPath))
            {
                WriteAppSettingsXml(configPath, defaults);
                // Ensure the log directory from the defaults exists
                EnsureDirectory(defaults[Constants.cLog_Dir]);
                return defaults;
            }

            // File exists: load existing and fill in missing keys
            try
            {
                var existing = LoadAppSettingsXml(configPath);

                // Backfill any missing keys with defaults
                foreach (string k in defaults)
                {
                    // Only keys absent from the file are filled, because the indexer returns null
                    // just for missing keys; a key stored with value "" stays empty. Backfilled
                    // keys exist only in the returned collection, since the file is not rewritten
                    // on this path.
                    if (existing[k] is null)
                        existing[k] = defaults[k];
                }

                // Ensure the (possibly changed) log dir exists
                var logDir = existing[Constants.cLog_Dir];
                // Unlike the other two paths, a blank log directory read from the file is skipped
                // rather than passed on.
                if (!string.IsNullOrWhiteSpace(logDir))
                {
                    EnsureDirectory(logDir);
                }

                return existing;
            }
            catch (Exception)
            {
                // Corrupt or unreadable? Back it up and recreate
                var backup = configPath + ".bak_" + DateTime.Now.ToString("yyyyMMddHHmmss");
                // Reached on any load failure, such as malformed XML or the InvalidDataException
                // from a missing appSettings element. The old file is kept under a name ending in
                // .bak_ and a second-resolution timestamp before the defaults replace it.
                System.IO.File.Move(configPath, backup);
                WriteAppSettingsXml(configPath, defaults);
                EnsureDirectory(defaults[Constants.cLog_Dir]);
                return defaults;
            }
        }

        /// <summary>
        /// The path is CommonApplicationData, then company, then app, then fileName;
        /// LoadFromProgramData builds the same root, so both read and write the same file.
        /// </summary>
        public static void GetConfigPath(string companyName, string appName, string fileName, out string configPath, out NameValueCollection defaults)
        {
            var root = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                companyName,
                appName);

            Directory.CreateDirectory(root);

            // The defaults use a case-insensitive comparer, so lookups by any casing of a key find
            // the same entry. The log directory defaults to a Logs folder beside the config file.
            configPath = Path.Combine(root, fileName);

            // Inscribe Default Values
            defaults = new NameValueCollection(StringComparer.OrdinalIgnoreCase)
            {
                [Constants.cInscribeDBConnectionString] = "[MONGO_CONNECTION_URL]",
                [Constants.cInscribeDBName] = "Inscribe",
                [Constants.cV1ExeRoot] = "",
                [Constants.cV1ExeArgs] = "",
                [Constants.cV1DBSchema] = "",
                [Constants.cDebugLog_Enabled] = "false",
                [Constants.cLog_Dir] = Path.Combine(root, "Logs")
            };
        }

        /// <summary>
        /// Blank or null paths return at once, and any exception from creating the directory is
        /// dropped.
        /// </summary>
        private static void EnsureDirectory(string path)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(path)) return;
                Directory.CreateDirectory(path);
            }
            catch
            {
                // Intentionally swallow: App should start even if dir creation fails
            }
        }

        /// <summary>
        /// Reads the appSettings child of whatever the root element is. An add element lacking
        /// either its key or its value attribute is skipped, and a later duplicate key replaces the
        /// earlier value.
        /// </summary>
        private static NameValueCollection LoadAppSettingsXml(string configPath)
        {
            var kv = new NameValueCollection(StringComparer.OrdinalIgnoreCase);

            var doc = XDocument.Load(configPath);
            var appSettings = doc.Root?.Element("appSettings")
                              ?? throw new InvalidDataException("No <appSettings> element");

            foreach (var add in appSettings.Elements("add"))
            {
                var keyAttr = add.Attribute("key");
                var valueAttr = add.Attribute("value");
                if (keyAttr != null && valueAttr != null)
                {
                    kv[keyAttr.Value] = valueAttr.Value;
                }
            }
            return kv;
        }

        /// <summary>
        /// Overwrites the whole file with one add element per key, in the collection's order; null
        /// values are written as empty strings.
        /// </summary>
        public static void WriteAppSettingsXml(string path, NameValueCollection settings)
        {
            // Create minimal appSettings XML document
            var doc = new XDocument(
                new XElement("configuration",
                    new XElement("appSettings",
                        // Convert NameValueCollection to XElements
                        new List<XElement>(new Func<List<XElement>>(() =>
                        {
                            var list = new List<XElement>();
                            foreach (string key in settings)
                            {
                                list.Add(new XElement("add",
                                    new XAttribute("key", key),
                                    new XAttribute("value", settings[key] ?? "")));
                            }
                            return list;
                        })())
                    )
                )
            );

            // Pretty print
            var xs = new XmlWriterSettings
            {
                Indent = true,
                IndentChars = "  ",
                NewLineOnAttributes = false
            };

            using var writer = System.Xml.XmlWriter.Create(path, xs);
            doc.Save(writer);
        }

        /// <summary>
        /// Only the matching add values change; other elements and attributes in the file are kept.
        /// Keys match case-insensitively, and the file's own casing is kept. Example: the file has
        /// Log_Dir=A and newValues holds log_dir=B and X=1; the existing element becomes Log_Dir=B
        /// and X=1 is appended at the end.
        /// </summary>
        public static void UpdateAppSettingsXml(string configPath, NameValueCollection newValues)
        {
            if (string.IsNullOrWhiteSpace(configPath))
                throw new ArgumentException("config path missing", nameof(configPath));

            var document = XDocument.Load(configPath);

            var configuration = document.Element("configuration");

            if (configuration == null)
                throw new InvalidOperationException("Missing <configuration> root");

            var appSettings = configuration.Element("appSettings");

            if (appSettings == null)
            {
                appSettings = new XElement("appSettings");
                configuration.Add(appSettings);
            }

            // Keys in newValues that differ only by case make ToDictionary throw, since the
            // dictionary compares keys case-insensitively.
            var newDict = newValues.AllKeys.ToDictionary(k => k!, k => newValues[k]!, StringComparer.OrdinalIgnoreCase);

            // Existing <add> elements
            var existingElements = appSettings.Elements("add").ToList();

            // Update existing ones
            foreach (var element in existingElements)
            {
                var keyAttr = element.Attribute("key");
                var valAttr = element.Attribute("value");

                if (keyAttr == null) continue;

                var key = keyAttr.Value;

                // A matched key is removed from the dictionary, so if the file repeats that key in
                // a later add element, that element keeps its old value.
                if (newDict.TryGetValue(key, out var with))
                {
                    if (valAttr != null)
                        valAttr.Value = with; // Replace the value
                    else
                        element.Add(new XAttribute("value", with));

                    // Remove from dict so we know it's been handled
                    newDict.Remove(key);
                }
            }

            // Add any remaining keys that didn’t exist before
            foreach (var kvp in newDict)
            {
                var newAdd = new XElement("add",
                    new XAttribute("key", kvp.Key),
                    new XAttribute("value", kvp.Value ?? ""));
                appSettings.Add(newAdd);
            }

            var xs = new XmlWriterSettings
            {
                Indent = true,
                IndentChars = "  ",
                NewLineOnAttributes = false
            };
            using var writer = XmlWriter.Create(configPath, xs);
            document.Save(writer);
        }

        /// <summary>
        /// Unlike GetConfigPath, this creates no directory. Because the file is not optional, Build
        /// throws when it is missing.
        /// </summary>
        public static IConfiguration LoadFromProgramData(string companyName, string appName, string fileName = "appSettings.config")
        {
            var root = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                companyName,
                appName
            );

            var configPath = Path.Combine(root, fileName);
            var builder = new ConfigurationBuilder()
            .SetBasePath(root)
            .AddXmlFile(fileName, optional: false, reloadOnChange: false);
            return builder.Build();
        }

        /// <summary>
        /// A failure response comes back with a message in three cases: a blank value, the
        /// unchanged default that GetConfigPath seeds, or a failed decrypt. Otherwise the response
        /// carries the decrypted string.
        /// </summary>
        public static GetConnectionStringResponse GetConnectionString()
        {
            var appSettingsXmlConfig = LoadFromProgramData(Constants.cCompanyName, Constants.cApplicationName, Constants.cAppConfigFileName);
            var encryptedConnectionString = GetAppSettingFromXml(appSettingsXmlConfig, Constants.cInscribeDBConnectionString);

            if (String.IsNullOrWhiteSpace(encryptedConnectionString))
            {
                return new GetConnectionStringResponse()
                {
                    Succcess = false,
                    ErrorMessage = "MongoDB connection string is empty or missing. Please check your configuration."
                };
            }
            else if (encryptedConnectionString.Equals("[MONGO_CONNECTION_URL]", StringComparison.OrdinalIgnoreCase))
            {
                return new GetConnectionStringResponse()
                {
                    Succcess = false,
                    ErrorMessage = "MongoDB settings are not set up. Please update your settings in the configuration."
                };
            }

            var decryptResponse = DecryptString(encryptedConnectionString);

            if (!decryptResponse.Succcess)
            {
                return new GetConnectionStringResponse()
                {
                    Succcess = false,
                    ErrorMessage = decryptResponse.ErrorMessage
                };
            }

            return new GetConnectionStringResponse()
            {
                Succcess = true,
                ConnectionString = decryptResponse.DecryptedString
            };
        }
        /// <summary>
        /// Turns any exception from the decryption call into a failed response whose message
        /// includes the exception text.
        /// </summary>
        public static DecryptResponse DecryptString(string encryptedString)
        {
            try
            {
                var decryptedString = Security.Encryption.EncryptionHelper.DecryptString(encryptedString);

                return new DecryptResponse
                {
                    Succcess = true,
                    DecryptedString = decryptedString
                };
            }
            catch (Exception ex)
            {
                return new DecryptResponse
                {
                    Succcess = false,
                    ErrorMessage = "Error occurred while decrypting string in DecryptString: " + ex.Message
                };
            }
        }

        /// <summary>
        /// The XML provider flattens each add element into keys with a :key and a :value suffix.
        /// The first entry ending in :key whose value equals targetKey (ignoring case) has its
        /// suffix swapped for :value. For example, appSettings:add:0:key becomes
        /// appSettings:add:0:value. Returns null when nothing matches.
        /// </summary>
        public static string? GetAppSettingFromXml(IConfiguration config, string targetKey)
        {
            foreach (var kv in config.AsEnumerable())
            {
                if (kv.Key.EndsWith(":key", StringComparison.OrdinalIgnoreCase) &&
                    string.Equals(kv.Value, targetKey, StringComparison.OrdinalIgnoreCase))
                {
                    var valueKey = kv.Key.Substring(0, kv.Key.Length - ":key".Length) + ":value";
                    return config[valueKey];
                }
            }
            return null;
        }
    }
}
