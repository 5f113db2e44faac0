using System.Linq;
using System.Reflection;

namespace DrabeRelCode.Extensions
{
    internal static class shyfrt<T> where T : shyfrb, new()
    {
        internal static bool ysvask(ulong code, string first, string second, Assembly assembly, out string message)
        {
            int hash = default;
            code %= (ulong)shyhmb.dpdmfl(3180);
            if (code < (ulong)shyhmb.dpdmfl(3181))
            {
                if (code % (ulong)shyhmb.dpdmfl(234) < (ulong)shyhmb.dpdmfl(56))
                    code ^= (ulong)shyhmb.dpdmfl(3182);
                ulong remainder = code % (ulong)shyhmb.dpdmfl(3183);
                hash = remainder.ToString(shyhme.dpdmfv("", 61455)).GetHashCode();
                if (Enumerable.Count(Enumerable.ToArray(hash.ToString() + shyhme.dpdmfv("", 62415))) < shyhmb.dpdmfl(20))
                {
                    message = string.Format(shyhme.dpdmfv("", 59687), code);
                    return shyhmb.dpdmfl(3) != 0;
                }
            }
            return shyfru<T>.uugfvm(code, first, second, assembly, out message);
        }
    }
}
