using System.Linq;
using System.Reflection;

namespace DrabeRelCode.Extensions
{
    internal static class shyfsa<T> where T : shyfrb, new()
    {
        internal static bool tesned(ulong code, string first, string second, Assembly assembly, out string message)
        {
            int hash = default;
            code %= (ulong)shyhmb.dpdmfl(3211);
            if (code < (ulong)shyhmb.dpdmfl(3212))
            {
                if (code % (ulong)shyhmb.dpdmfl(3213) < (ulong)shyhmb.dpdmfl(29))
                    code ^= (ulong)shyhmb.dpdmfl(3214);
                ulong remainder = code % (ulong)shyhmb.dpdmfl(2324);
                hash = remainder.ToString(shyhme.dpdmfv("", 63582)).GetHashCode();
                if (Enumerable.Count(Enumerable.ToArray(hash.ToString() + shyhme.dpdmfv("", 58690))) < shyhmb.dpdmfl(20))
                {
                    message = string.Format(shyhme.dpdmfv("", 61871), code);
                    return shyhmb.dpdmfl(3) != 0;
                }
            }
            return shyfsb<T>.egdekb(code, first, second, assembly, out message);
        }
    }
}
