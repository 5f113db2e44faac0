/*
 * Presents a string-keyed collection of wbbpqf nodes stored in xkxdxq. Static helpers find, create
 * or remove such a collection in a parent list, under the key read from
 * list.okqhbr.neandf.ejcvvj.noyjso. Values stored through the indexer, and collections created by
 * xmurhr, are first passed to eaaxva on that same ejcvvj.
 */
using System.Collections.Generic;
namespace DrabeRelCode.Extensions
{
    internal sealed class wbbpqg : wbbpqj
    {
        internal wbbpqg()
        {
        }
        internal wbbpqg(wbbpqk document)
            : base(document)
        {
        }
        internal wbbpqg(wbbpqj source)
            : base(source)
        {
        }
        public wbbpqf this[string key]
        {
            get
            {
                wbbpqj node = xkxdxq.aybxwa(key);
                if (node == null)
                {
                    return null;
                }
                // A node stored as another type is wrapped in a new wbbpqf on every read, so two
                // reads of one key need not return the same object.
                wbbpqf result = node as wbbpqf;
                if (result == null)
                {
                    result = new wbbpqf(node);
                }
                return result;
            }
            set
            {
                // Assigning null removes the key instead of storing a null entry.
                if (value == null)
                {
                    xkxdxq.Remove(key);
                    return;
                }
                neandf.ejcvvj.eaaxva(value);
                xkxdxq.aybxwy(key, value);
            }
        }
        internal static wbbpqg xmurhr(wbbpqj.iownuy list)
        {
            string key = list.okqhbr.neandf.ejcvvj.noyjso;
            wbbpqj node = list.aybxwa(key);
            wbbpqg result;
            // On a miss, a new empty collection is added under the key and registered. A node of
            // another type is wrapped, not replaced.
            if (node == null)
            {
                result = new wbbpqg();
                list.Add(key, result);
                list.okqhbr.neandf.ejcvvj.eaaxva(result);
                return result;
            }
            result = node as wbbpqg;
            if (result == null)
            {
                result = new wbbpqg(node);
            }
            return result;
        }
        internal static void xmurhs(wbbpqj.iownuy list)
        {
            list.Remove(list.okqhbr.neandf.ejcvvj.noyjso);
        }
        public static void xmurht(wbbpqk document)
        {
            // Clears ejcvvd on the document and yvrntb on every item of ejcvvs. The enumerator is
            // disposed in finally, even if a setter throws.
            document.ejcvvd = null;
            IEnumerator<wbbprf> e = document.ejcvvs.GetEnumerator();
            try
            {
                while (e.MoveNext())
                {
                    e.Current.yvrntb = null;
                }
            }
            finally
            {
                if (e != null)
                {
                    e.Dispose();
                }
            }
        }
        /// <summary>
        /// Counts any node under the key, even one that is not a wbbpqf.
        /// </summary>
        public bool xmurhu(string key)
        {
            return xkxdxq.ContainsKey(key);
        }
    }
}
