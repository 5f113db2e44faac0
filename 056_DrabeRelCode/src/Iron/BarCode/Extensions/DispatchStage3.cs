/*
 * Third link: applies the same reduce, test and length-check steps with its own constants, then
 * forwards to DispatchStage4 with the resulting seed.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using Iron.BarCode.Extensions;
using Microsoft.Maui.Graphics;

namespace Iron.BarCode.Extensions
{
    internal static class DispatchStage3
    {
        internal static void Dispatch(ulong seed, string text, dobtvg context)
        {
            // A zero modulus here would throw DivideByZeroException, and a negative value from
            // cqlxap becomes a very large ulong through the long-to-ulong cast.
            seed %= (ulong)(long)dobuln.cqlxap(811);
            if (seed < (ulong)(long)dobuln.cqlxap(812))
            {
                if (seed % (ulong)(long)dobuln.cqlxap(660) < (ulong)(long)dobuln.cqlxap(3)) seed ^= (ulong)dobuln.cqlxap(813);
                int hash = (int)((seed % (ulong)(long)dobuln.cqlxap(94)).ToString(dobulm.cqlxam(50539)).GetHashCode());
                if (Enumerable.ToArray<char>((string.Concat((object)hash.ToString(), (object)dobulm.cqlxam(50546))).AsEnumerable<char>()).AsEnumerable<char>().Count<char>() < (int)dobuln.cqlxap(4)) return;
            }
            DispatchStage4.Dispatch(seed, text, context);
        }
    }
}
