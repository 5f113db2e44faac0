/*
 * Picks one RuntimeConfiguration from a config file for a runtime. It matches entries by name,
 * then by version prefix. If no entry fits, it returns a fallback entry found by a fixed name, or
 * null if there is none.
 */
using System;
using System.IO;
using System.Linq;

namespace DrabeRelCode.Extensions {
    internal sealed class RuntimeConfigSelector {
        public RuntimeConfiguration Select(string file, kytbon runtime)
        {
            if (!File.Exists(file))
            {
                throw new RuntimeSetupException("Specified file [" + file + "] does not exist.");
            }

            var settings = RuntimeConfigFile.Load(file);
            RuntimeConfiguration config = null;
            var name = runtime.Name;
            // The version is lowercased and trimmed so the StartsWith test below compares like
            // with like. For example, "6.0.1" matches an entry whose Version is "6.0" or "6".
            var version = runtime.pmpevq.ToString().ToLower().Trim();
            IronSoftware.Logger.Log(kytdko.bpqyoa("", 60893) + name + kytdko.bpqyoa("", 59629) + version, (ConsoleColor)kytdkl.bpqynq(99));
            if (!string.IsNullOrWhiteSpace(name)) {
                var versions = settings.Configurations.Where(
                    x => (x.Name == null ? null : x.Name.ToLower().Trim()) == name.ToLower().Trim()
                ).ToList();

                // The first prefix match in file order wins, not the longest one. Entries with a
                // blank Version never match here, but the next line can still choose them.
                var best = versions.FirstOrDefault(
                    x => {
                        if (string.IsNullOrWhiteSpace(x.Version))
                            return false;

                        return version.StartsWith(x.Version.ToLower().Trim());
                    }
                );

                config = best ?? versions.FirstOrDefault();
            }
            if (config == null)
            {
                config = settings.Configurations.FirstOrDefault(
                    x => (x.Name == null ? null : x.Name.ToLower().Trim()) == kytdko.bpqyoa("", 62693)
                );
            }
            return config;
        }
    }
}
