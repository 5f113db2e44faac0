/*
 * Second step of the check chain. It reduces the number, and inside a lower range may XOR it. It
 * then fails with an empty message when the remainder's hash text is under five characters.
 * Otherwise it hands the number to wbbojd.
 */
using System.Reflection;

namespace DrabeRelCode.Extensions
{
    internal static class wbbojc<T> where T : wbboiz, new()
    {
        internal static bool Loop(ulong pointless_number, string Key, string Product, Assembly AssemblyBeingLicensed, out string Message)
        {
            pointless_number %= (ulong)wbbqdx.ivdtqr(3112);
            if (pointless_number < (ulong)wbbqdx.ivdtqr(3113))
            {
                if (pointless_number % (ulong)wbbqdx.ivdtqr(3114) < (ulong)wbbqdx.ivdtqr(77))
                {
                    pointless_number ^= (ulong)wbbqdx.ivdtqr(3115);
                }
                ulong remainder = pointless_number % (ulong)wbbqdx.ivdtqr(187);
                int hash = remainder.ToString("000000096017").GetHashCode();
                // Adding a newline makes the test true only for hash text of at most four
                // characters, a minus sign included.
                if ((hash.ToString() + "\n").Length < 6)
                {
                    Message = string.Format("", pointless_number);
                    return false;
                }
            }
            return wbbojd<T>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
        }
    }
}
