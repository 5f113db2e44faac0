/*
 * A string-keyed kytcwx whose indexer reads and writes kytcwt entries in qbsvpf, plus static
 * helpers that find, create or remove a kytcwu in a parent under the key pljmdu.qqcnhz. An entry
 * of another type is returned as a new object built from it, and a stored value is first passed to
 * pljmdu.epohap.
 */
using System.Collections;
using System.Collections.Generic;
using System.Xml.Linq;

namespace DrabeRelCode.Extensions
{
    internal sealed class kytcwu : kytcwx
    {
        internal kytcwu()
        {
        }

        internal kytcwu(kytcwy container)
            : base(container)
        {
        }

        internal kytcwu(kytcwx source)
            : base(source)
        {
        }

        public kytcwt this[string key]
        {
            get
            {
                // A missing key yields null; an entry that is not already a kytcwt comes back as a
                // new kytcwt built from it.
                kytcwx entry = qbsvpf.xsttlg(key);
                if (entry != null)
                {
                    return (entry as kytcwt) ?? new kytcwt(entry);
                }
                return null;
            }
            set
            {
                // Assigning null removes the key instead of storing a null entry.
                if (value == null)
                {
                    qbsvpf.Remove(key);
                    return;
                }
                hwlxyw.pljmdu.epohap(value);
                qbsvpf.xsttme(key, value);
            }
        }

        /// <summary>
        /// Get-or-create: an existing entry is reused, otherwise an empty kytcwu goes through
        /// epohap and is added under the same key that wgvxdp removes.
        /// </summary>
        internal static kytcwu wgvxdo(kytcwx.ehraiw parent)
        {
            string key = parent.wxatxd.hwlxyw.pljmdu.qqcnhz;
            kytcwx entry = parent.xsttlg(key);
            if (entry != null)
            {
                return (entry as kytcwu) ?? new kytcwu(entry);
            }
            kytcwu created = new kytcwu();
            parent.wxatxd.hwlxyw.pljmdu.epohap(created);
            parent.Add(key, created);
            return created;
        }

        internal static void wgvxdp(kytcwx.ehraiw parent)
        {
            parent.Remove(parent.wxatxd.hwlxyw.pljmdu.qqcnhz);
        }

        public static void wgvxdq(kytcwy owner)
        {
            // Clears pljmdo on the owner and guxlav on each item of pljmed.
            owner.pljmdo = null;
            using (IEnumerator<kytcxt> enumerator = owner.pljmed.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    enumerator.Current.guxlav = null;
                }
            }
        }

        public bool wgvxdr(string key)
        {
            return qbsvpf.ContainsKey(key);
        }
    }
}
