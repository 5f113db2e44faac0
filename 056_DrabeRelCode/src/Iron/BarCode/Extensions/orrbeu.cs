/*
 * Gives read-only lookup over a fixed list of orrbet entries by id, by name or by group. A
 * duplicate id or name returns the first match in list order.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Iron.BarCode.Extensions
{
    internal class orrbeu : ReadOnlyCollection<orrbet>
    {
        internal orrbeu(IList<orrbet> entries)
            : base(entries)
        {
        }

        public orrbet hffydv(int id)
        {
            // An id below the jcomog(1) bound returns null without scanning the list.
            if (id < orrbkn.jcomog(1))
            {
                return null;
            }
            return this.FirstOrDefault((entry) => entry.bvlfjo == id);
        }

        public orrbet hffydw(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }
            // A null or empty name returns null. Otherwise names are compared using the
            // StringComparison value read from the constant.
            return this.FirstOrDefault((entry) => string.Equals(entry.bvlfjp, name, (StringComparison)orrbkn.jcomog(4)));
        }

        public IEnumerable<orrbet> hffydx(int groupId)
        {
            // The filter is lazy and is evaluated each time the result is enumerated.
            return this.Where((entry) => entry.bvlfjs == groupId);
        }
    }
}
