/*
 * Lets hashed collections compare upnqep items through upnqep.rrxgej and hash them through wgewmj.
 */
using System.Collections.Generic;
using DrabeRelCode;

namespace DrabeRelCode.Extensions
{
    internal sealed class ItemEqualityComparer : System.Collections.Generic.IEqualityComparer<upnqep>
    {
        public bool Equals(upnqep x, upnqep y) => upnqep.rrxgej(x, y);

        /// <summary>
        /// A null item takes its hash from upnrho.qvqupb(3), so wgewmj is never called on null.
        /// </summary>
        public int GetHashCode(upnqep obj) => obj == null ? upnrho.qvqupb(3) : obj.wgewmj();
    }
}
