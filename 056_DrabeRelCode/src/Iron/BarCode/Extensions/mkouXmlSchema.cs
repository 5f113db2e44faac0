/*
 * Reads a configuration value by key from many sources in a fixed priority, returning null when
 * none has it. Read tries app settings, known file names relative to the current directory, the
 * executable configuration at three user levels and the assembly's own configuration, then every
 * JSON and every .config file found under three folders. ReadFile dispatches to a JSON reader
 * built on Microsoft.Extensions.Configuration or to an XML scan for add elements. Read failures
 * are logged and treated as not found, and ConfigFiles supplies the file names and extensions the
 * searches use.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using IronSoftware;
using Microsoft.Extensions.Configuration;

namespace Iron.BarCode.Extensions
{
    internal class ConfigReader : IConfigReader
    {
        /// <summary>
        /// Formats other than Json and Xml give an empty string.
        /// </summary>
        public string ReadFile(string key, string path, ConfigFileFormat format)
        {
            string value;
            switch (format)
            {
                case ConfigFileFormat.Json:
                    value = ReadJsonFile(key, path);
                    break;
                case ConfigFileFormat.Xml:
                    value = ReadXmlFile(key, path);
                    break;
                default:
                    value = "";
                    break;
            }

            return value;
        }

        public string Read(string key, Assembly assembly)
        {
            Logger.Log($"Seeking Value \"{key}\"", ConsoleColor.White);

            // Short-circuit order sets precedence; the recursive file searches come last, after
            // all the configuration-system lookups.
            var found = this.TryReadAppSettings(key, out var value)
                || this.TryReadKnownFiles(key, out value)
                || this.TryReadExeConfiguration(key, null, ConfigurationUserLevel.None, out value)
                || this.TryReadExeConfiguration(key, null, ConfigurationUserLevel.PerUserRoaming, out value)
                || this.TryReadExeConfiguration(key, null, ConfigurationUserLevel.PerUserRoamingAndLocal, out value)
                || this.TryReadExeConfiguration(key, assembly, ConfigurationUserLevel.None, out value)
                || this.TryReadJsonFiles(key, assembly, out value)
                || this.TryReadXmlFiles(key, assembly, out value);

            if (!found)
            {
                return null;
            }

            return value;
        }

        /// <summary>
        /// Bare file names resolve against the current directory; every name, including the .config
        /// ones, is parsed as JSON and the first non-blank value wins.
        /// </summary>
        private bool TryReadKnownFiles(string key, out string value)
        {
            value = null;

            foreach (var fileName in ConfigFiles.FileNames)
            {
                if (File.Exists(fileName))
                {
                    value = this.ReadFile(key, fileName, ConfigFileFormat.Json);

                    if (!string.IsNullOrWhiteSpace(value))
                    {
                        return true;
                    }
                }
            }

            return !string.IsNullOrWhiteSpace(value);
        }

        private bool TryReadAppSettings(string key, out string value)
        {
            value = null;

            try
            {
                // Exceptions from the configuration system are logged and treated as not found.
                value = ConfigurationManager.AppSettings[key];

                if (!string.IsNullOrWhiteSpace(value))
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                Logger.Log("No appsettings found in Iron Software product for key: " + key + " " + ex.Message, ConsoleColor.DarkYellow);
            }

            return !string.IsNullOrWhiteSpace(value);
        }

        private bool TryReadExeConfiguration(string key, Assembly assembly, ConfigurationUserLevel level, out string value)
        {
            value = null;

            try
            {
                // An assembly's own configuration is opened only with ConfigurationUserLevel.None;
                // with any other level the executable configuration for that level is used.
                var configuration = assembly != null && level == ConfigurationUserLevel.None
                    ? ConfigurationManager.OpenExeConfiguration(assembly.Location)
                    : ConfigurationManager.OpenExeConfiguration(level);

                if (configuration == null)
                {
                    return false;
                }

                if (configuration?.AppSettings == null)
                {
                    return false;
                }

                // SingleOrDefault throws when the key appears more than once; the catch below logs
                // it and value stays null, so the source counts as not found.
                value = configuration?.AppSettings?.Settings == null ? null : configuration?.AppSettings?.Settings?.OfType<KeyValueConfigurationElement>()?.SingleOrDefault(element => element.Key == key)?.Value;

                if (!string.IsNullOrEmpty(value))
                {
                    return true;
                }

                // When the settings collection gives no value, the configuration file is also
                // scanned directly for add elements.
                value = ReadXmlFile(key, configuration?.FilePath) ?? ConfigurationManager.AppSettings[key];
            }
            catch (Exception ex)
            {
                Logger.Log("No appsettings found in Iron Software product for key: " + key + " " + ex.Message, ConsoleColor.DarkYellow);
            }

            return !string.IsNullOrWhiteSpace(value);
        }

        /// <summary>
        /// Returns the first non-blank value across the listed files; listing and reading both
        /// happen inside the try, so a folder that cannot be enumerated ends the search with a
        /// logged message.
        /// </summary>
        private bool TryReadJsonFiles(string key, Assembly assembly, out string value)
        {
            value = "";

            try
            {
                if (!TryListConfigFiles(ConfigFileFormat.Json, assembly, out var files))
                {
                    return false;
                }

                foreach (string file in files)
                {
                    value = ReadJsonFile(key, file);

                    if (!string.IsNullOrWhiteSpace(value))
                    {
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log("Failure to read AppSettings via D&I file for key: " + key + " " + ex.Message, ConsoleColor.DarkYellow);
            }

            return !string.IsNullOrWhiteSpace(value);
        }

        /// <summary>
        /// Same as TryReadJsonFiles for .config files, read through the XML scan.
        /// </summary>
        private bool TryReadXmlFiles(string key, Assembly assembly, out string value)
        {
            value = "";

            try
            {
                if (!TryListConfigFiles(ConfigFileFormat.Xml, assembly, out var files))
                {
                    return false;
                }

                foreach (string file in files)
                {
                    value = ReadXmlFile(key, file);

                    if (!string.IsNullOrWhiteSpace(value))
                    {
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log("Failure to read AppSettings via D&I file for key: " + key + " " + ex.Message, ConsoleColor.DarkYellow);
            }

            return !string.IsNullOrWhiteSpace(value);
        }

        /// <summary>
        /// Collects matches recursively under the assembly folder, the current directory and the
        /// application base directory, in that order; overlapping folders put the same file in the
        /// list more than once, so it may be read again.
        /// </summary>
        private static bool TryListConfigFiles(ConfigFileFormat format, Assembly assembly, out List<string> files)
        {
            files = new List<string>();
            // Must search bin folder for file from current app.
            files.AddRange(
                Directory.EnumerateFiles(Path.GetDirectoryName(assembly.Location), "*." + ConfigFiles.FileExtensions.Get(format), SearchOption.AllDirectories));
            // Must search current folder in NuGet context for file.
            files.AddRange(
                Directory.EnumerateFiles(Directory.GetCurrentDirectory(), "*." + ConfigFiles.FileExtensions.Get(format), SearchOption.AllDirectories));
            // Must search base folder in NuGet context for file.
            files.AddRange(
                Directory.EnumerateFiles(AppDomain.CurrentDomain.BaseDirectory, "*." + ConfigFiles.FileExtensions.Get(format), SearchOption.AllDirectories));

            return files != null && files.Count() > 0;
        }

        private static string ReadJsonFile(string key, string path)
        {
            var value = "";
            try
            {
                if (File.Exists(path))
                {
                    var builder = new Microsoft.Extensions.Configuration.ConfigurationBuilder().AddJsonFile(path);
                    var root = builder.Build();
                    // GetValue uses configuration key syntax, so a colon-separated key such as
                    // "Section:Name" reaches nested JSON; a missing key yields null.
                    value = root.GetValue<string>(key);
                }
            }
            catch (Exception ex)
            {
                // Parse errors are logged only in file logging mode, and the method then returns
                // an empty string.
                if (Logger.LoggingMode == Logger.LoggingModes.File)
                {
                    Logger.Log("No Key '" + key + "' found in file: " + path + " " + ex.Message, ConsoleColor.White);
                }
            }

            return value;
        }

        private static string ReadXmlFile(string key, string path)
        {
            var value = "";
            if (string.IsNullOrWhiteSpace(path))
            {
                return value;
            }

            try
            {
                var reader = XmlReader.Create(path);
                // Reads to the end of the document, so when several add elements share the key the
                // last one wins; element and key names are matched case-sensitively.
                while (reader.Read())
                {
                    if (reader.Name.Equals("add"))
                    {
                        var foundKey = reader.GetAttribute("key");
                        if (foundKey == key)
                        {
                            // An add element without a value attribute sets value to null.
                            value = reader.GetAttribute("value");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if (Logger.LoggingMode == Logger.LoggingModes.File)
                {
                    Logger.Log("No Key '" + key + "' found in Config File: " + path + " " + ex.Message, ConsoleColor.White);
                }
            }

            return value;
        }
    }

    /// <summary>
    /// File names and extensions shared by ConfigReader and ConfigValueLocator.
    /// </summary>
    internal static class ConfigFiles
    {
        public static List<string> FileNames
        {
            get
            {
                // Returns the shared list itself, so a change made through this property affects
                // every later search.
                return fileNames;
            }
        }
        private readonly static List<string> fileNames = new List<string>
        {
            "draberelcode.json",
            "draberelcode.config",
            "ironarcbarcode.json",
            "ironarcbarcode.config"
        };

        public static class FileExtensions
        {
            public const string Config = "config";

            public const string Json = "json";

            /// <summary>
            /// Maps Json to "json" and Xml to "config"; any other value gives null.
            /// </summary>
            public static string Get(ConfigFileFormat format)
            {
                string extension;
                switch (format)
                {
                    default:
                        extension = null;
                        break;
                    case ConfigFileFormat.Json:
                        extension = "json";
                        break;
                    case ConfigFileFormat.Xml:
                        extension = "config";
                        break;
                }

                return extension;
            }
        }
    }
}
