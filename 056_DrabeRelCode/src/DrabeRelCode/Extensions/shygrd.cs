/*
 * Keeps a case-insensitive map from string keys to shygog.jbfpbr entries and hands out shygog
 * objects through it. sfaqwo returns the stored entry's iifmiy when it is non-null; otherwise it
 * drops the key, builds a new shygog with shygqs.bxidng and stores that object's rocafj. sfaqwn
 * removes one given entry and then runs a sweep that removes entries whose iifmix is false. oiiumk
 * collects the iifmiy of entries whose iifmix is true.
 */
using System;
using System.Collections.Generic;
using System.Linq;


namespace DrabeRelCode.Extensions
{
    internal sealed class shygrd
    {
        /// <summary>
        /// Keys that differ only in letter case address the same entry, for Add, TryGetValue and
        /// Remove alike, because of the OrdinalIgnoreCase comparer.
        /// </summary>
        private readonly System.Collections.Generic.Dictionary<string, shygog.jbfpbr> entries;

        public shygrd()
        {
            this.entries =
                new System.Collections.Generic.Dictionary<string, shygog.jbfpbr>(System.StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Dictionary.Add throws ArgumentException when the key, compared ignoring case, is already
        /// present. The stored value is item.rocafj, not item itself.
        /// </summary>
        public void sfaqwm(string key, shygog item)
        {
            this.entries.Add(key, item.rocafj);
        }

        public void sfaqwn(shygog.jbfpbr entry)
        {
            Dictionary<string, shygog.jbfpbr>.KeyCollection.Enumerator enumerator;

            // The given entry is removed only when its own iifmix is true. The first key whose
            // value compares equal with == is dropped, and the scan stops there.
            if (entry.iifmix)
            {
                enumerator = this.entries.Keys.GetEnumerator();
                try
                {
                    while (enumerator.MoveNext())
                    {
                        string current;
                        current = enumerator.Current;

                        if (this.entries[current] == entry)
                        {
                            this.entries.Remove(current);
                            break;
                        }
                    }
                }
                finally
                {
                    enumerator.Dispose();
                }
            }

            bool isThere;
            isThere = ((byte)shyhmb.dpdmfl(2)) != 0;
            // Each pass restarts enumeration from the beginning and removes at most one entry
            // whose iifmix is false. The flag is reloaded from shyhmb.dpdmfl(2) after a removal
            // and from shyhmb.dpdmfl(3) otherwise, so whether another pass runs depends on those
            // helper values.
            while (isThere)
            {
                isThere = ((byte)shyhmb.dpdmfl(3)) != 0;
                enumerator = this.entries.Keys.GetEnumerator();
                try
                {
                    while (enumerator.MoveNext())
                    {
                        string current;
                        current = enumerator.Current;
                        if (!this.entries[current].iifmix)
                        {
                            this.entries.Remove(current);
                            isThere = ((byte)shyhmb.dpdmfl(2)) != 0;
                            // Leaving the enumeration right after Remove keeps the enumerator from
                            // being advanced over a changed dictionary.
                            break;
                        }
                    }
                }
                finally
                {
                    enumerator.Dispose();
                }
            }
        }

        public shygog sfaqwo(string key)
        {
            shygog result = null;
            shygog.jbfpbr value;
            bool flag;
            flag = this.entries.TryGetValue(key, out value);
            if (flag)
            {
                result = value.iifmiy;
                if (result == null)
                {
                    // Removing a key whose entry has a null iifmiy clears the slot, so the Add
                    // below does not throw for a duplicate key.
                    this.sfaqwp(key);
                }
            }

            if (result == null)
            {
                // The new object comes from shygqs.bxidng, built from the key with arguments taken
                // from shyhmb.dpdmfl(2). Its rocafj is stored under the same key, so the next
                // lookup finds it.
                result = shygqs.bxidng(key, (shygqj)shyhmb.dpdmfl(2), shyhmb.dpdmfl(2) != 0);
                this.entries.Add(key, result.rocafj);
            }

            return result;
        }

        public void sfaqwp(string key)
        {
            this.entries.Remove(key);
        }

        /// <summary>
        /// Builds a new array on each read, in dictionary enumeration order. Entries with iifmix
        /// false are skipped but stay in the map.
        /// </summary>
        public shygog[] oiiumk
        {
            get
            {
                System.Collections.Generic.List<shygog> list;
                list = new List<shygog>();
                Dictionary<string, shygog.jbfpbr>.ValueCollection.Enumerator enumerator;
                enumerator = this.entries.Values.GetEnumerator();
                try
                {
                    while (enumerator.MoveNext())
                    {
                        shygog.jbfpbr current;
                        current = enumerator.Current;
                        if (current.iifmix)
                        {
                            list.Add(current.iifmiy);
                        }
                    }
                }
                finally
                {
                    enumerator.Dispose();
                }

                return list.ToArray();
            }
        }
    }
}
