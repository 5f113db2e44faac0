/*
 * Extracts zip archives, either from a file path or from a stream, into a target directory. Both
 * methods walk every entry, resolve its full destination path, reject any entry that resolves
 * outside the target, create its parent directory and write the file. Entries with no name or zero
 * length are not written, and an existing file whose size equals the entry size is kept as it is.
 * Any failure, including a rejected entry, is wrapped in an mkougd exception that carries the
 * original as its inner exception.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Runtime.InteropServices;

namespace Iron.BarCode.Extensions
{
    internal class ZipHelper
    {
        public static void ExtractZipFile(string zipPath, string strUnZipDirectory)
        {
            // The lock is taken on the string object itself, so two calls exclude each other only
            // when they pass the same string instance.
            lock (strUnZipDirectory)
            {
                try
                {
                    // FileShare.Read lets other readers open the archive while it is being
                    // extracted.
                    using (var fileStream = new FileStream(zipPath, FileMode.Open, FileAccess.Read, FileShare.Read))
                    {
                        using (var archive = new ZipArchive(fileStream, ZipArchiveMode.Read, leaveOpen: false))
                        {
                            // iterate over each entry in zip and extract them
                            var entries = archive.Entries;
                            foreach (var entry in entries)
                            {
                                // Get the full path for the zip file entry, relative to strUnZipDirectory
                                var unzippedFilePath = System.IO.Path.GetFullPath(System.IO.Path.Combine(strUnZipDirectory, entry.FullName));
                                // Path.Combine returns a rooted entry name unchanged, and
                                // GetFullPath resolves ".." segments, so this check catches both
                                // absolute entries and entries that climb out of the directory.
                                if (!IsInsideDirectory(unzippedFilePath, strUnZipDirectory))
                                {
                                    throw new IOException("Zip entry '" + entry.FullName + "' is outside the target directory.");
                                }
                                // Build the full path for the directory containing the file, if needed.
                                System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(unzippedFilePath));

                                // Don't try to extract directories themselves
                                if (entry.Length == 0 || string.IsNullOrEmpty(entry.Name))
                                {
                                    continue;
                                }

                                if (File.Exists(unzippedFilePath))
                                {
                                    long fileLength = new FileInfo(unzippedFilePath).Length;
                                    // Only sizes are compared, so an existing file with the same
                                    // length as the entry is kept without checking its content.
                                    if (fileLength == entry.Length)
                                    {
                                        continue;
                                    }
                                }

                                entry.ExtractToFile(unzippedFilePath, overwrite: true);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Every exception, including the IOException for an entry outside the target,
                    // leaves here wrapped with the original as the inner exception.
                    throw new mkougd(mkoutv.njytvz(3900), ex);
                }
            }
        }

        public static void ExtractZipStream(Stream stream, string strUnZipDirectory)
        {
            lock (strUnZipDirectory)
            {
                try
                {
                    // leaveOpen is false, so the caller's stream is disposed when extraction
                    // finishes or fails.
                    using (var archive = new ZipArchive(stream, ZipArchiveMode.Read, leaveOpen: false))
                    {
                        // iterate over each entry in zip and extract them
                        var entries = archive.Entries;
                        foreach (var entry in entries)
                        {
                            // Get the full path for the zip file entry, relative to strUnZipDirectory
                            var unzippedFilePath = System.IO.Path.GetFullPath(System.IO.Path.Combine(strUnZipDirectory, entry.FullName));

                            // On platforms other than Windows, one fixed character sequence in the
                            // resolved path is replaced by another before the containment check.
                            if(!RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
                            {
                                unzippedFilePath = unzippedFilePath.Replace(mkoutv.njytvz(3793), mkoutv.njytvz(3799));
                            }
                            if (!IsInsideDirectory(unzippedFilePath, strUnZipDirectory))
                            {
                                throw new IOException("Zip entry '" + entry.FullName + "' is outside the target directory.");
                            }
                            // Build the full path for the directory containing the file, if needed.
                            System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(unzippedFilePath));

                            // Don't try to extract directories themselves
                            if (entry.Length == 0 || string.IsNullOrEmpty(entry.Name))
                            {
                                continue;
                            }

                            if (File.Exists(unzippedFilePath))
                            {
                                long fileLength = new FileInfo(unzippedFilePath).Length;
                                if (fileLength == entry.Length)
                                {
                                    continue;
                                }
                            }

                            entry.ExtractToFile(unzippedFilePath, overwrite: true);
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw new mkougd(mkoutv.njytvz(3797), ex);
                }
            }
        }

        /// <summary>
        /// An empty or null directory means the current working directory.
        /// </summary>
        private static bool IsInsideDirectory(string filePath, string directory)
        {
            var basePath = System.IO.Path.GetFullPath(string.IsNullOrEmpty(directory) ? Directory.GetCurrentDirectory() : directory);
            // The trailing separator keeps a sibling prefix from matching: with base "/tmp/out/",
            // the path "/tmp/outside/a" fails, though it starts with "/tmp/out".
            if (!basePath.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
            {
                basePath += System.IO.Path.DirectorySeparatorChar;
            }
            // Windows paths are compared case-insensitively; other platforms compare
            // case-sensitively.
            var comparison = RuntimeInformation.IsOSPlatform(OSPlatform.Windows) ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
            return System.IO.Path.GetFullPath(filePath).StartsWith(basePath, comparison);
        }
    }
}
