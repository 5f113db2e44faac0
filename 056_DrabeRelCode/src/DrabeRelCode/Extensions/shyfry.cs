using System.Linq;
using System.Reflection;

namespace DrabeRelCode.Extensions
{
    internal static class shyfry<T> where T : shyfrb, new()
    {
        internal static bool fqoabc(ulong code, string first, string second, Assembly assembly, out string message)
        {
            int hash = default;
            code %= (ulong)shyhmb.dpdmfl(3202);
            if (code < (ulong)shyhmb.dpdmfl(3203))
            {
                if (code % (ulong)shyhmb.dpdmfl(3204) < (ulong)shyhmb.dpdmfl(4))
                    code ^= (ulong)shyhmb.dpdmfl(3205);
                ulong remainder = code % (ulong)shyhmb.dpdmfl(3206);
                hash = remainder.ToString(shyhme.dpdmfv("", 61960)).GetHashCode();
                if (Enumerable.Count(Enumerable.ToArray(hash.ToString() + shyhme.dpdmfv("", 61874))) < shyhmb.dpdmfl(20))
                {
                    message = string.Format(shyhme.dpdmfv("", 62189), code);
                    return shyhmb.dpdmfl(3) != 0;
                }
            }
            return shyfrz<T>.tprbkj(code, first, second, assembly, out message);
        }
    }
}
