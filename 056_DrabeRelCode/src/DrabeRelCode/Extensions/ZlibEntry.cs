/*
 * Wraps a ZlibArchiveEntry and exposes the size, full key and file-name part that ZlibHelper uses
 * to filter and place each entry.
 */
using System.IO;

namespace DrabeRelCode.Extensions
{
    internal sealed class ZlibEntry
    {
        private readonly ZlibArchiveEntry entry;

        public ZlibEntry(ZlibArchiveEntry entry)
        {
            this.entry = entry;
        }

        public int SizeInBytes
        {
            get
            {
                // Narrowed to int by an explicit cast; ZlibHelper compares it with FileInfo.Length
                // to decide whether to rewrite the file.
                return (int)entry.Size;
            }
        }

        public string Name
        {
            get
            {
                // Empty when the key ends in a separator, which ZlibHelper treats as nothing to
                // write.
                return Path.GetFileName(entry.Key);
            }
        }

        public string FileName
        {
            get
            {
                return entry.Key;
            }
        }

        internal void WriteToDirectory(string destinationDirectoryPath, bool overwrite)
        {
            entry.WriteToDirectory(destinationDirectoryPath, overwrite ? ExtractOptions.Overwrite : ExtractOptions.None);
        }
    }
}
