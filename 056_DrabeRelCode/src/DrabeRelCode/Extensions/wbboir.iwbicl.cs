/*
 * Wraps one wbbohf archive entry. It exposes a length (cast to int), the entry's stored path and
 * that path's last segment. It forwards extraction with a boolean overwrite flag mapped to a
 * wbbogv mode.
 */
using System.IO;

namespace DrabeRelCode.Extensions
{
    internal sealed class wbboiu
    {
        private readonly wbbohf entry;

        public int anwwrn
        {
            get
            {
                return (int)entry.necujw;
            }
        }

        public string Name
        {
            get
            {
                // A stored path ending in a separator gives an empty Name, which the extractor
                // treats as a folder and never writes.
                return Path.GetFileName(entry.necujk);
            }
        }

        public string anwwro
        {
            get
            {
                return entry.necujk;
            }
        }

        public wbboiu(wbbohf archiveEntry)
        {
            entry = archiveEntry;
        }

        internal void ifpdwq(string baseDirectory, bool overwrite)
        {
            entry.dahunw(baseDirectory, overwrite ? wbbogv.OverwriteSilently : wbbogv.DoNotOverwrite);
        }
    }
}
