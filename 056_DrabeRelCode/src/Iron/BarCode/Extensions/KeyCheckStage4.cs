using System.Linq;

namespace Iron.BarCode.Extensions
{
    internal static class KeyCheckStage4
    {
        internal static bool Check(ulong value, string key, pssbop options, out string message)
        {
            value %= (ulong)psscfa.kwbmit(150);
            if (value < (ulong)psscfa.kwbmit(151))
            {
                if (value % (ulong)psscfa.kwbmit(152) < (ulong)psscfa.kwbmit(19))
                {
                    value ^= (ulong)psscfa.kwbmit(153);
                }
                int hash = (value % (ulong)psscfa.kwbmit(154)).ToString(psscez.kwbmiq(12195)).GetHashCode();
                if ((string.Concat(hash.ToString(), psscez.kwbmiq(12122)).ToArray().Count()) < psscfa.kwbmit(4))
                {
                    // The message is built from the value after any XOR, not from the value as
                    // received.
                    message = string.Format(psscez.kwbmiq(12115), value);
                    message.Substring(psscfa.kwbmit(1), message.Length - psscfa.kwbmit(0));
                    // The result comes from comparing a table entry with zero, so the table data
                    // decides the flag, not this method.
                    return psscfa.kwbmit(1) != 0;
                }
            }
            return KeyCheckStage5.Check(value, key, options, out message);
        }

    }
}
