/*
 * Extracts the files of an archive stream into a destination directory. It skips empty entries and
 * any entry whose key would resolve outside that directory, and writes a file only when it is
 * missing or its length differs from the entry's size.
 */
using System;
using System.IO;
using System.IO.Compression;

namespace DrabeRelCode.Extensions
{
    internal sealed class ZlibHelper
    {
        internal static void DecompressToDirectory(Stream compressedStream, string path) 
        {
            lock (path)
            {
                var destinationDirectoryPath = path;
            
                using var archive = new ZlibStream(compressedStream, CompressionMode.Decompress, false);
                
                var archiveEntries = archive.Entries;

                foreach (var entry in archiveEntries)
                {
                    if (entry.SizeInBytes == 0)
                    {
                        continue;
                    }

                    var destinationFilePath = Path.Combine(destinationDirectoryPath, entry.FileName);

                    destinationFilePath = Path.GetFullPath(destinationFilePath);

                    var destinationRootPath = Path.GetFullPath(destinationDirectoryPath);

                    // The trailing separator stops a sibling such as C:\out2\x from passing the
                    // prefix test for the root C:\out.
                    if (!destinationRootPath.EndsWith(Path.DirectorySeparatorChar.ToString(), StringComparison.Ordinal))
                    {
                        destinationRootPath += Path.DirectorySeparatorChar;
                    }

                    // Keys like "../x" resolve outside the root and are skipped silently.
                    if (!destinationFilePath.StartsWith(destinationRootPath, StringComparison.Ordinal))
                    {
                        continue;
                    }

                    var destinationFileDirectoryPath = Path.GetDirectoryName(destinationFilePath);

                    Directory.CreateDirectory(destinationFileDirectoryPath);

                    if (string.IsNullOrEmpty(entry.Name))
                    {
                        continue;
                    }

                    // An existing file of the same length is treated as current and left alone, so
                    // a rerun rewrites only files whose size changed.
                    if (File.Exists(destinationFilePath) is false ||
                        new FileInfo(destinationFilePath).Length != entry.SizeInBytes)
                    {
                        entry.WriteToDirectory(Path.GetFullPath(destinationDirectoryPath), true);
                    }
                }
            }
        }
    }
}
