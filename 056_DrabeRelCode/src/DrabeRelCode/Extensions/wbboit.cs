/*
 * Opens an archive over a stream through wbbogh.uesobi and yields a wbboiu wrapper for each entry
 * whose necujz flag is false. Disposal releases the archive.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace DrabeRelCode.Extensions
{
    internal sealed class wbboit : IDisposable
    {
        private wbbogh archive;

        public IEnumerable<wbboiu> paknvx
        {
            get
            {
                // The sequence is lazy, so it must be enumerated before Dispose runs, because
                // Dispose sets archive to null.
                foreach (wbbohf entry in archive.Where(item => !item.necujz))
                {
                    yield return new wbboiu(entry);
                }
            }
        }

        public wbboit(Stream archiveStream, wbbois options, bool leaveOpen)
        {
            archive = wbbogh.uesobi(archiveStream);
        }

        void IDisposable.Dispose()
        {
            archive.Dispose();
            archive = null;
        }
    }
}
