/*
 * Finds files on disk and pulls embedded resources out of an assembly. FindFileOrCreatePath
 * searches by file name under a fixed order of roots: the destination's own directory, the working
 * directory, the application base directory, then the directories from the executing assembly's
 * CodeBase and Location. It returns the first hit as a full path. If every root fails, it climbs
 * upward from the base directory looking for a marker file, copies a match into the base directory
 * and retries once with copying turned off. ExtractResource relies on ReadEmbeddedResource to
 * locate a manifest resource by name suffix, then writes its stream with WriteToDisk.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using IronSoftware;
using IronSoftware.Deployment;

namespace Iron.BarCode.Extensions
{
    internal static class DepExtensions
    {
        /// <summary>
        /// The path search runs outside the try, so a FileNotFoundException from
        /// FindFileOrCreatePath reaches the caller. Only failures while opening the resolved file
        /// or writing it turn into false.
        /// </summary>
        public static bool WriteResourceToFile(string strDestFilename, string strSrcFilename)
        {
            string NewDestFilename = FindFileOrCreatePath(strDestFilename, true);
            try
            {
                using var fsFile = new FileStream(NewDestFilename, FileMode.Open, FileAccess.Read);
                fsFile.WriteToDisk(strSrcFilename);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Returns strDestFilename unchanged when it exists. Otherwise it returns the first match
        /// under the roots in order, and each root's errors are swallowed so the next root is
        /// tried. AttemptSequenceOutput allows the final stage to copy and retry, and the retry
        /// passes false, so the method recurses at most once.
        /// </summary>
        internal static string FindFileOrCreatePath(string strDestFilename, bool AttemptSequenceOutput = true)
        {
            // Only the name part is searched for, so a request for "sub/a.dll" accepts any "a.dll"
            // found under a root.
            string filename = Path.GetFileName(strDestFilename);
            if (System.IO.File.Exists(strDestFilename))
            {
                return strDestFilename;
            }
            string dirName;
            try
            {
                string localFilename = Path.GetDirectoryName(strDestFilename);
                // A bare name such as "a.dll" has an empty directory part, which becomes "." and
                // resolves against the working directory.
                dirName = string.IsNullOrWhiteSpace(localFilename) ? "." : localFilename;
                string normalizedPath = Path.GetFullPath(dirName);
                if (System.IO.Directory.Exists(normalizedPath))
                {
                    var matches = FindFilesRecursively(normalizedPath, filename, true);
                    int matchCount = matches.Count();
                    if (matchCount > 0)
                    {
                        return matches.Select(Path.GetFullPath).First();
                    }
                }
            }
            catch
            {
            }
            try
            {
                string normalizedPath = Path.GetFullPath(System.IO.Directory.GetCurrentDirectory());
                if (System.IO.Directory.Exists(normalizedPath))
                {
                    var matches = FindFilesRecursively(normalizedPath, filename, true);
                    int matchCount = matches.Count();
                    if (matchCount > 0)
                    {
                        return matches.Select(Path.GetFullPath).First();
                    }
                }
            }
            catch
            {
            }
            try
            {
                string normalizedPath = Path.GetFullPath(AppDomain.CurrentDomain.BaseDirectory);
                if (System.IO.Directory.Exists(normalizedPath))
                {
                    var matches = FindFilesRecursively(normalizedPath, filename, true);
                    int matchCount = matches.Count();
                    if (matchCount > 0)
                    {
                        return matches.Select(Path.GetFullPath).First();
                    }
                }
            }
            catch
            {
            }
            try
            {
                // The "is string" pattern skips this root when GetDirectoryName yields null, as it
                // does for a root path.
                if (Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetName().CodeBase) is string pathvar)
                {
                    string normalizedPath = Path.GetFullPath(pathvar);
                    if (System.IO.Directory.Exists(normalizedPath))
                    {
                        var matches = FindFilesRecursively(normalizedPath, filename, true);
                        int matchCount = matches.Count();
                        if (matchCount > 0)
                        {
                            return matches.Select(Path.GetFullPath).First();
                        }
                    }
                }
            }
            catch
            {
            }
            try
            {
                if (Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) is string localvar)
                {
                    string normalizedPath = Path.GetFullPath(localvar);
                    if (System.IO.Directory.Exists(normalizedPath))
                    {
                        var matches = FindFilesRecursively(normalizedPath, filename, true);
                        int matchCount = matches.Count();
                        if (matchCount > 0)
                        {
                            return matches.Select(Path.GetFullPath).First();
                        }
                    }
                }
            }
            catch
            {
            }
            // Last resort: walks from the base directory through every parent until Parent becomes
            // null at the root.
            var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            try
            {
                while (dir != null)
                {
                    for (int j = 0; j < 5; j++)
                    {
                        // A directory qualifies only if it holds files matching the StringTable
                        // pattern; only then is its whole subtree searched for the name.
                        int i = dir.EnumerateFiles(StringTable.Get(40531)).Count();
                        if (i > 0)
                        {
                            var matches = FindFilesRecursively(dir.FullName, filename, true);
                            int matchCount = matches.Count();
                            if (matchCount > 0)
                            {
                                if (AttemptSequenceOutput)
                                {
                                    try
                                    {
                                        // File.Copy does not overwrite, so an existing file of
                                        // that name in the base directory makes it throw. That is
                                        // caught and execution falls through to the throw below.
                                        // On success, the retry finds the copy in the
                                        // base-directory stage.
                                        File.Copy(matches.First(), Path.Combine(Path.GetFullPath(AppDomain.CurrentDomain.BaseDirectory), filename));
                                        return FindFileOrCreatePath(strDestFilename, false);
                                    }
                                    catch
                                    {
                                    }
                                }
                                throw new FileNotFoundException($"IronPdf: Cannot find {filename}. Could not find a copy next to the executable!", filename);
                            }
                        }
                    }

                    dir = dir.Parent;
                }
            }
            catch (FileNotFoundException e)
            {
                // The not-found error naming this file is rethrown; any other
                // FileNotFoundException falls through to the generic one below.
                if (e.FileName == filename)
                {
                    throw e;
                }
            }
            throw new FileNotFoundException($"IronPdf: Cannot find {filename}.", filename);
        }

        /// <summary>
        /// Depth-first search. It gathers matches in the top directory and returns at once if
        /// stopAtFirstMatch is set and some exist; otherwise it recurses into each subdirectory.
        /// Sibling subtrees are still visited after a nested hit, so callers taking First get the
        /// earliest directory visited. An UnauthorizedAccessException stops that directory's search
        /// but keeps what was already collected.
        /// </summary>
        static IEnumerable<string> FindFilesRecursively(string topDirectoryPath, string filenameToSearch, bool stopAtFirstMatch)
        {
            var files = new List<string>();
            try
            {
                files.AddRange(Directory.GetFiles(topDirectoryPath, filenameToSearch, SearchOption.TopDirectoryOnly));
                if (stopAtFirstMatch && files.Count > 0)
                {
                    return files;
                }
                foreach (string dir in Directory.GetDirectories(topDirectoryPath))
                {
                    files.AddRange(FindFilesRecursively(dir, filenameToSearch, stopAtFirstMatch));
                }
            }
            catch (UnauthorizedAccessException)
            {
            }
            return files;
        }

        /// <summary>
        /// Returns true even when the resource stream is null and nothing is written. A missing
        /// resource throws from ReadEmbeddedResource, and write errors are wrapped in
        /// CouldNotAccessDisk with the original exception as inner.
        /// </summary>
        public static bool ExtractResource(string assemblyPackage, Assembly assemblyLocation, string path)
        {
            using var embeddedResourceStream = ReadEmbeddedResource(assemblyPackage, assemblyLocation);
            if (embeddedResourceStream is not null)
            {
                try
                {
                    embeddedResourceStream.WriteToDisk(path);
                }
                catch (Exception ex)
                {
                    throw new CouldNotAccessDisk($"IronPdf could not write the {assemblyPackage} to {path}", ex);
                }
            }

            return true;
        }

        /// <summary>
        /// The caller owns the returned stream and must dispose it, as ExtractResource does with
        /// using.
        /// </summary>
        public static Stream ReadEmbeddedResource(string assemblyPackage, Assembly assemblyLocation)
        {
            var assemblyResources = assemblyLocation.GetManifestResourceNames();
            // This is a suffix match: if "A.x.zip" and "B.x.zip" both exist, a request for "x.zip"
            // takes whichever comes first in manifest order.
            var pkgs = assemblyResources.FirstOrDefault(pkg => pkg.EndsWith(assemblyPackage));
            if (string.IsNullOrWhiteSpace(pkgs))
            {
                throw new EmbeddedResourceMissing($"IronPdf cannot find embedded resource {assemblyPackage}");
            }

            Logger.Log($"IronPdf: OS Reading {assemblyPackage} from internal assembly \n{assemblyLocation.FullName}", ConsoleColor.Blue);
            return assemblyLocation.GetManifestResourceStream(pkgs);
        }
    }
}
