/*
 * Opens an IronZipArchive over a stream and exposes its non-directory items as ZipEntry wrappers;
 * disposing releases the archive and clears the field.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace DrabeRelCode.Extensions
{
    internal sealed class ZipFile : IDisposable
    {
        private IronZipArchive _archive;

        public ZipFile(Stream stream, ZipArchiveMode mode, bool leaveOpen)
        {
            _archive = IronZipArchive.Open(stream);
        }

        /// <summary>
        /// The query is deferred, so each enumeration walks the archive again and creates new
        /// wrappers.
        /// </summary>
        public IEnumerable<ZipEntry> Entries => from i in _archive where !i.IsDirectory select new ZipEntry(i);

        void IDisposable.Dispose()
        {
            _archive.Dispose();
            _archive = null;
        }
    }
}
