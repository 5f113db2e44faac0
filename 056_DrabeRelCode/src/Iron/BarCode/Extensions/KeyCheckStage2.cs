using System.Linq;

namespace Iron.BarCode.Extensions
{
    internal static class KeyCheckStage2
    {
        internal static bool Check(ulong value, string key, pssbop options, out string message)
        {
            value %= (ulong)psscfa.kwbmit(142);
            if (value < (ulong)psscfa.kwbmit(143))
            {
                if (value % (ulong)psscfa.kwbmit(7) < (ulong)psscfa.kwbmit(64))
                {
                    value ^= (ulong)psscfa.kwbmit(144);
                }
                int hash = (value % (ulong)psscfa.kwbmit(97)).ToString(psscez.kwbmiq(12235)).GetHashCode();
                if ((string.Concat(hash.ToString(), psscez.kwbmiq(12226)).ToArray().Count()) < psscfa.kwbmit(4))
                {
                    message = string.Format(psscez.kwbmiq(12266), value);
                    message.Substring(psscfa.kwbmit(1), message.Length - psscfa.kwbmit(0));
                    return psscfa.kwbmit(1) != 0;
                }
            }
            // The forwarded value already carries this stage's modulus and any XOR, so changing
            // the order of stages changes what later stages see.
            return KeyCheckStage3.Check(value, key, options, out message);
        }

    }
}
