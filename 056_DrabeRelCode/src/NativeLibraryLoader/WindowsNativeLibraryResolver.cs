/*
 * Windows resolver that builds the candidate file names, gathers caller-supplied directories and
 * their architecture subfolders, appends them to the process PATH, and loads the library through a
 * path resolver. When any caller directory qualifies, a SpecificPathResolver over those
 * directories replaces the DefaultPathResolver. If a load fails on an MSVC build, the base class
 * probes for the C runtime. A missing runtime is reported as a FileLoadException that wraps the
 * original error.
 */
namespace NativeLibraryLoader
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.IO;

    internal class WindowsNativeLibraryResolver : NativeLibraryResolver
    {
        public override NativeLibrary GetLibrary(string libraryName, IEnumerable<string> LibraryNames, bool WindowsUsesMSVCBuild, IEnumerable<string> Paths = null)
        {
            var assemblyLocation = Paths ?? Enumerable.Empty<string>();
            var prependPaths = assemblyLocation.ToArray();
            // Keeps only the supplied names that contain draberelcode in any case, then adds
            // libraryName with and without .dll. For example, libraryName foo with LibraryNames
            // [DrabeRelCode.Native, other] gives [DrabeRelCode.Native, foo, foo.dll]. The two
            // appended entries mean names is never empty, so names.First() below always has a
            // value.
            var names = LibraryNames.Where((d) => d.ToLower().Contains("draberelcode"))
                .Concat(new string[]
                {
                    (libraryName ?? ""),
                    libraryName + ".dll"
                }).Distinct().ToArray();
            PathResolver pathResolver = new DefaultPathResolver();
            var is64BitProcess = Environment.Is64BitProcess;
            var archSpecificFolder =
                is64BitProcess ?
                    "ios_x64" :
                    "ios_x86";
            // Each supplied path is added as a full path, followed by its architecture subfolder,
            // but only when that directory exists and directly contains at least one file.
            var allPaths = new List<string>();
            for (var i = 0; i < prependPaths.Length; i++)
            {
                var path = prependPaths[i];
                if (Directory.Exists(path) && Directory.EnumerateFiles(path).Any())
                {
                    allPaths.Add(Path.GetFullPath(path));
                }
                var archPath = Path.Combine(path, archSpecificFolder);
                if (Directory.Exists(archPath) && Directory.EnumerateFiles(archPath).Any())
                {
                    allPaths.Add(Path.GetFullPath(archPath));
                }
            }
            //Add the default directories after, so they become lower priority (environment).
            if (allPaths.Any())
            {
                // Existing PATH entries stay first, so directories already on PATH win over the
                // appended ones.
                var pathVar = Environment.GetEnvironmentVariable("PATH", EnvironmentVariableTarget.Process);
                var newPathVar = pathVar + ";" + string.Join(";", allPaths);
                Environment.SetEnvironmentVariable("PATH", newPathVar, EnvironmentVariableTarget.Process);
                // Reading back the unchanged value means the update did not take; this is only
                // reported, not treated as an error.
                if (Environment.GetEnvironmentVariable("PATH", EnvironmentVariableTarget.Process) == pathVar)
                {
                    Console.WriteLine("Could not set the 'PATH' environment variable at the process scope, native library load failures may occur");
                }
                pathResolver = new SpecificPathResolver(allPaths);
            }
            try
            {
                return new NativeLibrary(names, pathResolver);
            }
            catch (Exception ex)
            {
                // The runtime probe runs only for MSVC builds and only after a load has failed.
                if (WindowsUsesMSVCBuild)
                {
                    if (!IsVCRuntimeInstalled())
                    {
                        var archSpecific =
                            Environment.Is64BitProcess ?
                                "x64" :
                                "x86";

                        throw new FileLoadException("Operating System supported libraries could not be loaded, please install Microsoft Visual C++ Redistributable (" + archSpecific + ") required by "
                                                    +
                                                    names.First()
                                                    +
                                                    "."
                                                    +
                                                    Environment.NewLine
                                                    +
                                                    Environment.NewLine
                                                    +
                                                    "Visit: https://support.microsoft.com/en-us/help/2977003/the-latest-supported-visual-c-downloads",
                                                    ex
                            );
                    }
                }
                // Every other case rethrows the original exception with its stack trace intact.
                throw;
            }
        }
    }
}
