/*
 * Finds a file by name through a fixed chain of candidate directories and extracts archive
 * contents into a directory, either from that file or from an embedded assembly resource.
 * TestTheDir returns the first match, trying the given path, then its directory, the current
 * directory, the application base directory and the assembly directories. As a last step it looks
 * for an ancestor folder holding a .sln file, copies the file from there into the base directory
 * and retries once. Both TrySaveFile overloads pass the opened stream and the destination string
 * to ZlibHelper.DecompressToDirectory, turning exceptions inside their try blocks into false.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Security;

namespace DrabeRelCode.Extensions
{
    internal sealed class DangerousPInvoke
    {
        /// <summary>
        /// Used when the path has no directory part, so a bare name like "a.zip" is searched under
        /// a folder of this relative name, resolved against the current directory.
        /// </summary>
        private const string DefaultDirectory = "DEFAULT_DIRECTORY";

        /// <summary>
        /// Despite its name, the second argument is passed to DecompressToDirectory as the
        /// destination directory. TestTheDir runs outside the try, so its FileNotFoundException
        /// reaches the caller instead of becoming false.
        /// </summary>
        public static bool TrySaveFile(string path, string base64)
        {
            path = TestTheDir(path);
            try
            {
                using var stream = new FileStream(path, FileMode.OpenOrCreate, FileAccess.Read);
                ZlibHelper.DecompressToDirectory(stream, base64);
                return true;
            }
            catch (Exception) 
            {
                return false;
            }
        }
        
        /// <summary>
        /// s allows the copy-from-solution-root step; the recursive retry passes false, so a second
        /// miss throws instead of copying again. The fallback searches match only the file name, so
        /// "data/a.zip" can resolve to any a.zip found under a candidate directory.
        /// </summary>
        internal static string TestTheDir(string path, bool s = true)
        {
            var fileInCurrentDir = Path.GetFileName(path);

            if (File.Exists(path))
            {
                return path;
            }

            try
            {
                var pathDir = Path.GetDirectoryName(path);

                // Example: "a.zip" has an empty directory part and becomes DEFAULT_DIRECTORY,
                // while "data/a.zip" keeps "data".
                pathDir = string.IsNullOrWhiteSpace(pathDir) ? DefaultDirectory : pathDir;

                if (pathDir is not null)
                {
                    if (Directory.Exists(Path.GetFullPath(pathDir)))
                    {
                        var rr = GetFiles(Path.GetFullPath(pathDir), fileInCurrentDir);

                        if (rr.Count() > 0)
                        {
                            // Only the first hit is used, and GetFiles lists a directory's own
                            // matches before looking in subdirectories.
                            var bb = rr.Select(x => Path.GetFullPath(x)).First();
                            return bb;
                        }
                    }
                }
            }
            catch
            {
                // ignored
            }

            // Each fallback block catches every exception, so an invalid or unreadable candidate
            // directory moves the search on to the next one.
            try
            {
                var directory = Directory.GetCurrentDirectory();

                if (directory is not null)
                {
                    if (Directory.Exists(Path.GetFullPath(directory)))
                    {
                        var rr = GetFiles(Path.GetFullPath(directory), fileInCurrentDir);

                        if (rr.Count() > 0)
                        {
                            var bb = rr.Select(x => Path.GetFullPath(x)).First();
                            return bb;
                        }
                    }
                }
            }
            catch
            {
                // ignored
            }

            try
            {
                var dir1 = AppDomain.CurrentDomain.BaseDirectory;

                if (dir1 is not null)
                {
                    if (Directory.Exists(Path.GetFullPath(dir1)))
                    {
                        var rr = GetFiles(Path.GetFullPath(dir1), fileInCurrentDir);

                        if (rr.Count() > 0)
                        {
                            var bb = rr.Select(x => Path.GetFullPath(x)).First();
                            return bb;
                        }
                    }
                }
            }
            catch
            {
                // ignored
            }

            try
            {
                var dir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetName().CodeBase);

                if (dir is not null)
                {
                    if (Directory.Exists(Path.GetFullPath(dir)))
                    {
                        var rr = GetFiles(Path.GetFullPath(dir), fileInCurrentDir);

                        if (rr.Count() > 0)
                        {
                            var bb = rr.Select(x => Path.GetFullPath(x)).First();
                            return bb;
                        }
                    }
                }
            }
            catch
            {
                // ignored
            }

            try
            {
                var dir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

                if (dir is not null)
                {
                    if (Directory.Exists(Path.GetFullPath(dir)))
                    {
                        var rr = GetFiles(Path.GetFullPath(dir), fileInCurrentDir);

                        if (rr.Count() > 0)
                        {
                            var bb = rr.Select(x => Path.GetFullPath(x)).First();
                            return bb;
                        }
                    }
                }
            }
            catch
            {
                // ignored
            }

            // Walks up at most 20 levels from the base directory, stopping early at the root where
            // Parent is null, and searches only directories that directly contain a .sln file.
            var currentDir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);

            try
            {
                for (var i = 0; i < 20 && currentDir is not null; i++)
                {

                    if (currentDir.EnumerateFiles("*.sln").Count() > 0)
                    {
                        var t = GetFiles(currentDir.FullName, fileInCurrentDir);
                        if (t.Count() > 0)
                        {
                            if (s == true)
                            {
                                try
                                {
                                    // The copy source is the top of the solution folder, not where
                                    // GetFiles found the match; if the file exists only in a
                                    // subfolder, or File.Copy throws for another reason, the
                                    // exception is swallowed and the throw below runs.
                                    File.Copy(Path.Combine(currentDir.FullName, fileInCurrentDir), 
                                        Path.Combine(Path.GetFullPath(AppDomain.CurrentDomain.BaseDirectory), fileInCurrentDir));

                                    return TestTheDir(path, false);
                                }
                                catch
                                {
                                }
                            }

                            throw new FileNotFoundException($"{fileInCurrentDir} Must be in the project root dir", fileInCurrentDir);
                        }
                    }

                    currentDir = currentDir.Parent;
                }
            }
            catch (FileNotFoundException fnfException)
            {
                // A FileNotFoundException for this name, including one from the recursive retry,
                // is rethrown; one naming another file falls through to the same throw below, and
                // other exception types are not caught here.
                if (fnfException.FileName == fileInCurrentDir) throw fnfException;
            }
            

            throw new FileNotFoundException($"{fileInCurrentDir} Must be in the project root dir", fileInCurrentDir);

            // Depth-first search: with p true, a directory that holds matches returns them without
            // descending, otherwise each subdirectory is searched in turn and its results are
            // appended. UnauthorizedAccessException returns what was gathered so far, skipping
            // that subtree. Example: with no a.zip at the root but sub1/a.zip and sub2/x/a.zip
            // present, sub1's match comes before sub2/x's.
            static IEnumerable<string> GetFiles(string path, string searchPattern, bool p = true)
            {
                IEnumerable<string> files;
                List<string> someFile = new List<string>();

                try
                {
                    someFile.AddRange(Directory.GetFiles(path, searchPattern, SearchOption.TopDirectoryOnly));

                    if (p == true && someFile.Count > 0)
                    {
                        files = someFile;

                        return files;
                    }

                    foreach (var subDir in Directory.GetDirectories(path))
                    {
                        someFile.AddRange(GetFiles(subDir, searchPattern, p));
                    }
                }
                catch (UnauthorizedAccessException)
                {
                    // ignored
                }

                files = someFile;

                return files;
            }
        }

        /// <summary>
        /// Here path is a resource-name suffix, not a file path. Returns true even when the stream
        /// is null and nothing is extracted.
        /// </summary>
        public static bool TrySaveFile(string path, 
            Assembly assembly, 
            string base64)
        {
            try
            {
                using var stream = GetStream(path, assembly);

                if (stream is not null)
                {
                    ZlibHelper.DecompressToDirectory(stream, base64);
                }

                return true;
            }
            catch
            {
                return false;
            }
        }

        public static Stream GetStream(string base64, Assembly assembly)
        {
            var resources = assembly.GetManifestResourceNames();


            // Single throws when no resource, or more than one, ends with the suffix, which the
            // overload above turns into false.
            var resource = resources.Single(x => x.EndsWith(base64));

            return assembly.GetManifestResourceStream(resource);
        }

    }
}
