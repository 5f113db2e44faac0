/*
 * Gives keyed access to child entries stored in xwlfwa and hands them back as upnqjr or upnqjs.
 * Any stored entry of another type comes back wrapped in a new instance built from it. Storing a
 * value first passes it to pcsnip on this object, and storing null removes the key instead. The
 * static helpers read the key from the owner's axoctg, so ljqdjq and ljqdjr work on the same
 * entry.
 */
using System.Collections.Generic;

namespace DrabeRelCode.Extensions
{
    internal sealed class upnqjs : upnqjv
    {
        internal upnqjs() : base()
        {
        }

        internal upnqjs(upnqjw owner) : base(owner)
        {
        }

        internal upnqjs(upnqjv source) : base(source)
        {
        }

        /// <summary>
        /// A missing key reads as null, so callers must check the result before using it.
        /// </summary>
        public new upnqjr this[string key]
        {
            get
            {
                upnqjv t = xwlfwa.vbhhks(key);
                if (t == null)
                    return null;

                if (!(t is upnqjr r))
                    r = new upnqjr(t);

                return r;
            }
            set
            {
                if (value != null)
                {
                    ((nxvpvw.txqroz)this).pcsnip(value);
                    xwlfwa.vbhhlq(key, value);
                    return;
                }

                xwlfwa.Remove(key);
            }
        }

        /// <summary>
        /// Gets the entry for the owner's key, creating it when absent. A new upnqjs is passed to
        /// pcsnip and then added, so later calls find it and do not create it again.
        /// </summary>
        internal static upnqjs ljqdjq(upnqjv.rkrwid entries)
        {
            string key = ((nxvpvw.txqroz)entries.bnyndh).axoctg;

            upnqjv existing = entries.vbhhks(key);
            if (existing == null)
            {
                upnqjs created = new upnqjs();
                ((nxvpvw.txqroz)entries.bnyndh).pcsnip(created);
                entries.Add(key, (upnqkc)created);
                return created;
            }

            if (!(existing is upnqjs result))
                result = new upnqjs(existing);

            return result;
        }

        internal static void ljqdjr(upnqjv.rkrwid entries)
        {
            entries.Remove(((nxvpvw.txqroz)entries.bnyndh).axoctg);
        }

        /// <summary>
        /// Clears txqrot on the owner and dlhgxw on each item in txqrpi.
        /// </summary>
        public static void ljqdjs(upnqjw owner)
        {
            owner.txqrot = null;
            foreach (upnqkr item in owner.txqrpi)
            {
                item.dlhgxw = null;
            }
        }

        public bool ljqdjt(string key) => xwlfwa.ContainsKey(key);
    }
}
