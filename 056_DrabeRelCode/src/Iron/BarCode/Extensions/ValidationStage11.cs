/*
 * Eleventh validation link: reduces the seed, may XOR it, hashes the remainder's formatted text,
 * and ends early on a short result or continues with ValidationStage12.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using Iron.BarCode.Extensions;
using Microsoft.Maui.Graphics;

namespace Iron.BarCode.Extensions
{
    internal static class ValidationStage11
    {
        internal static bool Validate(ulong seed, string text, dobtvg context, out string message)
        {
            seed %= (ulong)(long)dobuln.cqlxap(762);
            // A seed is examined only when its reduced value lies below this threshold; larger
            // values pass on with no hashing or XOR.
            if (seed < (ulong)(long)dobuln.cqlxap(763))
            {
                // XORing can yield a value above this stage's modulus, which the next stage's
                // modulus reduces again.
                if (seed % (ulong)(long)dobuln.cqlxap(764) < (ulong)(long)dobuln.cqlxap(46)) seed ^= (ulong)dobuln.cqlxap(511);
                int hash = (int)((seed % (ulong)(long)dobuln.cqlxap(765)).ToString(dobulm.cqlxam(50379)).GetHashCode());
                if (Enumerable.ToArray<char>((string.Concat((object)hash.ToString(), (object)dobulm.cqlxam(50383))).AsEnumerable<char>()).AsEnumerable<char>().Count<char>() < (int)dobuln.cqlxap(4))
                {
                    message = string.Format((IFormatProvider)null, dobulm.cqlxam(50399), (object)seed);
                    message.Substring((int)dobuln.cqlxap(1), (int)(message.Length - (int)dobuln.cqlxap(0)));
                    return (int)dobuln.cqlxap(1) != 0;
                }
            }
            return ValidationStage12.Validate(seed, text, context, out message);
        }
    }
}
