/*
 * Chooses the manifest entry that fits the running environment. Names are compared trimmed and
 * case-insensitively, a version that prefixes the architecture wins among same-name entries, and
 * an entry named all is the fallback.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using IronSoftware;

namespace Iron.BarCode.Extensions;

internal class NativeManifestLoader
{
    public NativeConfiguration SelectConfiguration(string manifestPath, TargetEnvironment environment)
    {
        // Checked here so a missing manifest raises ManifestNotFoundException rather than the
        // plain Exception from NativeConfigurationFile.Load.
        if (!File.Exists(manifestPath))
        {
            throw new ManifestNotFoundException("Unable to load Native Manifest. File \"" + manifestPath + "\". Resource not found. Does the file exist at the correct file location?");
        }
        NativeConfigurationFile configurationFile = NativeConfigurationFile.Load(manifestPath);
        NativeConfiguration configuration = null;
        string environmentName = environment.Name;
        string architecture = environment.Architecture.ToString().ToLower().Trim();
        Logger.Log("System Running Target Environment: " + environmentName + " running on target architecture: " + architecture, ConsoleColor.DarkYellow);
        if (!string.IsNullOrWhiteSpace(environmentName))
        {
            List<NativeConfiguration> matches = configurationFile.Configurations
                .Where(candidate => candidate.Name?.ToLower().Trim() == environmentName.ToLower().Trim())
                .ToList();
            // Example: Linux on X64 gives architecture x64, so of entries linux/x86 and linux/x64
            // it picks linux/x64; without a version match it takes the first linux entry.
            configuration = matches.FirstOrDefault(candidate => !string.IsNullOrWhiteSpace(candidate.Version) && architecture.StartsWith(candidate.Version.ToLower().Trim())) ?? matches.FirstOrDefault();
        }
        if (configuration == null)
        {
            configuration = configurationFile.Configurations.FirstOrDefault((NativeConfiguration candidate) => candidate.Name?.ToLower().Trim() == "all");
        }
        // Returns null when there is neither a name match nor an all entry.
        return configuration;
    }
}
