using System.Linq;
using System.Reflection;

namespace DrabeRelCode.Extensions
{
    internal static class shyfrp<T> where T : shyfrb, new()
    {
        internal static bool ylveiz(ulong code, string first, string second, Assembly assembly, out string message)
        {
            int hash = default;
            code %= (ulong)shyhmb.dpdmfl(3161);
            if (code < (ulong)shyhmb.dpdmfl(3162))
            {
                if (code % (ulong)shyhmb.dpdmfl(3163) < (ulong)shyhmb.dpdmfl(29))
                    code ^= (ulong)shyhmb.dpdmfl(3164);
                ulong remainder = code % (ulong)shyhmb.dpdmfl(3165);
                hash = remainder.ToString(shyhme.dpdmfv("", 57448)).GetHashCode();
                if (Enumerable.Count(Enumerable.ToArray(hash.ToString() + shyhme.dpdmfv("", 60974))) < shyhmb.dpdmfl(20))
                {
                    message = string.Format(shyhme.dpdmfv("", 57670), code);
                    return shyhmb.dpdmfl(3) != 0;
                }
            }
            return shyfrq<T>.flnxbg(code, first, second, assembly, out message);
        }
    }
}
