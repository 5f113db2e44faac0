using System.Linq;
using System.Reflection;

namespace DrabeRelCode.Extensions
{
    internal static class shyfrx<T> where T : shyfrb, new()
    {
        internal static bool busbjg(ulong code, string first, string second, Assembly assembly, out string message)
        {
            int hash = default;
            code %= (ulong)shyhmb.dpdmfl(3197);
            if (code < (ulong)shyhmb.dpdmfl(3198))
            {
                if (code % (ulong)shyhmb.dpdmfl(3199) < (ulong)shyhmb.dpdmfl(10))
                    code ^= (ulong)shyhmb.dpdmfl(3200);
                ulong remainder = code % (ulong)shyhmb.dpdmfl(3201);
                hash = remainder.ToString(shyhme.dpdmfv("", 59831)).GetHashCode();
                if (Enumerable.Count(Enumerable.ToArray(hash.ToString() + shyhme.dpdmfv("", 59807))) < shyhmb.dpdmfl(20))
                {
                    message = string.Format(shyhme.dpdmfv("", 58697), code);
                    return shyhmb.dpdmfl(3) != 0;
                }
            }
            return shyfry<T>.fqoabc(code, first, second, assembly, out message);
        }
    }
}
