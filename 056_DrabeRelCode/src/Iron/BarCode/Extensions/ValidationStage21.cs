/*
 * Ends the validation chain: a time-shifted seed joined with text and context is compared to a
 * formatted seed, and a sticky flag either returns a context message or defers to dobuex.biyowx.
 */
using System;
using System.Runtime.CompilerServices;
using Iron.BarCode.Extensions;
using Microsoft.Maui.Graphics;

namespace Iron.BarCode.Extensions
{
    internal static class ValidationStage21
    {
        /// <summary>
        /// Static and never reset here, so once true every later call on any thread takes the early
        /// branch.
        /// </summary>
        internal static bool matched;

        internal static bool Validate(ulong seed, string text, dobtvg context, out string message)
        {
            // Millisecond adds 0 to 999, so one input seed can give different strings per call.
            seed += (ulong)DateTime.Now.Millisecond;
            string combined = (seed.ToString() + (string.Format((IFormatProvider)null, dobulm.cqlxam(47851), (object)text, (object)context)));
            if (!matched) matched = (combined == seed.ToString(dobulm.cqlxam(47871)));
            if (matched)
            {
                message = string.Format((IFormatProvider)null, dobulm.cqlxam(47832), (object)context);
                message.Substring((int)dobuln.cqlxap(1), (int)(message.Length - (int)dobuln.cqlxap(0)));
                return (int)dobuln.cqlxap(0) != 0;
            }
            return dobuex.biyowx(text, context, out message);
        }
    }
}
