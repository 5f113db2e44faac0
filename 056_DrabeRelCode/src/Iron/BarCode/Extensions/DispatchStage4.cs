/*
 * Last dispatch link: after the usual reduce, test and length check, it hands the seed, text and
 * context to dobuck.vvgegy, where the chain leaves these classes.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using Iron.BarCode.Extensions;
using Microsoft.Maui.Graphics;

namespace Iron.BarCode.Extensions
{
    internal static class DispatchStage4
    {
        internal static void Dispatch(ulong seed, string text, dobtvg context)
        {
            seed %= (ulong)(long)dobuln.cqlxap(814);
            if (seed < (ulong)(long)dobuln.cqlxap(815))
            {
                if (seed % (ulong)(long)dobuln.cqlxap(816) < (ulong)(long)dobuln.cqlxap(4)) seed ^= (ulong)dobuln.cqlxap(817);
                // The remainder is formatted with a format string from dobulm.cqlxam and hashed,
                // and only the length of that hash's text is used afterwards.
                int hash = (int)((seed % (ulong)(long)dobuln.cqlxap(266)).ToString(dobulm.cqlxam(50555)).GetHashCode());
                if (Enumerable.ToArray<char>((string.Concat((object)hash.ToString(), (object)dobulm.cqlxam(50508))).AsEnumerable<char>()).AsEnumerable<char>().Count<char>() < (int)dobuln.cqlxap(4)) return;
            }
            dobuck.vvgegy(seed, text, context);
        }
    }
}
