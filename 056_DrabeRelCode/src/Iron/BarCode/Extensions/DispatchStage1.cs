/*
 * Reduces the seed, tests it, and then either stops or forwards the possibly altered seed to
 * DispatchStage2, passing text and context through untouched.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using Iron.BarCode.Extensions;
using Microsoft.Maui.Graphics;

namespace Iron.BarCode.Extensions
{
    internal static class DispatchStage1
    {
        internal static void Dispatch(ulong seed, string text, dobtvg context)
        {
            seed %= (ulong)(long)dobuln.cqlxap(804);
            if (seed < (ulong)(long)dobuln.cqlxap(805))
            {
                if (seed % (ulong)(long)dobuln.cqlxap(318) < (ulong)(long)dobuln.cqlxap(3)) seed ^= (ulong)dobuln.cqlxap(806);
                int hash = (int)((seed % (ulong)(long)dobuln.cqlxap(807)).ToString(dobulm.cqlxam(50492)).GetHashCode());
                // Stops the chain early when the hash's decimal text plus the suffix is shorter
                // than the limit; for example, a hash of -5 adds only two characters before the
                // suffix.
                if (Enumerable.ToArray<char>((string.Concat((object)hash.ToString(), (object)dobulm.cqlxam(50439))).AsEnumerable<char>()).AsEnumerable<char>().Count<char>() < (int)dobuln.cqlxap(4)) return;
            }
            DispatchStage2.Dispatch(seed, text, context);
        }
    }
}
