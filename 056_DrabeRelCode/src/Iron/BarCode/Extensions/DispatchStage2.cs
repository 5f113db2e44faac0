/*
 * Second link of the dispatch chain: the seed from DispatchStage1 is reduced by its own modulus
 * and threshold, then passed to DispatchStage3 unless the length check ends the call.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using Iron.BarCode.Extensions;
using Microsoft.Maui.Graphics;

namespace Iron.BarCode.Extensions
{
    internal static class DispatchStage2
    {
        internal static void Dispatch(ulong seed, string text, dobtvg context)
        {
            seed %= (ulong)(long)dobuln.cqlxap(808);
            if (seed < (ulong)(long)dobuln.cqlxap(809))
            {
                // Seeds whose remainder falls below the second limit are XORed with a fixed value,
                // so the carried seed can differ from the reduced one.
                if (seed % (ulong)(long)dobuln.cqlxap(810) < (ulong)(long)dobuln.cqlxap(46)) seed ^= (ulong)dobuln.cqlxap(177);
                int hash = (int)((seed % (ulong)(long)dobuln.cqlxap(653)).ToString(dobulm.cqlxam(50447)).GetHashCode());
                if (Enumerable.ToArray<char>((string.Concat((object)hash.ToString(), (object)dobulm.cqlxam(50528))).AsEnumerable<char>()).AsEnumerable<char>().Count<char>() < (int)dobuln.cqlxap(4)) return;
            }
            DispatchStage3.Dispatch(seed, text, context);
        }
    }
}
