/*
 * Eighteenth validation link: repeats the chain's pattern with its own constants, ending early on
 * a short hash text or moving on to ValidationStage19 with the adjusted seed.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using Iron.BarCode.Extensions;
using Microsoft.Maui.Graphics;

namespace Iron.BarCode.Extensions
{
    internal static class ValidationStage18
    {
        internal static bool Validate(ulong seed, string text, dobtvg context, out string message)
        {
            // The unsigned modulus keeps the seed non-negative; after this line it is below the
            // modulus value.
            seed %= (ulong)(long)dobuln.cqlxap(792);
            if (seed < (ulong)(long)dobuln.cqlxap(793))
            {
                if (seed % (ulong)(long)dobuln.cqlxap(794) < (ulong)(long)dobuln.cqlxap(3)) seed ^= (ulong)dobuln.cqlxap(795);
                // Hashing a formatted remainder rather than the seed itself means equal remainders
                // always hash alike within one process.
                int hash = (int)((seed % (ulong)(long)dobuln.cqlxap(469)).ToString(dobulm.cqlxam(47720)).GetHashCode());
                if (Enumerable.ToArray<char>((string.Concat((object)hash.ToString(), (object)dobulm.cqlxam(47731))).AsEnumerable<char>()).AsEnumerable<char>().Count<char>() < (int)dobuln.cqlxap(4))
                {
                    message = string.Format((IFormatProvider)null, dobulm.cqlxam(47691), (object)seed);
                    message.Substring((int)dobuln.cqlxap(1), (int)(message.Length - (int)dobuln.cqlxap(0)));
                    return (int)dobuln.cqlxap(1) != 0;
                }
            }
            return ValidationStage19.Validate(seed, text, context, out message);
        }
    }
}
