/*
 * Reduces pointless_number modulo a value from kytdkl.bpqynq and runs two XOR-driven state loops
 * over it. Either loop can pass all arguments unchanged to kytbtb<TLicense>.Loop and return that
 * result. Otherwise the second loop may write Message from the number, and the method returns
 * whether kytdkl.bpqynq(3) is nonzero.
 */
using Newtonsoft.Json;
using System.Linq;
using System.Reflection;

namespace DrabeRelCode.Extensions
{
    internal static class kytbta<TLicense> where TLicense : kytbpn, new()
    {
        internal static bool Loop(ulong pointless_number, string Key, string Product, Assembly AssemblyBeingLicensed, out string Message)
        {
            int hash = 0;
            // Message is an out parameter, so it is set here to keep every return path assigned,
            // including paths that never reach the formatting case.
            Message = null;

            pointless_number = (pointless_number % (ulong)kytdkl.bpqynq(3462));

            int state = kytark.pivhhg(169);
            while (true)
            {
                state ^= kytdkl.bpqynq(2519);
                // Only branch values 0 to 3 do work. Any other value resets state to its start, so
                // the next XOR yields a fresh index.
                int branch = state + 232;
                if (branch == 0)
                {
                    if ((pointless_number % (ulong)kytdkl.bpqynq(3463)) >= (ulong)kytdkl.bpqynq(98))
                        break;
                    state = -58;
                }
                else if (branch == 1)
                {
                    if (pointless_number >= (ulong)kytdkl.bpqynq(309))
                        return kytbtb<TLicense>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
                    state = -59;
                }
                else if (branch == 2)
                {
                    state = -57;
                }
                else if (branch == 3)
                {
                    // Branch 3 is the only exit that changes the number: it flips bits with a
                    // fixed mask before the remainder is taken.
                    pointless_number ^= (ulong)kytdkl.bpqynq(2487);
                    break;
                }
                else
                {
                    state = kytark.pivhhg(169);
                }
            }

            ulong remainder = pointless_number % (ulong)kytdkl.bpqynq(176);

            int step = kytckt.ykfdbi(108);
            while (true)
            {
                step ^= kytdkl.bpqynq(3877);
                switch (step)
                {
                    case -233:
                        step = -15;
                        break;

                    case -232:
                        Message = string.Format(kytdko.bpqyoa("", 61626), pointless_number);
                        step = -3;
                        break;

                    case -231:
                        // Counting the array's characters gives the string length. A hash of
                        // -12345 yields "-12345", six characters, plus the length of the decoded
                        // suffix. string.GetHashCode is not guaranteed to be stable across
                        // processes, so this test can come out differently between runs.
                        if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray(hash.ToString() + kytdko.bpqyoa("", 59835))) < kytdkl.bpqynq(20))
                        {
                            step = -2;
                            break;
                        }
                        return kytbtb<TLicense>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);

                    case -230:
                        hash = remainder.ToString(kytdko.bpqyoa("", 61945)).GetHashCode();
                        step = -1;
                        break;

                    case -229:
                        return kytdkl.bpqynq(3) != 0;

                    default:
                        step = kytckt.ykfdbi(108);
                        break;
                }
            }
        }
    }
}
