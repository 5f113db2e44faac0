/*
 * Applies the reduce, XOR and hash-length steps. When the string is short enough the call ends
 * here; otherwise the reduced seed, text and option go to orrauz.ymdynv.
 */
using System;
using System.Linq;
namespace Iron.BarCode.Extensions
{
    internal static class orrauy
    {
        internal static void fdprrw(ulong seed, string text, orrash option)
        {
            seed %= (ulong)(long)orrbkn.jcomog(362);
            if (seed < (ulong)(long)orrbkn.jcomog(363))
            {
                // The XOR runs only when the remainder by jcomog(364) falls below jcomog(55).
                if (seed % (ulong)(long)orrbkn.jcomog(364) < (ulong)(long)orrbkn.jcomog(55))
                {
                    seed ^= (ulong)orrbkn.jcomog(365);
                }
                int hash = (seed % (ulong)(long)orrbkn.jcomog(366)).ToString(orrbkm.jcomod(56402)).GetHashCode();
                if ((hash.ToString() + orrbkm.jcomod(56362)).ToArray().Count() < orrbkn.jcomog(3))
                {
                    return;
                }
            }
            orrauz.ymdynv(seed, text, option);
        }
    }
}
