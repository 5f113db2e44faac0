/*
 * Shared base for platform resolvers that locate and load native libraries. Subclasses implement
 * GetLibrary, and CreateCrossPlatformNative forwards to it with no extra names.
 * GetEnvironmentPaths turns environment variables into a list of existing directories. SearchPaths
 * uses SearchFiles to find which subdirectories of those roots hold a named file.
 * IsVCRuntimeInstalled probes for the C runtime by loading an API-set library and caches a
 * positive answer in _isVCRuntimeInstalled.
 */
namespace NativeLibraryLoader
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.IO;

    internal abstract class NativeLibraryResolver
    {
        /// <summary>
        /// Set only once a probe load succeeds; a failed probe leaves it false, so the next call
        /// tries again.
        /// </summary>
        protected bool _isVCRuntimeInstalled;

        public abstract NativeLibrary GetLibrary(string libraryName, IEnumerable<string> LibraryNames, bool WindowsUsesMSVCBuild, IEnumerable<string> Paths = null);

        public NativeLibrary CreateCrossPlatformNative(string LibraryName, bool WindowsUsesMSVCBuild, IEnumerable<string> Paths = null)
        {
            // An empty name list means only LibraryName drives the lookup in the override.
            return GetLibrary(LibraryName, Enumerable.Empty<string>(), WindowsUsesMSVCBuild, Paths);
        }

        /// <summary>
        /// Reads each variable, splits its value on the platform path separator, trims entries and
        /// drops blank ones, and keeps only entries that exist as directories. Duplicates are
        /// removed within one variable but not across variables, so a directory listed in two
        /// variables appears twice. A failure reading a variable or probing a path skips just that
        /// item.
        /// </summary>
        protected List<string> GetEnvironmentPaths(string[] vars)
        {
            var paths = new List<string>();
            for (var i = 0; i < vars.Length; i++)
            {
                var envVarName = vars[i];
                try
                {
                    var envVarValue = Environment.GetEnvironmentVariable(envVarName);
                    if (!string.IsNullOrWhiteSpace(envVarValue))
                    {
                        var envPaths = envVarValue.Split(Path.PathSeparator)
                            .Select(t => t.Trim())
                            .Where(t => !string.IsNullOrWhiteSpace(t))
                            .Distinct();
                        foreach (var path in envPaths)
                        {
                            try
                            {
                                if (Directory.Exists(path))
                                {
                                    paths.Add(path);
                                }
                            }
                            catch
                            {
                                //ignore
                            }
                        }
                    }
                }
                catch
                {
                    //ignore
                }
            }
            return paths;
        }

        /// <summary>
        /// For each name, walks every immediate subdirectory of each root and records the directory
        /// of every file SearchFiles finds; files directly in a root are not matched. The HashSet
        /// keeps each directory once, while the list keeps first-found order. For example, roots
        /// [C:\libs] and name foo.dll with C:\libs\a\b\foo.dll yield [C:\libs\a\b]. An error on one
        /// root or subdirectory skips only that one.
        /// </summary>
        protected IEnumerable<string> SearchPaths(IEnumerable<string> paths, IEnumerable<string> LNames)
        {
            var result = new HashSet<string>();
            var possibleLoadTargets = new List<string>();
            foreach (var name in LNames)
            {
                var searchPaths = new List<string>(paths);
                foreach (var path in searchPaths)
                {
                    if (!paths.Contains(path) && possibleLoadTargets.Count > 0)
                        continue;
                    try
                    {
                        if (Directory.Exists(path))
                        {
                            foreach (var dir in Directory.EnumerateDirectories(path))
                            {
                                try
                                {
                                    var files = SearchFiles(dir, name);
                                    foreach (var file in files)
                                    {
                                        var p = Path.GetDirectoryName(file);
                                        if (!result.Contains(p))
                                        {
                                            result.Add(p);
                                            possibleLoadTargets.Add(p);
                                        }
                                    }
                                }
                                catch (Exception)
                                {
                                    //ignore
                                }
                            }
                        }
                    }
                    catch (Exception)
                    {
                        //ignore
                    }
                }
            }
            return possibleLoadTargets;
        }

        /// <summary>
        /// Matches the pattern in path itself first and descends into subdirectories only when
        /// nothing matched there, so each branch stops at its shallowest hit. Only access-denied
        /// errors are swallowed here; any other exception reaches the caller.
        /// </summary>
        private List<string> SearchFiles(string path, string pattern)
        {
            var files = new List<string>();
            try
            {
                files.AddRange(Directory.GetFiles(path, pattern, SearchOption.TopDirectoryOnly));
                if (files.Count == 0)
                {
                    var paths = Directory.GetDirectories(path);
                    foreach (var dir in paths)
                    {
                        files.AddRange(SearchFiles(dir, pattern));
                    }
                }
            }
            catch (UnauthorizedAccessException)
            {
                //ignore
            }
            return files;
        }

        /*
        https://docs.microsoft.com/en-us/cpp/windows/redistributing-visual-cpp-files?view=msvc-160
        https://docs.microsoft.com/en-us/cpp/porting/binary-compat-2015-2017?view=msvc-170
        According to the Microsoft Documentation above, checking the existence of the Universal C Runtime (UCRT) via API set "{api-ms-win-}universal-c-runtime-l1-1-0.dll" or api-ms-win-crt-{subsystem_name}-l{number}.dll should be the most efficient way.
        */

        protected bool IsVCRuntimeInstalled()
        {
            // A cached positive result skips the probe.
            if (_isVCRuntimeInstalled)
            {
                return true;
            }
            try
            {
                // The load succeeds only if the runtime API set resolves; the using block disposes
                // the handle at once, since only the outcome matters.
                using (var nativeLibrary = new NativeLibrary("api-ms-win-crt-runtime-l1-1-0.dll"))
                {
                    _isVCRuntimeInstalled = true;
                }
            }
            catch
            {
                //ignore
            }
            return _isVCRuntimeInstalled;
        }
    }
}
