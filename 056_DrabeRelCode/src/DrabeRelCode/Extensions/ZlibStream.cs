/*
 * Opens a ZlibArchive over a stream and lazily yields its non-directory entries wrapped as
 * ZlibEntry; disposing releases the archive.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace DrabeRelCode.Extensions
{
    internal sealed class ZlibStream : IDisposable
    {
        private ZlibArchive archive;

        public ZlibStream(Stream compressedStream, CompressionMode mode, bool leaveOpen)
        {
            archive = ZlibArchive.Open(compressedStream);
        }

        /// <summary>
        /// Evaluated anew on each enumeration, so it must be consumed before Dispose sets the
        /// archive to null.
        /// </summary>
        public IEnumerable<ZlibEntry> Entries
        {
            get
            {
                foreach (var entry in archive.Where(x => x.IsDirectory == false))
                {
                    yield return new ZlibEntry(entry);
                }
            }
        }

        /// <summary>
        /// Explicit implementation: a using statement disposes it, but a direct call needs an
        /// IDisposable cast.
        /// </summary>
        void IDisposable.Dispose()
        {
            archive.Dispose();
            archive = null;
        }
    }
}
