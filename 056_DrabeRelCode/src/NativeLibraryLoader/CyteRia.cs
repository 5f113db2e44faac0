/*
 * Creates a NativeLibrary for the running OS by building a list of candidate file names and
 * choosing a path resolver to find them. On Windows, discovery directories that hold files, and
 * their runtimes\win-x64 or win-x86\native subfolders, are appended to the process PATH and also
 * passed to a SpecificPathResolver. If that load fails for an MSVC build, IsVCRuntimeInstalled
 * probes msvcp140.dll so the error can name the missing redistributable. On Linux and macOS, a
 * failed first load starts a recursive file search through DiscoverNixBinaries and SearchFiles for
 * a directory holding a matching file, and the load is then retried there.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DrabeRelCode.Extensions;

namespace NativeLibraryLoader
{
    internal static class CyteRia
    {
        /// <summary>
        /// Set only after a successful probe, so a false result lets every later call probe again.
        /// </summary>
        private static bool _isVCRuntimeInstalled;

        /// <summary>
        /// Passes no extra names, so the candidates become just the bare name plus its platform
        /// extension, for example "foo" and "foo.dll".
        /// </summary>
        public static NativeLibrary CreateCrossPlatformNative(string LibraryName, bool WindowsUsesMSVCBuild, IEnumerable<string> Paths = null)
        {
            return CreateCrossPlatformNative(LibraryName, Enumerable.Empty<string>(), WindowsUsesMSVCBuild, Paths);
        }


        public static NativeLibrary CreateCrossPlatformNative(string libraryName, IEnumerable<string> LibraryNames, bool WindowsUsesMSVCBuild, IEnumerable<string> Paths = null)
        {
            Paths ??= Enumerable.Empty<string>();
            // Materialized once because the paths are enumerated several times below.
            var discoveryPaths = Paths.ToArray();

            if (Environment.OSVersion.Platform == PlatformID.Win32Windows || Environment.OSVersion.Platform == PlatformID.Win32NT || Environment.OSVersion.Platform == PlatformID.Win32S)
            {
                // The filter is a case-insensitive substring test. For example, "foo" with extra
                // names ["foo.dll", "libfoo.so"] gives ["foo.dll", "foo"] after Concat and
                // Distinct.
                var dllCandidates = LibraryNames.Where(d => d.ToLower().Contains("dll")).Concat(new[] { $"{libraryName}", $"{libraryName}.dll" })
                    .Distinct().ToArray();

                PathResolver resolver = new DefaultPathResolver();


                var myDirectories = new List<string>();

                // The folder is chosen by process bitness, not by the OS, so a 32-bit process on
                // 64-bit Windows uses win-x86.
                string defaultFolderPath =
                    Environment.Is64BitProcess ? "runtimes\\win-x64\\native" : "runtimes\\win-x86\\native";

                foreach (var dir in discoveryPaths)
                {
                    // A directory is kept only if it exists and has at least one file directly
                    // inside. Its runtimes subfolder is checked even when the directory itself is
                    // not kept.
                    if (Directory.Exists(dir) && Directory.EnumerateFiles(dir).Any())
                    {
                        myDirectories.Add(Path.GetFullPath(dir));
                    }

                    var defaultFolder = Path.Combine(dir, defaultFolderPath);
                    if (Directory.Exists(defaultFolder) && Directory.EnumerateFiles(defaultFolder).Any())
                    {
                        myDirectories.Add(Path.GetFullPath(defaultFolder));
                    }
                }

                if (myDirectories.Any())
                {
                    var PATH = Environment.GetEnvironmentVariable("PATH",
                        EnvironmentVariableTarget.Process);


                    // New directories go after the existing PATH entries. A null PATH concatenates
                    // as empty, leaving a leading separator.
                    var newPath = PATH + ";" + string.Join(";", myDirectories);

                    Environment.SetEnvironmentVariable("PATH", newPath,
                        EnvironmentVariableTarget.Process);

                    // This only logs. The load below is still attempted either way.
                    if (Environment.GetEnvironmentVariable("PATH", EnvironmentVariableTarget.Process) == PATH)
                    {
                        Console.WriteLine("Something went wrong");
                    }

                    // The specific resolver is used only when at least one directory qualified;
                    // otherwise the default resolver remains.
                    resolver = new SpecificPathResolver(myDirectories);
                }


                try
                {
                    // Constructing the NativeLibrary is the load attempt; its exceptions are
                    // handled below.
                    return new NativeLibrary(dllCandidates, resolver);
                }
                catch(Exception e)
                {
                    // The failure is wrapped only for MSVC builds when the runtime probe also
                    // fails. In every other case, throw; rethrows the original exception with its
                    // stack.
                    if (WindowsUsesMSVCBuild && !IsVCRuntimeInstalled())
                    {
                        var formattedMessage =
                            "Load native library, but failed" +
                            (Environment.Is64BitProcess ? " (64-bit process): " : ": ") +
                            "VC++ 2015-2019 Redistributable from Windows 7 SP1 x64 (vc_redist.x64.exe) to Windows 10/11 x64 Must be installed to load \"" +
                            dllCandidates.First() +
                            "\"." + Environment.NewLine + Environment.NewLine +
                            "Look for packages such as \"msvcp140.dll\" and \"vcruntime140.dll\".";

                        throw new FileLoadException(formattedMessage, e);
                    }

                    throw;
                }
            }

            // On a platform that is none of Windows, Linux or macOS, the candidate list stays
            // empty.
            var candidatesLibraryName = new string[0];

            if (RuntimePlatform.IsOSPlatform(OSPlatformKind.Linux))
            {
                candidatesLibraryName = LibraryNames.Where(l => l.ToLower().Contains("so")).Concat(new[] { $"{libraryName}", $"{libraryName}.so" })
                    .Distinct().ToArray();
            }
            else if (RuntimePlatform.IsOSPlatform(OSPlatformKind.OSX))
            {
                candidatesLibraryName = LibraryNames.Where(l => l.ToLower().Contains("dylib")).Concat(new[] { $"{libraryName}", $"{libraryName}.dylib" })
                    .Distinct().ToArray();
            }

            PathResolver pathResolver = new DefaultPathResolver();

            // With no discovery paths, the default resolver is used.
            if (discoveryPaths.Any())
            {
                pathResolver = new SpecificPathResolver(discoveryPaths);
            }

            NativeLibrary n;
            try
            {
                n = new NativeLibrary(candidatesLibraryName, pathResolver);
            }
            catch
            {
                // If nothing found, use brute-force discovery of .so files to match library base names.
                var directories = DiscoverNixBinaries(discoveryPaths, new List<string>(), candidatesLibraryName, true).ToList();
                // A fixed relative folder is added after any discovered directories for the retry.
                directories.Add("runtimes/linux-x64/native");
                pathResolver = new SpecificPathResolver(directories);
                // A second failure is not caught here and reaches the caller.
                return new NativeLibrary(candidatesLibraryName, pathResolver);
            }
            return n;
        }

        /// <summary>
        /// Walks each name pattern through the subdirectories of the base directories and then the
        /// backup directories, collecting directories that contain a match. Files directly inside a
        /// root directory are not checked. Errors in any root or subdirectory are swallowed.
        /// </summary>
        private static IEnumerable<string> DiscoverNixBinaries(IEnumerable<string> baseDirs,
            IEnumerable<string> backupDirs, IEnumerable<string> LNames, bool TakeFirst)
        {
            // ReSharper disable once HeapView.ObjectAllocation.Evident
            var candidateDirs = new HashSet<string>();
            var shortList = new List<string>();
            foreach (var filePattern in LNames)
            {
                // The search list is rebuilt for each pattern, with base directories always ahead
                // of backup ones.
                var searchPaths = new List<string>(baseDirs);
                searchPaths.AddRange(backupDirs);
                foreach (var rootDir in searchPaths)
                {
                    try
                    {
                        bool isBase = baseDirs.Contains(rootDir);
                        // Backup directories are skipped once any directory has been found.
                        if (!isBase && shortList.Count > 0)
                        {
                            continue;
                        }

                        if (Directory.Exists(rootDir))
                        {
                            // we only need one file per directory to indentify which directory is needed
                            foreach (var subDir in Directory.EnumerateDirectories(rootDir))
                            {
                                try
                                {
                                    foreach (var file in SearchFiles(subDir, filePattern, TakeFirst))
                                    {
                                        var dir = Path.GetDirectoryName(file);
                                        // The HashSet removes duplicate directories, while
                                        // shortList keeps the order in which they were found.
                                        if (candidateDirs.Contains(dir))
                                        {
                                            continue;
                                        }

                                        candidateDirs.Add(dir);
                                        shortList.Add(dir);

                                        if (TakeFirst)
                                        {
                                            // With TakeFirst, the first match ends the whole
                                            // search, so later patterns and roots are never tried.
                                            return shortList;
                                        }
                                    }
                                }
                                catch (Exception )
                                {
                                    // ignored
                                }
                            }
                        }
                    }
                    catch (Exception )
                    {
                        // ignored
                    }
                }
            }
            return shortList;
        }

        /// <summary>
        /// Recursive depth-first search. The pattern goes to Directory.GetFiles, so wildcards
        /// apply, and a plain name matches only that exact file name.
        /// </summary>
        private static List<string> SearchFiles(string path, string pattern, bool takeFirst)
        {
            List<string> returnValue;
            List<string> ret = new List<string>();
            try
            {
                var result = ret;

                var dirs = Directory.GetFiles(path, pattern, SearchOption.TopDirectoryOnly);

                result.AddRange(dirs);

                // takeFirst stops descent only below a directory that has direct matches. Results
                // from children are still gathered across all siblings.
                if (takeFirst && ret.Count > 0)
                {
                    returnValue = ret;
                    return returnValue;
                }

                var directories = Directory.GetDirectories(path);

                for (int i = 0; i < directories.Length; i += 1)
                {
                    var d = directories[i];
                    // Each level returns a new list, which is appended here, so results from
                    // deeper levels come after the current level's files.
                    ret.AddRange(SearchFiles(d, pattern, takeFirst));
                }
            }
            catch (UnauthorizedAccessException)
            {
                // Ignore protected directories.
            }

            // Only UnauthorizedAccessException is caught here; other IO errors reach the catch
            // blocks in DiscoverNixBinaries.
            returnValue = ret;
            return returnValue;
        }
        /// <summary>
        /// Probes by loading msvcp140.dll and disposing it at once through using. Any exception
        /// means not installed, and only success is cached.
        /// </summary>
        private static bool IsVCRuntimeInstalled()
        {
            if (_isVCRuntimeInstalled)
            {
                return true;
            }

            try
            {
                using // ReSharper disable once HeapView.ObjectAllocation.Evident
                (var lib = new NativeLibrary("msvcp140.dll"))
                {
                    _isVCRuntimeInstalled = true;
                }
            }
            catch
            {
                // Do nothing and return false
            }

            return _isVCRuntimeInstalled;
        }
    }
}
