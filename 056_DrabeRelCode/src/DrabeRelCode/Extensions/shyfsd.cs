using System.Linq;
using System.Reflection;

namespace DrabeRelCode.Extensions
{
    internal static class shyfsd<T> where T : shyfrb, new()
    {
        internal static bool vvtpnq(ulong code, string first, string second, Assembly assembly, out string message)
        {
            int hash = default;
            code %= (ulong)shyhmb.dpdmfl(3223);
            if (code < (ulong)shyhmb.dpdmfl(3224))
            {
                if (code % (ulong)shyhmb.dpdmfl(3225) < (ulong)shyhmb.dpdmfl(73))
                    code ^= (ulong)shyhmb.dpdmfl(3226);
                ulong remainder = code % (ulong)shyhmb.dpdmfl(139);
                hash = remainder.ToString(shyhme.dpdmfv("", 63031)).GetHashCode();
                if (Enumerable.Count(Enumerable.ToArray(hash.ToString() + shyhme.dpdmfv("", 63390))) < shyhmb.dpdmfl(20))
                {
                    message = string.Format(shyhme.dpdmfv("", 62276), code);
                    return shyhmb.dpdmfl(3) != 0;
                }
            }
            return shyfse<T>.jqpktd(code, first, second, assembly, out message);
        }
    }
}
