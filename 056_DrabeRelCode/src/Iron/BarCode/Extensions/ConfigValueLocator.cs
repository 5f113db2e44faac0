/*
 * Looks up a configuration value by key through a fixed chain of sources and returns the first
 * non-empty result. The reader's own search runs first, then JSON files in the assembly's folder
 * or its parent folder, then an optional file passed to the constructor, then an environment
 * variable named exactly as the key. Both constructors end up creating the reader, so every lookup
 * can use it.
 */
using System;
using System.IO;
using System.Reflection;

namespace Iron.BarCode.Extensions
{
    internal class ConfigValueLocator
    {
        private readonly IConfigReader reader;
        private readonly string filePath;
        /// <summary>
        /// Nullable so the parameterless constructor leaves it unset; the configured file is read
        /// only when both this and filePath are set.
        /// </summary>
        private readonly ConfigFileFormat? fileFormat;

        public ConfigValueLocator()
        {
            this.reader = new ConfigReader();
        }

        public ConfigValueLocator(string filePath, ConfigFileFormat fileFormat)
            : this()
        {
            this.filePath = filePath;
            this.fileFormat = fileFormat;
        }

        public string Find(string key, Assembly assembly)
        {
            // The || chain stops at the first source that yields a non-empty value, so earlier
            // sources take precedence and later ones are never touched.
            var found = this.TryReadFromReader(key, assembly, out var value)
                || this.TryReadConfiguredFile(key, out value)
                || this.TryReadEnvironment(key, out value);

            if (!found)
            {
                return null;
            }

            return value;
        }

        /// <summary>
        /// Checks the parent of the assembly's folder before the folder itself, trying each name in
        /// ConfigFiles.FileNames in list order; for an assembly in app\bin, a match in the app
        /// folder wins over one in bin.
        /// </summary>
        public string FindNearAssembly(string key, Assembly assembly)
        {
            var assemblyFolder = new DirectoryInfo(Path.GetDirectoryName(assembly.Location));
            var parentFolder = assemblyFolder.Parent.FullName;

            var value = "";

            foreach (var fileName in ConfigFiles.FileNames)
            {
                if (this.TryReadFile(key, parentFolder, fileName, out value))
                {
                    return value;
                }
            }

            foreach (var fileName in ConfigFiles.FileNames)
            {
                if (this.TryReadFile(key, assemblyFolder.FullName, fileName, out value))
                {
                    return value;
                }
            }

            // Nothing matched: returns the last attempt's value, which is empty or null.
            return value;
        }

        private bool TryReadFile(string key, string folder, string fileName, out string value)
        {
            value = "";

            if (File.Exists(Path.Combine(folder, fileName)))
            {
                // Every file is parsed as JSON, including names ending in .config.
                value = this.reader.ReadFile(key, Path.Combine(folder, fileName), ConfigFileFormat.Json);
            }

            return !string.IsNullOrEmpty(value);
        }

        private bool TryReadFromReader(string key, Assembly assembly, out string value)
        {
            value = this.reader.Read(key, assembly);

            if (string.IsNullOrEmpty(value))
            {
                value = this.FindNearAssembly(key, assembly);
            }

            return !string.IsNullOrEmpty(value);
        }

        private bool TryReadConfiguredFile(string key, out string value)
        {
            value = "";

            if (this.filePath != null && this.fileFormat.HasValue)
            {
                value = this.reader.ReadFile(key, this.filePath, this.fileFormat.Value);
            }

            return !string.IsNullOrEmpty(value);
        }

        private bool TryReadEnvironment(string key, out string value)
        {
            value = "";

            if (string.IsNullOrWhiteSpace(value))
            {
                value = Environment.GetEnvironmentVariable(key);
            }

            return !string.IsNullOrEmpty(value);
        }
    }
}
