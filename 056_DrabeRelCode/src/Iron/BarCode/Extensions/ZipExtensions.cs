/*
 * Extracts zip archives into a destination folder, from a file path or from a stream. Both
 * overloads pass each entry's target through GetEntryDestination, which rejects paths that resolve
 * outside the destination. They create the parent folder and write non-empty file entries with
 * overwrite, skipping files already present with the same byte length. Each run locks on the
 * destination string instance and wraps any failure in DrabeRelcodeExtractException.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Runtime.InteropServices;

namespace Iron.BarCode.Extensions;

internal static class ZipExtensions
{
    /// <summary>
    /// Returns the resolved entry path or throws IOException if it leaves the destination; the
    /// comparison ignores case only on Windows.
    /// </summary>
    private static string GetEntryDestination(string destinationPath, string fileDest)
    {
        var basePath = Path.GetFullPath(destinationPath);
        // The trailing separator stops a sibling like "/out2/a" from passing as inside "/out".
        if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
            basePath += Path.DirectorySeparatorChar;

        // GetFullPath resolves ".." segments, so "/out/../etc/x" becomes "/etc/x" and fails the
        // prefix test.
        var fullPath = Path.GetFullPath(fileDest);
        var comparison = RuntimeInformation.IsOSPlatform(OSPlatform.Windows)
            ? StringComparison.OrdinalIgnoreCase
            : StringComparison.Ordinal;

        // The second test also accepts a path equal to the destination itself written without a
        // trailing separator.
        if (!fullPath.StartsWith(basePath, comparison) &&
            !string.Equals(fullPath + Path.DirectorySeparatorChar, basePath, comparison))
            throw new IOException("Archive entry is outside of the target directory: " + fileDest);

        return fullPath;
    }
    /// <summary>
    /// Entries with zero length or an empty Name, such as folder entries, only get their folder
    /// created. An existing file with the same byte length is kept without comparing contents. Any
    /// failure, including an entry outside the target, is rethrown as DrabeRelcodeExtractException.
    /// </summary>
    public static void ExtractToDirectory(string filePath, string destinationPath)
    {
        // Callers passing the same string instance run one at a time; equal strings held as
        // different instances do not block each other.
        lock (destinationPath)
        {
            try
            {

                using (FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    using (var zip = new ZipArchive(fs, ZipArchiveMode.Read, true))
                    {
                        foreach (ZipArchiveEntry entry in zip.Entries)
                        {
                            var fileDest = GetEntryDestination(destinationPath, Path.Combine(destinationPath, entry.FullName));

                            // For a folder entry such as "lib/", the full path keeps its trailing
                            // separator, so this creates the lib folder itself.
                            Directory.CreateDirectory(Path.GetDirectoryName(fileDest)!);

                            if (entry.Length > 0 && !string.IsNullOrEmpty(entry.Name))
                            {
                                if (File.Exists(fileDest))
                                {
                                    var length = new FileInfo(fileDest).Length;
                                    if (length == entry.Length)
                                    {
                                        continue;
                                    }
                                }

                                entry.ExtractToFile(fileDest, true);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new DrabeRelcodeExtractException("Files Cannot be Extracted. Check permisions of C:\\Temp Folder.", ex);
            }
        }
    }

    public static void ExtractToDirectory(Stream memoryStream, string destinationPath)
    {
        lock (destinationPath)
        {
            try
            {
                // leaveOpen is true, so the caller still owns the stream and must dispose it.
                using (var zip = new ZipArchive(memoryStream, ZipArchiveMode.Read, true))
                {
                    foreach (ZipArchiveEntry entry in zip.Entries)
                    {
                        var fileDest = Path.GetFullPath(Path.Combine(destinationPath, entry.FullName));
                        var basePath = destinationPath;

                        // swap slashes if unix;
                        if (!RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
                        {
                            // On Unix a backslash is a plain file-name character, so this turns an
                            // entry like "lib\a.so" into nested folders; the containment check
                            // afterwards sees the swapped path.
                            fileDest = fileDest.Replace(@"\", "/");
                            basePath = basePath.Replace(@"\", "/");
                        }

                        // basePath is not yet resolved here; GetEntryDestination applies
                        // GetFullPath to it and re-resolves fileDest after the swap.
                        fileDest = GetEntryDestination(basePath, fileDest);

                        Directory.CreateDirectory(Path.GetDirectoryName(fileDest!)!);

                        // Zero-length and folder entries get only their folder, and a file of the
                        // same size already present is kept.
                        if (entry.Length > 0 && !string.IsNullOrEmpty(entry.Name))
                        {
                            if (File.Exists(fileDest))
                            {
                                var length = new FileInfo(fileDest).Length;
                                if (length == entry.Length)
                                {
                                    continue;
                                }
                            }

                            entry.ExtractToFile(fileDest, true);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new DrabeRelcodeExtractException("Files cannot be extracted.", ex);
            }
        }
    }
}
