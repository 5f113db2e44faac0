/*
 * Yields candidate folders for native binaries, from the most specific runtime identifier down to
 * the bare search folder, keeping only folders that exist. It searches three roots in turn: the
 * given path, the folder four levels above it, and the folder holding SmartDeploymentBase's
 * assembly. That last root is skipped when it equals the given path. Enumeration is lazy, so the
 * directory checks and the logging happen only as the caller iterates.
 */
using System;
using System.Collections.Generic;
using System.IO;
using IronSoftware.Deployment;

namespace DrabeRelCode.Extensions
{
    internal sealed class PathFiles : IPathFiles
    {
        public static IEnumerable<string> GetAllPossibleDeploymentDirectories(string searchPath)
        {
            var operatingSystem = RuntimeIdentifiers.GetOperatingSystem();
            var architecture = RuntimeIdentifiers.GetArchitecture();

            IronSoftware.Logger.Log("Runtime identifier: " + operatingSystem + "-" + architecture, ConsoleColor.Gray);
            // The first candidate uses the exact pair,
            // searchPath/runtimes/<os>-<architecture>/native.
            yield return Path.Combine(searchPath, "runtimes", operatingSystem + "-" + architecture, "native");

            var family = RuntimeIdentifiers.GetRuntimeFamily();
            // The family folder is added only when its name differs from the operating system
            // name, so the first path is not repeated.
            if (family.Name != operatingSystem)
            {
                yield return Path.Combine(searchPath, "runtimes", family.Name + "-" + architecture, "native");
            }

            // Versioned family folders put a dot before the version:
            // runtimes/<family>.<version>-<architecture>/native.
            foreach (var version in RuntimeIdentifiers.GetVersions(family))
            {
                yield return Path.Combine(searchPath, "runtimes", family.Name + "." + version + "-" + architecture, "native");
            }

            // The bare search folder comes last, as the final fallback for each root.
            yield return searchPath;
        }

        public IEnumerable<IPathFile> EnumerableAllPossibleFiles(string searchPath)
        {
            // the default working directory for tests is the test output directory, not the project directory
            var searchPath2 = System.IO.Path.Combine(searchPath, "..", "..", "..", "..");

            var clrBinDir = System.IO.Path.GetDirectoryName(typeof(SmartDeploymentBase).Assembly.Location);

            // Candidates that do not exist as directories are skipped silently, so the result can
            // be empty.
            foreach (var dir in GetAllPossibleDeploymentDirectories(searchPath))
            {
                if (!Directory.Exists(dir))
                {
                    continue;
                }
                yield return new PathFile(dir);
            }

            foreach (var dir in GetAllPossibleDeploymentDirectories(searchPath2))
            {
                if (Directory.Exists(dir) == false)
                {
                    continue;
                }
                yield return new PathFile(dir);
            }

            // This is an ordinal string comparison, so only an exact textual match skips the
            // assembly folder.
            if (searchPath != clrBinDir)
            {
                foreach (var dir in GetAllPossibleDeploymentDirectories(clrBinDir))
                {
                    if (Directory.Exists(dir) == false)
                    {
                        continue;
                    }
                    yield return new PathFile(dir);
                }
            }
        }
    }
}
