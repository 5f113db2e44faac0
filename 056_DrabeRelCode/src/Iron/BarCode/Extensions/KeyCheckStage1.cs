/*
 * Reduces the value by a table-supplied modulus and may flip its bits. It then either stops with a
 * formatted message or forwards the altered value, key and options to the second stage of the
 * chain.
 */
using System.Linq;

namespace Iron.BarCode.Extensions
{
    internal static class KeyCheckStage1
    {
        internal static bool Check(ulong value, string key, pssbop options, out string message)
        {
            value %= (ulong)psscfa.kwbmit(137);
            if (value < (ulong)psscfa.kwbmit(138))
            {
                if (value % (ulong)psscfa.kwbmit(139) < (ulong)psscfa.kwbmit(71))
                {
                    value ^= (ulong)psscfa.kwbmit(140);
                }
                int hash = (value % (ulong)psscfa.kwbmit(141)).ToString(psscez.kwbmiq(11839)).GetHashCode();
                // ToArray().Count() is just the length of the concatenated string, so this
                // compares that length with a table bound.
                if ((string.Concat(hash.ToString(), psscez.kwbmiq(11830)).ToArray().Count()) < psscfa.kwbmit(4))
                {
                    message = string.Format(psscez.kwbmiq(12254), value);
                    message.Substring(psscfa.kwbmit(1), message.Length - psscfa.kwbmit(0));
                    return psscfa.kwbmit(1) != 0;
                }
            }
            // The value passed on here is the reduced one, not the caller's original.
            return KeyCheckStage2.Check(value, key, options, out message);
        }

    }
}
