/*
 * Chain step forwarding to kytbpv under the same two tests as the earlier steps, using its own
 * constants.
 */
using System;
using System.Linq;
using System.Reflection;

namespace DrabeRelCode.Extensions
{
	internal static class kytbpu<T> where T : kytbpn, new()
	{
		internal static bool Loop(ulong pointless_number, string Key, string Product, Assembly AssemblyBeingLicensed, out string Message)
		{
			pointless_number %= (ulong)kytdkl.bpqynq(3154);
			if (pointless_number >= (ulong)kytdkl.bpqynq(3155))
			{
				return kytbpv<T>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
			}
			// For example, a value below the threshold whose remainder passes this test is XORed,
			// then reduced modulo bpqynq(3157) for hashing.
			if (pointless_number % (ulong)kytdkl.bpqynq(2655) < (ulong)kytdkl.bpqynq(15))
			{
				pointless_number ^= (ulong)kytdkl.bpqynq(3156);
			}
			ulong num = pointless_number % (ulong)kytdkl.bpqynq(3157);
			int hash = num.ToString(kytdko.bpqyoa("", 60535)).GetHashCode();
			if (Enumerable.Count<char>(Enumerable.ToArray<char>(hash.ToString() + kytdko.bpqyoa("", 58512))) >= kytdkl.bpqynq(20))
			{
				return kytbpv<T>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
			}
			Message = string.Format(kytdko.bpqyoa("", 61157), pointless_number);
			// Returns true exactly when bpqynq(3) is nonzero, whatever the inputs.
			return kytdkl.bpqynq(3) != 0;
		}
	}
}
