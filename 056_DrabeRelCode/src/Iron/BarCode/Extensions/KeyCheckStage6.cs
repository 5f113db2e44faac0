using System.Linq;

namespace Iron.BarCode.Extensions
{
    internal static class KeyCheckStage6
    {
        internal static bool Check(ulong value, string key, pssbop options, out string message)
        {
            value %= (ulong)psscfa.kwbmit(160);
            // The threshold entry here is the same one the second stage uses, though the modulus
            // before it differs.
            if (value < (ulong)psscfa.kwbmit(143))
            {
                if (value % (ulong)psscfa.kwbmit(161) < (ulong)psscfa.kwbmit(74))
                {
                    value ^= (ulong)psscfa.kwbmit(162);
                }
                int hash = (value % (ulong)psscfa.kwbmit(163)).ToString(psscez.kwbmiq(12068)).GetHashCode();
                if ((string.Concat(hash.ToString(), psscez.kwbmiq(12064)).ToArray().Count()) < psscfa.kwbmit(4))
                {
                    message = string.Format(psscez.kwbmiq(11481), value);
                    message.Substring(psscfa.kwbmit(1), message.Length - psscfa.kwbmit(0));
                    return psscfa.kwbmit(1) != 0;
                }
            }
            // On this path the out message is filled in by the later stages.
            return KeyCheckStage7.Check(value, key, options, out message);
        }

    }
}
