using System.Linq;
using System.Reflection;

namespace DrabeRelCode.Extensions
{
    internal static class shyfru<T> where T : shyfrb, new()
    {
        internal static bool uugfvm(ulong code, string first, string second, Assembly assembly, out string message)
        {
            int hash = default;
            code %= (ulong)shyhmb.dpdmfl(3184);
            if (code < (ulong)shyhmb.dpdmfl(3185))
            {
                if (code % (ulong)shyhmb.dpdmfl(2628) < (ulong)shyhmb.dpdmfl(29))
                    code ^= (ulong)shyhmb.dpdmfl(3186);
                ulong remainder = code % (ulong)shyhmb.dpdmfl(3187);
                hash = remainder.ToString(shyhme.dpdmfv("", 60112)).GetHashCode();
                if (Enumerable.Count(Enumerable.ToArray(hash.ToString() + shyhme.dpdmfv("", 62207))) < shyhmb.dpdmfl(20))
                {
                    message = string.Format(shyhme.dpdmfv("", 62838), code);
                    return shyhmb.dpdmfl(3) != 0;
                }
            }
            return shyfrv<T>.rmfpfy(code, first, second, assembly, out message);
        }
    }
}
