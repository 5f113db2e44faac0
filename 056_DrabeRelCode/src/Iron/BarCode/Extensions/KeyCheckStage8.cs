using System.Linq;

namespace Iron.BarCode.Extensions
{
    internal static class KeyCheckStage8
    {
        internal static bool Check(ulong value, string key, pssbop options, out string message)
        {
            value %= (ulong)psscfa.kwbmit(169);
            if (value < (ulong)psscfa.kwbmit(170))
            {
                if (value % (ulong)psscfa.kwbmit(171) < (ulong)psscfa.kwbmit(55))
                {
                    value ^= (ulong)psscfa.kwbmit(172);
                }
                int hash = (value % (ulong)psscfa.kwbmit(173)).ToString(psscez.kwbmiq(9356)).GetHashCode();
                // The hash text and suffix decide the early return only through their combined
                // length.
                if ((string.Concat(hash.ToString(), psscez.kwbmiq(9402)).ToArray().Count()) < psscfa.kwbmit(4))
                {
                    message = string.Format(psscez.kwbmiq(9247), value);
                    message.Substring(psscfa.kwbmit(1), message.Length - psscfa.kwbmit(0));
                    return psscfa.kwbmit(1) != 0;
                }
            }
            // The final flag and message come from pssbpu.aicdky, fed with the value as reduced by
            // all eight stages.
            return pssbpu.aicdky(value, key, options, out message);
        }

    }
}
