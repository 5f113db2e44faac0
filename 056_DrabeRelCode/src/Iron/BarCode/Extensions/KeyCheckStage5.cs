using System.Linq;

namespace Iron.BarCode.Extensions
{
    internal static class KeyCheckStage5
    {
        internal static bool Check(ulong value, string key, pssbop options, out string message)
        {
            value %= (ulong)psscfa.kwbmit(155);
            if (value < (ulong)psscfa.kwbmit(156))
            {
                if (value % (ulong)psscfa.kwbmit(157) < (ulong)psscfa.kwbmit(64))
                {
                    value ^= (ulong)psscfa.kwbmit(158);
                }
                // A second modulus narrows the value before hashing; only that smaller number
                // feeds the hash, while the whole reduced value is what gets forwarded.
                int hash = (value % (ulong)psscfa.kwbmit(159)).ToString(psscez.kwbmiq(12099)).GetHashCode();
                if ((string.Concat(hash.ToString(), psscez.kwbmiq(12052)).ToArray().Count()) < psscfa.kwbmit(4))
                {
                    message = string.Format(psscez.kwbmiq(12038), value);
                    message.Substring(psscfa.kwbmit(1), message.Length - psscfa.kwbmit(0));
                    return psscfa.kwbmit(1) != 0;
                }
            }
            return KeyCheckStage6.Check(value, key, options, out message);
        }

    }
}
