/*
 * Immutable pair of non-null strings used as a counter dictionary key; equality compares both
 * strings ordinally and the hash combines their wcrikb.xbocpc values with XOR.
 */
using System;
namespace DrabeRelCode.Extensions
{
    internal struct wcriij : IEquatable<wcriij>
    {
        public readonly string losnqz;
        public readonly string losnra;
        public wcriij(string byo, string byp)
        {
            if (byo == null) throw new ArgumentNullException(wcriuv.qibeqg(wcrmyh.sqfrgm("", 58308), wcrmye.sqfrgc(747)));
            if (byp == null) throw new ArgumentNullException(wcriuv.qibeqg(wcrmyh.sqfrgm("", 57944), wcrmye.sqfrgc(748)));
            losnqz = byo;
            losnra = byp;
        }
        /// <summary>
        /// Dictionary lookups use this method through IEquatable, since Equals(object) is not
        /// overridden.
        /// </summary>
        public bool Equals(wcriij other)
        {
            if (!string.Equals(losnqz, other.losnqz)) return false;
            return string.Equals(losnra, other.losnra);
        }
        public override int GetHashCode()
        {
            return wcrikb.xbocpc(losnqz) ^ wcrikb.xbocpc(losnra);
        }
    }
}
