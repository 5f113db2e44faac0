using System.Linq;
using System.Reflection;

namespace DrabeRelCode.Extensions
{
    internal static class shyfsc<T> where T : shyfrb, new()
    {
        internal static bool khtthe(ulong code, string first, string second, Assembly assembly, out string message)
        {
            int hash = default;
            code %= (ulong)shyhmb.dpdmfl(3219);
            if (code < (ulong)shyhmb.dpdmfl(3220))
            {
                if (code % (ulong)shyhmb.dpdmfl(3221) < (ulong)shyhmb.dpdmfl(15))
                    code ^= (ulong)shyhmb.dpdmfl(3222);
                ulong remainder = code % (ulong)shyhmb.dpdmfl(237);
                hash = remainder.ToString(shyhme.dpdmfv("", 58251)).GetHashCode();
                if (Enumerable.Count(Enumerable.ToArray(hash.ToString() + shyhme.dpdmfv("", 59197))) < shyhmb.dpdmfl(20))
                {
                    message = string.Format(shyhme.dpdmfv("", 59123), code);
                    return shyhmb.dpdmfl(3) != 0;
                }
            }
            return shyfsd<T>.vvtpnq(code, first, second, assembly, out message);
        }
    }
}
