/*
 * Twelfth validation link; it matches the other numbered stages and differs only in the cqlxap and
 * cqlxam indices it reads and in calling ValidationStage13 next.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using Iron.BarCode.Extensions;
using Microsoft.Maui.Graphics;

namespace Iron.BarCode.Extensions
{
    internal static class ValidationStage12
    {
        internal static bool Validate(ulong seed, string text, dobtvg context, out string message)
        {
            seed %= (ulong)(long)dobuln.cqlxap(766);
            if (seed < (ulong)(long)dobuln.cqlxap(767))
            {
                if (seed % (ulong)(long)dobuln.cqlxap(768) < (ulong)(long)dobuln.cqlxap(19)) seed ^= (ulong)dobuln.cqlxap(769);
                int hash = (int)((seed % (ulong)(long)dobuln.cqlxap(770)).ToString(dobulm.cqlxam(50997)).GetHashCode());
                // If hash text plus suffix falls short of cqlxap(4), the stage sets message and
                // returns at once, so no later stage, including ValidationStage21, runs for this
                // call.
                if (Enumerable.ToArray<char>((string.Concat((object)hash.ToString(), (object)dobulm.cqlxam(51001))).AsEnumerable<char>()).AsEnumerable<char>().Count<char>() < (int)dobuln.cqlxap(4))
                {
                    message = string.Format((IFormatProvider)null, dobulm.cqlxam(50953), (object)seed);
                    message.Substring((int)dobuln.cqlxap(1), (int)(message.Length - (int)dobuln.cqlxap(0)));
                    return (int)dobuln.cqlxap(1) != 0;
                }
            }
            return ValidationStage13.Validate(seed, text, context, out message);
        }
    }
}
