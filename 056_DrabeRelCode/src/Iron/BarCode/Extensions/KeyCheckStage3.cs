using System.Linq;

namespace Iron.BarCode.Extensions
{
    internal static class KeyCheckStage3
    {
        internal static bool Check(ulong value, string key, pssbop options, out string message)
        {
            value %= (ulong)psscfa.kwbmit(145);
            if (value < (ulong)psscfa.kwbmit(146))
            {
                if (value % (ulong)psscfa.kwbmit(147) < (ulong)psscfa.kwbmit(71))
                {
                    // This XOR runs only when the remainder is under the entry for 71, and the
                    // flipped value is the one formatted or forwarded.
                    value ^= (ulong)psscfa.kwbmit(148);
                }
                int hash = (value % (ulong)psscfa.kwbmit(149)).ToString(psscez.kwbmiq(12183)).GetHashCode();
                if ((string.Concat(hash.ToString(), psscez.kwbmiq(12174)).ToArray().Count()) < psscfa.kwbmit(4))
                {
                    message = string.Format(psscez.kwbmiq(12214), value);
                    message.Substring(psscfa.kwbmit(1), message.Length - psscfa.kwbmit(0));
                    return psscfa.kwbmit(1) != 0;
                }
            }
            return KeyCheckStage4.Check(value, key, options, out message);
        }

    }
}
