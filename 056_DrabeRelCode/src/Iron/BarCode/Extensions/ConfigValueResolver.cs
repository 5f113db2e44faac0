/*
 * Resolves a setting by key from several sources, all going through an IConfigValueReader: an
 * explicitly configured file, environment variables, the reader's assembly lookup, and the known
 * JSON files in the assembly's folder or its parent. The path-and-type constructor chains to the
 * default one, so the reader exists before the path and type are stored.
 */
using System;
using System.IO;
using System.Reflection;
using Iron.BarCode.Extensions;
using Microsoft.Extensions.Configuration;

namespace Iron.BarCode.Extensions
{
    class ConfigValueResolver
    {
        readonly IConfigValueReader _reader;
        readonly string _configPath;
        /// <summary>
        /// Nullable so that the default constructor leaves it unset, which makes
        /// TryReadFromConfiguredFile skip the configured file.
        /// </summary>
        readonly ConfigFileType? _configType;

        public ConfigValueResolver()
        {
            _reader = new ConfigValueReader();

        }

        public ConfigValueResolver(string configPath, ConfigFileType configType) : this()
        {
            _configPath = configPath;
            _configType = configType;

        }

        /// <summary>
        /// Checks the parent of the assembly's folder first, then the folder itself, trying each
        /// known file name in list order. It returns the first non-empty value, or else whatever
        /// the last attempt left, which is an empty or null string.
        /// </summary>
        public string FindInProjectFolders(string key, Assembly assembly)
        {
            DirectoryInfo _root = new DirectoryInfo(Path.GetDirectoryName(assembly.Location));
            // Throws when the assembly sits at a filesystem root, because Parent is null there.
            var _slnFolder = _root.Parent.FullName;
            var _result = "";
            foreach (var product_ext in ConfigFiles.KnownFiles)
            {
                if (TryReadFile(key, _slnFolder, product_ext, out _result))
                    return _result;
            }

            foreach (var product_ext in ConfigFiles.KnownFiles)
            {
                if (TryReadFile(key, _root.FullName, product_ext, out _result))
                    return _result;
            }

            return _result;
        }

        bool TryReadFile(string key, string folder, string fileName, out string value)
        {
            value = "";

            if (File.Exists(Path.Combine(folder, fileName)))
            {
                // Every known file is parsed as JSON regardless of its name.
                value = _reader.ReadValue(key, Path.Combine(folder, fileName), ConfigFileType.Json);

            }
            return !string.IsNullOrEmpty(value);
        }

        bool TryReadFromAssembly(string key, Assembly assembly, out string value)
        {
            value = _reader.ReadValueFromAssembly(key, assembly);
            if (string.IsNullOrEmpty(value))
                value = FindInProjectFolders(key, assembly);
            return !string.IsNullOrEmpty(value);
        }
        bool TryReadFromConfiguredFile(string key, out string value)
        {
            value = "";
            if (_configPath != null && _configType.HasValue)
                value = _reader.ReadValue(key, _configPath, _configType.Value);
            return !string.IsNullOrEmpty(value);

        }
        /// <summary>
        /// Reads the process environment variable named exactly by the key; an unset variable gives
        /// null and false.
        /// </summary>
        bool TryReadEnvironment(string key, out string value)
        {
            value = "";
            if (string.IsNullOrWhiteSpace(value))
                value = Environment.GetEnvironmentVariable(key);
            return !string.IsNullOrEmpty(value);

        }
    }

}
