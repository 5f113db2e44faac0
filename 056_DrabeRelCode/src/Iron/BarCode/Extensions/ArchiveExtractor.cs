/*
 * Unpacks zip archives, from a file path or from an open stream, into a destination directory.
 * Each entry's resolved full path must stay inside that directory, or the entry is refused. Both
 * public methods follow the same order for each entry: resolve the path, check it with
 * EnsureWithinDestination, create the parent directory, then write the file. They skip zero-length
 * entries, entries with an empty Name, and files already on disk with the same byte length. Any
 * failure, including the IOException from the path check, is rethrown as a
 * NativeDependencyException that wraps the original. Calls passing the same destination string
 * instance are serialised by locking on it.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.IO.Enumeration;
using System.Runtime.InteropServices;
using Iron.BarCode.Extensions;
namespace Iron.BarCode.Extensions
{
    internal class ArchiveExtractor
    {
        /// <summary>
        /// Opens the archive file itself and owns both the file stream and the archive, disposing
        /// them when the loop finishes or throws.
        /// </summary>
        public static void ExtractZipFile(string zipPath, string destination)
        {
            lock (destination)
            {
                try
                {
                    using (System.IO.FileStream fileStream = new System.IO.FileStream(zipPath, (System.IO.FileMode)orrbkn.jcomog(3)))
                    {
                        using (System.IO.Compression.ZipArchive archive = new System.IO.Compression.ZipArchive(fileStream, (System.IO.Compression.ZipArchiveMode)orrbkn.jcomog(1), orrbkn.jcomog(1) != 0))
                        {
                            System.Collections.ObjectModel.ReadOnlyCollection<System.IO.Compression.ZipArchiveEntry> entries = archive.Entries;
                            foreach (System.IO.Compression.ZipArchiveEntry entry in entries)
                            {
                                // GetFullPath collapses '..' segments in the entry name. An entry
                                // '../x.dll' under destination '/app/lib' therefore resolves to
                                // '/app/x.dll' before the containment check sees it.
                                string targetPath = System.IO.Path.GetFullPath(System.IO.Path.Combine(destination, entry.FullName));
                                // Runs before any directory or file is created, so a rejected
                                // entry leaves nothing on disk before the exception is raised.
                                EnsureWithinDestination(destination, targetPath);
                                // Runs for every accepted entry, including those skipped just
                                // below, so an entry naming only a folder still results in that
                                // folder existing.
                                System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(targetPath));
                                // Entries with zero length or an empty Name (folder entries) are
                                // never written; only their directory is created.
                                if (entry.Length != 0L && !string.IsNullOrEmpty(entry.Name))
                                {
                                    if (System.IO.File.Exists(targetPath))
                                    {
                                        // An existing file of equal length counts as already
                                        // extracted. Contents are not compared, so a changed file
                                        // of the same size is left as it is.
                                        long existingLength = new System.IO.FileInfo(targetPath).Length;
                                        if (existingLength == entry.Length)
                                        {
                                            continue;
                                        }
                                    }
                                    // Reached only for new files or files whose size differs from
                                    // the entry.
                                    System.IO.Compression.ZipFileExtensions.ExtractToFile(entry, targetPath, orrbkn.jcomog(2) != 0);
                                }
                            }
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    // Every exception from the block surfaces as this one type, with the original
                    // kept as the inner exception.
                    throw new NativeDependencyException(orrbkm.jcomod(49027), ex);
                }
            }
        }
        /// <summary>
        /// The stream comes from the caller and must be readable as a zip archive; the archive
        /// wrapped around it is disposed when extraction ends.
        /// </summary>
        public static void ExtractZipStream(System.IO.Stream zipStream, string destination)
        {
            lock (destination)
            {
                try
                {
                    using (System.IO.Compression.ZipArchive archive = new System.IO.Compression.ZipArchive(zipStream, (System.IO.Compression.ZipArchiveMode)orrbkn.jcomog(1), orrbkn.jcomog(1) != 0))
                    {
                        System.Collections.ObjectModel.ReadOnlyCollection<System.IO.Compression.ZipArchiveEntry> entries = archive.Entries;
                        foreach (System.IO.Compression.ZipArchiveEntry entry in entries)
                        {
                            string targetPath = System.IO.Path.GetFullPath(System.IO.Path.Combine(destination, entry.FullName));
                            // On platforms other than Windows, one fixed substring in the resolved
                            // path is replaced by another before the path is checked and used.
                            if (!System.Runtime.InteropServices.RuntimeInformation.IsOSPlatform(System.Runtime.InteropServices.OSPlatform.Windows))
                            {
                                targetPath = targetPath.Replace(orrbkm.jcomod(47206), orrbkm.jcomod(47204));
                            }
                            // Resolved a second time so the replaced path is normalised before the
                            // containment check.
                            targetPath = System.IO.Path.GetFullPath(targetPath);
                            EnsureWithinDestination(destination, targetPath);
                            System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(targetPath));
                            if (entry.Length != 0L && !string.IsNullOrEmpty(entry.Name))
                            {
                                if (System.IO.File.Exists(targetPath))
                                {
                                    long existingLength = new System.IO.FileInfo(targetPath).Length;
                                    if (existingLength == entry.Length)
                                    {
                                        continue;
                                    }
                                }
                                System.IO.Compression.ZipFileExtensions.ExtractToFile(entry, targetPath, orrbkn.jcomog(2) != 0);
                            }
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    throw new NativeDependencyException(orrbkm.jcomod(47226), ex);
                }
            }
        }
        /// <summary>
        /// Throws IOException unless targetPath equals the destination root or starts with the root
        /// plus a separator. A null or empty destination means the current directory. The appended
        /// separator stops a sibling that shares a prefix: with root '/app/lib', the path
        /// '/app/library/x' fails because it does not start with '/app/lib/'.
        /// </summary>
        private static void EnsureWithinDestination(string destination, string targetPath)
        {
            string root = System.IO.Path.GetFullPath(string.IsNullOrEmpty(destination) ? "." : destination);
            string rootWithSeparator = System.IO.Path.EndsInDirectorySeparator(root) ? root : root + System.IO.Path.DirectorySeparatorChar;
            // Windows paths compare case-insensitively; elsewhere an exact ordinal match is
            // required.
            System.StringComparison comparison = System.Runtime.InteropServices.RuntimeInformation.IsOSPlatform(System.Runtime.InteropServices.OSPlatform.Windows) ? System.StringComparison.OrdinalIgnoreCase : System.StringComparison.Ordinal;
            if (!targetPath.StartsWith(rootWithSeparator, comparison) && !string.Equals(targetPath, root, comparison))
            {
                throw new System.IO.IOException("Archive entry resolves outside of the target directory.");
            }
        }
        public ArchiveExtractor()
        {
        }
    }
}
