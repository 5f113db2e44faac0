/*
 * Fourteenth validation link: reduce, threshold, conditional XOR and hash-length test, with a
 * seed-based message on early exit and ValidationStage15 handling every other case.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using Iron.BarCode.Extensions;
using Microsoft.Maui.Graphics;

namespace Iron.BarCode.Extensions
{
    internal static class ValidationStage14
    {
        internal static bool Validate(ulong seed, string text, dobtvg context, out string message)
        {
            seed %= (ulong)(long)dobuln.cqlxap(775);
            // If the reduced seed is not below this threshold, the block is skipped and
            // ValidationStage15 gets the reduced seed unchanged.
            if (seed < (ulong)(long)dobuln.cqlxap(776))
            {
                if (seed % (ulong)(long)dobuln.cqlxap(528) < (ulong)(long)dobuln.cqlxap(46)) seed ^= (ulong)dobuln.cqlxap(777);
                int hash = (int)((seed % (ulong)(long)dobuln.cqlxap(540)).ToString(dobulm.cqlxam(48054)).GetHashCode());
                if (Enumerable.ToArray<char>((string.Concat((object)hash.ToString(), (object)dobulm.cqlxam(48062))).AsEnumerable<char>()).AsEnumerable<char>().Count<char>() < (int)dobuln.cqlxap(4))
                {
                    // The flag returned on this branch does not depend on text or context.
                    message = string.Format((IFormatProvider)null, dobulm.cqlxam(48007), (object)seed);
                    message.Substring((int)dobuln.cqlxap(1), (int)(message.Length - (int)dobuln.cqlxap(0)));
                    return (int)dobuln.cqlxap(1) != 0;
                }
            }
            return ValidationStage15.Validate(seed, text, context, out message);
        }
    }
}
