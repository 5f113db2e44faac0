using IronSoftware;
using IronSoftware.Deployment;
using System;
using System.Linq;

namespace Iron.BarCode.Extensions
{
    internal class DepRuntime
    {
        /// <summary>
        /// Picks the entry whose name equals the current version. Among those, it prefers one whose
        /// "version" is empty or is a prefix of the lowercased platform name, otherwise takes the
        /// first name match. If no name matches, it falls back to the "draberelcode" entry. The
        /// result may be null.
        /// </summary>
        public RuntimeConfiguration GetRuntime(string jsonPath, PlatformInfo config)
        {
            string currentVersion = null, platform = null;
            // This check repeats the one in RuntimeJson.FromFile but throws a distinct exception
            // type.
            if (!System.IO.File.Exists(jsonPath))
                throw new DepIdentificationException($"The specified path to deps.json path doesn't exist: { jsonPath}");

            var json = RuntimeJson.FromFile(jsonPath);
            RuntimeConfiguration deployment = null;
            currentVersion = config.CurrentVersion;
            platform = config.Platform.ToString().ToLower().Trim();
            Logger.Log($"Identifying OS configuration, current project {currentVersion} for {platform}", ConsoleColor.Blue);

            if (!string.IsNullOrWhiteSpace(currentVersion))
            {
                var filteredpath = json.Configurations.Where(d => d.Name?.ToLower().Trim() == currentVersion.ToLower().Trim()).ToList();
                deployment = filteredpath.FirstOrDefault(d => d.Name?.ToLower().Trim() == currentVersion.ToLower().Trim()
                        && (string.IsNullOrWhiteSpace(d.Version) || platform.StartsWith(d.Version.ToLower().Trim())))
                        ?? filteredpath.FirstOrDefault();
            }

            if (deployment == null)
                deployment = json.Configurations.FirstOrDefault(w => w.Name?.ToLower().Trim() == "draberelcode");
            return deployment;
        }
    }
}
