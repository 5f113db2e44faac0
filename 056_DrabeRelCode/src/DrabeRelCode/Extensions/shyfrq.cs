using System.Linq;
using System.Reflection;

namespace DrabeRelCode.Extensions
{
    internal static class shyfrq<T> where T : shyfrb, new()
    {
        internal static bool flnxbg(ulong code, string first, string second, Assembly assembly, out string message)
        {
            int hash = default;
            code %= (ulong)shyhmb.dpdmfl(3166);
            if (code < (ulong)shyhmb.dpdmfl(3167))
            {
                if (code % (ulong)shyhmb.dpdmfl(3168) < (ulong)shyhmb.dpdmfl(9))
                    code ^= (ulong)shyhmb.dpdmfl(3169);
                ulong remainder = code % (ulong)shyhmb.dpdmfl(2654);
                hash = remainder.ToString(shyhme.dpdmfv("", 59771)).GetHashCode();
                if (Enumerable.Count(Enumerable.ToArray(hash.ToString() + shyhme.dpdmfv("", 60133))) < shyhmb.dpdmfl(20))
                {
                    message = string.Format(shyhme.dpdmfv("", 60893), code);
                    return shyhmb.dpdmfl(3) != 0;
                }
            }
            return shyfrr<T>.cbtboi(code, first, second, assembly, out message);
        }
    }
}
