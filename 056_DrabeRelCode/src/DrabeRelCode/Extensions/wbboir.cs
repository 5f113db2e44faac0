/*
 * Extracts the entries of an archive stream into a target directory and skips any entry whose
 * resolved path falls outside it. It opens the stream through wbboit and walks the wbboiu entries
 * it yields. For each kept entry it creates the parent folder. It writes the entry only when its
 * length is nonzero, it has a file name, and no file of that length already exists.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace DrabeRelCode.Extensions
{
    internal sealed class wbboir
    {
        internal static void drxdws(Stream archiveStream, string targetDirectory)
        {
            string text = null;
            // An empty targetDirectory resolves to the current directory. The trailing separator
            // added below makes the prefix check match whole folder names, so a base of "C:\out\"
            // rejects "C:\outside\x".
            string basePrefix = Path.GetFullPath(string.IsNullOrEmpty(targetDirectory) ? "." : targetDirectory);
            if (!basePrefix.EndsWith(Path.DirectorySeparatorChar.ToString(), StringComparison.Ordinal))
            {
                basePrefix += Path.DirectorySeparatorChar;
            }
            // Calls that pass the same string instance run one at a time.
            lock (targetDirectory)
            {
                using (wbboit reader = new wbboit(archiveStream, default(wbbois), false))
                {
                    using (IEnumerator<wbboiu> enumerator = reader.paknvx.GetEnumerator())
                    {
                        while (enumerator.MoveNext())
                        {
                            wbboiu current = enumerator.Current;
                            text = Path.GetFullPath(Path.Combine(targetDirectory, current.anwwro));
                            // Entries that resolve outside basePrefix, such as "..\x", are skipped
                            // without error. The comparison ignores case.
                            if (!text.StartsWith(basePrefix, StringComparison.OrdinalIgnoreCase))
                            {
                                continue;
                            }
                            Directory.CreateDirectory(Path.GetDirectoryName(text));
                            // Zero-length entries still get their folder created above, but
                            // nothing is written for them.
                            if (current.anwwrn == 0)
                            {
                                continue;
                            }
                            if (!string.IsNullOrEmpty(current.Name))
                            {
                                // An existing file whose length equals the entry's is kept, so
                                // repeated extraction skips files by size alone.
                                if (!File.Exists(text) || new FileInfo(text).Length != current.anwwrn)
                                {
                                    current.ifpdwq(Path.GetFullPath(targetDirectory), true);
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
