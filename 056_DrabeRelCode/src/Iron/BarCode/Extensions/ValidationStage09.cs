/*
 * Ninth validation link: another reduce-and-check step, forwarding the updated seed with the
 * unchanged text and context to ValidationStage10 when the early exit does not trigger.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using Iron.BarCode.Extensions;
using Microsoft.Maui.Graphics;

namespace Iron.BarCode.Extensions
{
    internal static class ValidationStage09
    {
        internal static bool Validate(ulong seed, string text, dobtvg context, out string message)
        {
            // Each stage applies its own modulus, so a seed entering at ValidationStage01 has been
            // reduced nine times by here; with moduli 100 then 7, for example, 1234 becomes 34 and
            // then 6.
            seed %= (ulong)(long)dobuln.cqlxap(754);
            if (seed < (ulong)(long)dobuln.cqlxap(755))
            {
                if (seed % (ulong)(long)dobuln.cqlxap(16) < (ulong)(long)dobuln.cqlxap(67)) seed ^= (ulong)dobuln.cqlxap(756);
                int hash = (int)((seed % (ulong)(long)dobuln.cqlxap(651)).ToString(dobulm.cqlxam(50354)).GetHashCode());
                if (Enumerable.ToArray<char>((string.Concat((object)hash.ToString(), (object)dobulm.cqlxam(50358))).AsEnumerable<char>()).AsEnumerable<char>().Count<char>() < (int)dobuln.cqlxap(4))
                {
                    message = string.Format((IFormatProvider)null, dobulm.cqlxam(50310), (object)seed);
                    message.Substring((int)dobuln.cqlxap(1), (int)(message.Length - (int)dobuln.cqlxap(0)));
                    return (int)dobuln.cqlxap(1) != 0;
                }
            }
            return ValidationStage10.Validate(seed, text, context, out message);
        }
    }
}
