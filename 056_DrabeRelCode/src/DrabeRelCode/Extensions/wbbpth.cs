/*
 * Keeps a table of wbbpqk.iyjiij references keyed by name, with names compared case-insensitively,
 * and hands out wbbpqk instances through it. lmpcif returns the wbbpqk held by a live entry, or it
 * drops a dead entry and builds a fresh item through wbbpsw.aorsnj, registering that item's ejcvuz
 * reference. lmpcid registers an existing item directly. lmpcie and lmpcig prune entries, and
 * ebrsxm gathers the items of entries whose ncnppc is set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
namespace DrabeRelCode.Extensions
{
    internal sealed class wbbpth
    {
        private readonly Dictionary<string, wbbpqk.iyjiij> references;
        public wbbpth()
        {
            this.references = new Dictionary<string, wbbpqk.iyjiij>(StringComparer.OrdinalIgnoreCase);
        }
        public void lmpcid(string name, wbbpqk item)
        {
            // Dictionary.Add throws ArgumentException if the name is already present under any
            // casing.
            this.references.Add(name, item.ejcvuz);
        }
        public void lmpcie(wbbpqk.iyjiij reference)
        {
            if (reference.ncnppc)
            {
                foreach (string key in this.references.Keys)
                {
                    if (this.references[key] == reference)
                    {
                        // Only the first key found for this reference is removed, and the break
                        // ends enumeration before the changed dictionary is iterated again.
                        this.references.Remove(key);
                        break;
                    }
                }
            }
            bool removed = wbbqdx.ivdtqr(2) != 0;
            while (removed)
            {
                removed = wbbqdx.ivdtqr(3) != 0;
                // Each pass removes at most one entry whose ncnppc is false, then breaks out so
                // the next pass rescans from the start.
                foreach (string key in this.references.Keys)
                {
                    if (!this.references[key].ncnppc)
                    {
                        this.references.Remove(key);
                        removed = wbbqdx.ivdtqr(2) != 0;
                        break;
                    }
                }
            }
        }
        public wbbpqk lmpcif(string name)
        {
            wbbpqk result = null;
            wbbpqk.iyjiij reference;
            if (this.references.TryGetValue(name, out reference))
            {
                result = reference.ncnppd;
                if (result == null)
                {
                    // The stale entry must go, or the Add below would throw on the existing name.
                    this.lmpcig(name);
                }
            }
            if (result != null)
            {
                return result;
            }
            result = wbbpsw.aorsnj(name, (wbbpsn)wbbqdx.ivdtqr(2), wbbqdx.ivdtqr(2) != 0);
            this.references.Add(name, result.ejcvuz);
            return result;
        }
        public void lmpcig(string name)
        {
            this.references.Remove(name);
        }
        public wbbpqk[] ebrsxm
        {
            get
            {
                List<wbbpqk> list = new List<wbbpqk>();
                // The array follows dictionary enumeration order, which is not a defined order.
                foreach (wbbpqk.iyjiij reference in this.references.Values)
                {
                    if (reference.ncnppc)
                    {
                        list.Add(reference.ncnppd);
                    }
                }
                return list.ToArray();
            }
        }
    }
}
