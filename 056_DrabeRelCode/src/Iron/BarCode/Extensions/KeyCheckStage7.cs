using System.Linq;

namespace Iron.BarCode.Extensions
{
    internal static class KeyCheckStage7
    {
        internal static bool Check(ulong value, string key, pssbop options, out string message)
        {
            value %= (ulong)psscfa.kwbmit(164);
            if (value < (ulong)psscfa.kwbmit(165))
            {
                // Both this stage and the eighth compare against the entry for 55 as the XOR
                // bound.
                if (value % (ulong)psscfa.kwbmit(166) < (ulong)psscfa.kwbmit(55))
                {
                    value ^= (ulong)psscfa.kwbmit(167);
                }
                int hash = (value % (ulong)psscfa.kwbmit(168)).ToString(psscez.kwbmiq(10029)).GetHashCode();
                if ((string.Concat(hash.ToString(), psscez.kwbmiq(10019)).ToArray().Count()) < psscfa.kwbmit(4))
                {
                    message = string.Format(psscez.kwbmiq(9467), value);
                    message.Substring(psscfa.kwbmit(1), message.Length - psscfa.kwbmit(0));
                    return psscfa.kwbmit(1) != 0;
                }
            }
            return KeyCheckStage8.Check(value, key, options, out message);
        }

    }
}
