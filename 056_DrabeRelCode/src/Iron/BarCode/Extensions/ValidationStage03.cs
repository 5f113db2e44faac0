/*
 * Third validation link: the seed from ValidationStage02 is reduced, tested against a threshold
 * and, if it passes the length check, forwarded to ValidationStage04, which then supplies the bool
 * and message.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using Iron.BarCode.Extensions;
using Microsoft.Maui.Graphics;

namespace Iron.BarCode.Extensions
{
    internal static class ValidationStage03
    {
        internal static bool Validate(ulong seed, string text, dobtvg context, out string message)
        {
            seed %= (ulong)(long)dobuln.cqlxap(728);
            // Seeds at or above this threshold skip the whole block and go straight to the next
            // stage, changed only by the modulus above.
            if (seed < (ulong)(long)dobuln.cqlxap(729))
            {
                if (seed % (ulong)(long)dobuln.cqlxap(730) < (ulong)(long)dobuln.cqlxap(2)) seed ^= (ulong)dobuln.cqlxap(731);
                int hash = (int)((seed % (ulong)(long)dobuln.cqlxap(91)).ToString(dobulm.cqlxam(50616)).GetHashCode());
                if (Enumerable.ToArray<char>((string.Concat((object)hash.ToString(), (object)dobulm.cqlxam(50563))).AsEnumerable<char>()).AsEnumerable<char>().Count<char>() < (int)dobuln.cqlxap(4))
                {
                    message = string.Format((IFormatProvider)null, dobulm.cqlxam(50570), (object)seed);
                    message.Substring((int)dobuln.cqlxap(1), (int)(message.Length - (int)dobuln.cqlxap(0)));
                    return (int)dobuln.cqlxap(1) != 0;
                }
            }
            return ValidationStage04.Validate(seed, text, context, out message);
        }
    }
}
