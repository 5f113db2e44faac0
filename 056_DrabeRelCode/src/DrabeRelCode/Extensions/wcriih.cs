/*
 * Holds a lock-guarded registry of named entries, each registered once with a wcrilh or an
 * Exception, and counts hits against them. nknhor unpacks a name and two key strings from its
 * arguments and, by the runtime type of apcj, sends them to one of three recorders. Each recorder
 * bumps a wcriii counter in a different dictionary of the entry, keyed by a wcriij pair. A name
 * must be registered before any hits for it are counted.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Text;
namespace DrabeRelCode.Extensions
{
    internal sealed class wcriih : wcriif, wcrigk
    {
        private object syncRoot;
        private Dictionary<string, wcriik> entries;
        public IEnumerable<wcriik> dcjcvg
        {
            get
            {
                lock (syncRoot)
                {
                    // Copies the values under the lock, so callers get a snapshot they can
                    // enumerate without holding syncRoot.
                    return new ReadOnlyCollection<wcriik>(new List<wcriik>(entries.Values));
                }
            }
        }
        public wcriih()
        {
            syncRoot = new object();
            entries = new Dictionary<string, wcriik>();
        }
        public void nknhot(string apek, wcrilh apel)
        {
            if (apel == null) return;
            lock (syncRoot)
            {
                // An existing name keeps its first registration; a repeat is ignored rather than
                // throwing from Add.
                if (entries.ContainsKey(apek)) return;
                wcriik entry = new wcriik();
                entry.chnqfj = apel;
                entries.Add(apek, entry);
            }
        }
        public void nknhou(string apeo, Exception apep)
        {
            if (apep == null) return;
            lock (syncRoot)
            {
                if (entries.ContainsKey(apeo)) return;
                wcriik entry = new wcriik();
                entries.Add(apeo, entry);
                entry.chnqfk = apep;
            }
        }
        public void nknhor(wcrigl apcj, params object[] apck)
        {
            // Other argument counts are dropped silently, and elements that are not strings make
            // the casts throw.
            if (apck.Length != wcrmye.sqfrgc(20)) return;
            string byd = (string)apck[0];
            string byc = (string)apck[1];
            string byf = (string)apck[wcrmye.sqfrgc(9)];
            // Only the first matching type is handled; any other apcj records nothing.
            if (apcj is wcrilc)
            {
                RecordEvent(byf, byd, byc);
                return;
            }
            if (apcj is wcrilb)
            {
                RecordAction(byf, byd, byc);
                return;
            }
            if (apcj is wcriiw)
                RecordCall(byf, byd, byc);
        }
        private void RecordEvent(string entryName, string first, string second)
        {
            lock (syncRoot)
            {
                wcriik entry = FindEntry(entryName);
                if (entry == null) return;
                // An unknown name is ignored, but a known one with a null key string throws from
                // the wcriij constructor.
                wcriij key = new wcriij(first, second);
                wcriii counter;
                // A new counter is added the first time a pair is seen and then incremented like
                // any other, so one call leaves a count of 1.
                if (!entry.chnqfm.TryGetValue(key, out counter))
                {
                    counter = new wcriii(key.losnqz, key.losnra);
                    entry.chnqfm.Add(key, counter);
                }
                counter.lcnrqv();
            }
        }
        private void RecordAction(string entryName, string first, string second)
        {
            lock (syncRoot)
            {
                wcriik entry = FindEntry(entryName);
                if (entry == null) return;
                wcriij key = new wcriij(first, second);
                wcriii counter;
                if (!entry.chnqfl.TryGetValue(key, out counter))
                {
                    counter = new wcriii(key.losnqz, key.losnra);
                    entry.chnqfl.Add(key, counter);
                }
                counter.lcnrqv();
            }
        }
        private void RecordCall(string entryName, string first, string second)
        {
            lock (syncRoot)
            {
                wcriik entry = FindEntry(entryName);
                if (entry == null) return;
                wcriij key = new wcriij(first, second);
                wcriii counter;
                if (!entry.chnqfn.TryGetValue(key, out counter))
                {
                    counter = new wcriii(key.losnqz, key.losnra);
                    entry.chnqfn.Add(key, counter);
                }
                counter.lcnrqv();
            }
        }
        /// <summary>
        /// Takes no lock, so callers must already hold syncRoot; a null name returns null instead
        /// of reaching the dictionary.
        /// </summary>
        private wcriik FindEntry(string entryName)
        {
            if (entryName == null) return null;
            wcriik entry;
            if (entries.TryGetValue(entryName, out entry)) return entry;
            return null;
        }
        public string nknhos(string apeh)
        {
            // Null or empty input gives an empty string; otherwise the UTF-8 bytes go through
            // wcrilf and its iyosfl output comes back as Base64.
            if (string.IsNullOrEmpty(apeh)) return string.Empty;
            wcrilf hash = new wcrilf(0);
            byte[] bytes = Encoding.UTF8.GetBytes(apeh);
            hash.riuphs(bytes, 0, bytes.Length);
            return Convert.ToBase64String(hash.iyosfl);
        }
    }
}
