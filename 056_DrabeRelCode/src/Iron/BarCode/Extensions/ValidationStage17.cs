/*
 * Seventeenth validation link: the seed is narrowed again and checked, with an early return of a
 * seed-based message or a hand-off to ValidationStage18 for the final result.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using Iron.BarCode.Extensions;
using Microsoft.Maui.Graphics;

namespace Iron.BarCode.Extensions
{
    internal static class ValidationStage17
    {
        internal static bool Validate(ulong seed, string text, dobtvg context, out string message)
        {
            seed %= (ulong)(long)dobuln.cqlxap(788);
            if (seed < (ulong)(long)dobuln.cqlxap(789))
            {
                // Whether a seed is XORed depends on its remainder under cqlxap(790) being below
                // cqlxap(4), the same bound the length test uses further down.
                if (seed % (ulong)(long)dobuln.cqlxap(790) < (ulong)(long)dobuln.cqlxap(4)) seed ^= (ulong)dobuln.cqlxap(791);
                int hash = (int)((seed % (ulong)(long)dobuln.cqlxap(30)).ToString(dobulm.cqlxam(47668)).GetHashCode());
                if (Enumerable.ToArray<char>((string.Concat((object)hash.ToString(), (object)dobulm.cqlxam(47672))).AsEnumerable<char>()).AsEnumerable<char>().Count<char>() < (int)dobuln.cqlxap(4))
                {
                    // message must be assigned before returning because it is an out parameter.
                    message = string.Format((IFormatProvider)null, dobulm.cqlxam(47643), (object)seed);
                    message.Substring((int)dobuln.cqlxap(1), (int)(message.Length - (int)dobuln.cqlxap(0)));
                    return (int)dobuln.cqlxap(1) != 0;
                }
            }
            return ValidationStage18.Validate(seed, text, context, out message);
        }
    }
}
