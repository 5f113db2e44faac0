/*
 * Fifth validation link: the seed is cut down by a new modulus, checked, optionally XORed, and
 * hashed; either this stage answers with a seed-based message or ValidationStage06 is asked
 * instead.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using Iron.BarCode.Extensions;
using Microsoft.Maui.Graphics;

namespace Iron.BarCode.Extensions
{
    internal static class ValidationStage05
    {
        internal static bool Validate(ulong seed, string text, dobtvg context, out string message)
        {
            seed %= (ulong)(long)dobuln.cqlxap(737);
            if (seed < (ulong)(long)dobuln.cqlxap(738))
            {
                if (seed % (ulong)(long)dobuln.cqlxap(86) < (ulong)(long)dobuln.cqlxap(69)) seed ^= (ulong)dobuln.cqlxap(739);
                // Worked example of the length rule below: a hash of 42 gives "42", so the tested
                // length is two plus the suffix length, while a nine-digit negative hash gives ten
                // plus the suffix.
                int hash = (int)((seed % (ulong)(long)dobuln.cqlxap(671)).ToString(dobulm.cqlxam(50639)).GetHashCode());
                if (Enumerable.ToArray<char>((string.Concat((object)hash.ToString(), (object)dobulm.cqlxam(50651))).AsEnumerable<char>()).AsEnumerable<char>().Count<char>() < (int)dobuln.cqlxap(4))
                {
                    message = string.Format((IFormatProvider)null, dobulm.cqlxam(50217), (object)seed);
                    message.Substring((int)dobuln.cqlxap(1), (int)(message.Length - (int)dobuln.cqlxap(0)));
                    return (int)dobuln.cqlxap(1) != 0;
                }
            }
            return ValidationStage06.Validate(seed, text, context, out message);
        }
    }
}
