/*
 * Looks up a setting by key in JSON files, XML files and the .NET application configuration,
 * giving an empty or null string when nothing is found. ReadValue dispatches on the file type:
 * ReadJsonValue builds a Microsoft.Extensions.Configuration root for one file, and ReadXmlValue
 * streams the file looking for a matching attribute. Each Try method wraps one source: the known
 * file names, AppSettings, an exe configuration, or every config file that FindConfigFiles
 * collects. The Try methods report success only for a non-blank value, and most of them log
 * exceptions instead of letting them propagate.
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
    class ConfigValueReader : IConfigValueReader
    {
        /// <summary>
        /// Unknown types give an empty string, which every caller treats the same as a missing
        /// value.
        /// </summary>
        public string ReadValue(string key, string path, ConfigFileType type)
        {
            switch (type)
            {
                case ConfigFileType.Json:
                    return ReadJsonValue(key, path);
                case ConfigFileType.Xml:
                    return ReadXmlValue(key, path);
                default:
                    {
                        return "";
                    }

            }
        }
        /// <summary>
        /// Names are checked with File.Exists as given, so relative names resolve against the
        /// current working directory. Each existing file is read as JSON whatever its extension,
        /// and the first non-blank value wins.
        /// </summary>
        bool TryReadFromKnownFiles(string key, out string value)
        {
            value = null;

            foreach (var file in ConfigFiles.KnownFiles)
            {
                if (File.Exists(file))
                {

                    value = ReadValue(key, file, ConfigFileType.Json);
                    if (!string.IsNullOrWhiteSpace(value))
                        return true;
                }
            }
            // Reached only when no file gave a non-blank value, so this returns false.
            return !string.IsNullOrWhiteSpace(value);
        }

        bool TryReadAppSettings(string key, out string value)
        {
            value = null;

            try
            {
                // Reads the default application configuration. A malformed config file throws
                // here, and the exception is logged rather than propagated.
                value = System.Configuration.ConfigurationManager.AppSettings[key];
                if (!string.IsNullOrWhiteSpace(value))
                    return true;
            }
            catch (Exception ex)
            {
                Logger.Log(EncodedStrings.Decode(52236) + key + EncodedStrings.Decode(52458) + ex.Message, ConsoleColor.DarkYellow);
            }
            return !string.IsNullOrWhiteSpace(value);
        }
        bool TryReadExeConfiguration(string key, Assembly assembly, ConfigurationUserLevel level, out string value)
        {
            value = null;

            try
            {
                // With a non-null assembly and level None, the config beside the assembly file is
                // opened. Otherwise the user config for the given level is opened, and a null
                // assembly with level None falls back to the running exe's own config.
                var _conf = assembly != null && level == ConfigurationUserLevel.None
                    ? System.Configuration.ConfigurationManager.OpenExeConfiguration(
                        assembly
                            .Location) //read configuration from the assembly's path when no user level is given.
                    : System.Configuration.ConfigurationManager.OpenExeConfiguration(level);
                if (_conf == null) return false;
                if (_conf.AppSettings == null) return false;

                // Exact, case-sensitive match on the key among the parsed appSettings entries.
                value = _conf.AppSettings.Settings?.OfType<KeyValueConfigurationElement>()
                    .SingleOrDefault(q => q.Key == key)?.Value;

                if (!string.IsNullOrEmpty(value)) return true;
                // When the parsed settings lack the key, the raw file behind this configuration is
                // scanned directly with ReadXmlValue.
                value = ReadXmlValue(key, _conf.FilePath) ??
                       System.Configuration.ConfigurationManager.AppSettings[
                           key]; //fallback to web.config / .exe.config / machine.config
            }
            catch (Exception ex)
            {
                Logger.Log(EncodedStrings.Decode(52424) + key + EncodedStrings.Decode(52444) + ex.Message,
                    ConsoleColor.DarkYellow);
            }

            return !string.IsNullOrWhiteSpace(value);
        }
        bool TryReadXmlConfigs(string key, Assembly assembly, out string value)
        {

            value = "";
            try
            {
                List<string> files;
                // No matching file in any of the three searched roots ends the lookup as not
                // found.
                if (!FindConfigFiles(ConfigFileType.Xml, assembly, out files))
                    return false;

                foreach (var file in files)
                {
                    // Files are tried in the order they were found: the assembly folder, then the
                    // working directory, then the base directory, each including subfolders. A
                    // file present under more than one root is read again.
                    value = ReadXmlValue(key, file);

                    if (!string.IsNullOrWhiteSpace(value))
                        return true;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(EncodedStrings.Decode(52388) + key + EncodedStrings.Decode(52360) + ex.Message,
                    ConsoleColor.DarkYellow);
            }

            return !string.IsNullOrWhiteSpace(value);
        }

        bool TryReadJsonConfigs(string key, Assembly assembly, out string value)
        {
            value = "";

            try
            {
                List<string> files;
                if (!FindConfigFiles(ConfigFileType.Json, assembly, out files))
                    return false;

                foreach (var file in files)
                {
                    value = ReadJsonValue(key, file);

                    if (!string.IsNullOrWhiteSpace(value))
                        return true;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(EncodedStrings.Decode(52368) + key + EncodedStrings.Decode(52522) + ex.Message,
                    ConsoleColor.DarkYellow);
            }

            return !string.IsNullOrWhiteSpace(value);
        }

        /// <summary>
        /// Recursively collects every file under the assembly's folder, the current working
        /// directory and the AppDomain base directory whose name matches a fixed prefix plus the
        /// extension for the type. Duplicates and discovery order are kept. A null assembly or an
        /// inaccessible subfolder throws here, and the Try callers catch it.
        /// </summary>
        static bool FindConfigFiles(ConfigFileType type, Assembly assembly, out List<string> files)
        {
            files = new List<string>();
            files.AddRange(Directory.EnumerateFiles(Path.GetDirectoryName(assembly.Location),
                (EncodedStrings.Decode(52641) + ConfigFiles.FileExtensions.GetExtension(type)), SearchOption.AllDirectories));
            files.AddRange(Directory.EnumerateFiles(Directory.GetCurrentDirectory(),
                (EncodedStrings.Decode(52641) + ConfigFiles.FileExtensions.GetExtension(type)), SearchOption.AllDirectories));
            files.AddRange(Directory.EnumerateFiles(AppDomain.CurrentDomain.BaseDirectory,
                (EncodedStrings.Decode(52641) + ConfigFiles.FileExtensions.GetExtension(type)), SearchOption.AllDirectories));

            return (files != null && files.Count() > 0);


        }

        /// <summary>
        /// Builds a fresh configuration root from this one file on every call, so a key may use
        /// colon-separated paths such as Section:Name to reach nested JSON values. A missing file
        /// gives an empty string and a missing key gives null. Parse errors are logged only in full
        /// logging mode.
        /// </summary>
        static string ReadJsonValue(string key, string path)
        {
            var result = "";
            try
            {
                if (File.Exists(path))
                {
                    IConfigurationBuilder builder = new ConfigurationBuilder().AddJsonFile(path);
                    var root = builder.Build();
                    result = root.GetValue<string>(key);

                }
            }
            catch (Exception e)
            {
                if (Logger.LoggingMode == LoggingModes.All)
                    Logger.Log(EncodedStrings.Decode(52644) + key + EncodedStrings.Decode(52662) + path + EncodedStrings.Decode(52636) + e.Message, ConsoleColor.DarkBlue);
            }
            return result;
        }

        /// <summary>
        /// Reads the whole document node by node. For each node whose name equals a fixed element
        /// name and whose key attribute equals the key, it copies another attribute. Reading does
        /// not stop at a match, so the last matching node in the file wins.
        /// </summary>
        static string ReadXmlValue(string key, string path)
        {
            var result = "";
            // A blank path counts as not found before XmlReader.Create can throw on it.
            if (string.IsNullOrWhiteSpace(path))
                return result;
            try
            {
                using (XmlReader reader = XmlReader.Create(path))
                {
                    while (reader.Read())
                    {
                        if (reader.Name.Equals(EncodedStrings.Decode(52624)))
                        {
                            var name = reader.GetAttribute(EncodedStrings.Decode(52628));
                            if (name == key)
                            {
                                result = reader.GetAttribute(EncodedStrings.Decode(52840));

                            }
                        }


                    }
                }
            }
            catch (Exception e)
            {
                if (Logger.LoggingMode == LoggingModes.All)
                    Logger.Log(EncodedStrings.Decode(52834) + key + EncodedStrings.Decode(52860) + path + EncodedStrings.Decode(52805) + e.Message, ConsoleColor.DarkBlue);
            }
            return result;
        }
    }
}
