/*
 * A link of the void chain with its own modulus, threshold and XOR constants. An early return ends
 * the call, and any other outcome passes control to orravd.yhcwbf.
 */
using System;
using System.Linq;
namespace Iron.BarCode.Extensions
{
    internal static class orravc
    {
        internal static void mgfplb(ulong seed, string text, orrash option)
        {
            // The seed arrives already reduced by every earlier link.
            seed %= (ulong)(long)orrbkn.jcomog(381);
            if (seed < (ulong)(long)orrbkn.jcomog(382))
            {
                if (seed % (ulong)(long)orrbkn.jcomog(383) < (ulong)(long)orrbkn.jcomog(20))
                {
                    seed ^= (ulong)orrbkn.jcomog(384);
                }
                int hash = (seed % (ulong)(long)orrbkn.jcomog(385)).ToString(orrbkm.jcomod(56518)).GetHashCode();
                if ((hash.ToString() + orrbkm.jcomod(56538)).ToArray().Count() < orrbkn.jcomog(3))
                {
                    return;
                }
            }
            orravd.yhcwbf(seed, text, option);
        }
    }
}
