/*
 * Chain step between kytbpr and kytbpt, with its own modulus, threshold, XOR mask and hash format.
 */
using System;
using System.Linq;
using System.Reflection;

namespace DrabeRelCode.Extensions
{
	internal static class kytbps<T> where T : kytbpn, new()
	{
		internal static bool Loop(ulong pointless_number, string Key, string Product, Assembly AssemblyBeingLicensed, out string Message)
		{
			// Reducing first keeps the value below bpqynq(3146), so every later comparison works
			// on the remainder.
			pointless_number %= (ulong)kytdkl.bpqynq(3146);
			if (pointless_number >= (ulong)kytdkl.bpqynq(3147))
			{
				return kytbpt<T>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
			}
			if (pointless_number % (ulong)kytdkl.bpqynq(2729) < (ulong)kytdkl.bpqynq(9))
			{
				pointless_number ^= (ulong)kytdkl.bpqynq(3148);
			}
			ulong num = pointless_number % (ulong)kytdkl.bpqynq(3149);
			int hash = num.ToString(kytdko.bpqyoa("", 63461)).GetHashCode();
			// If the hash string plus suffix reaches bpqynq(20) characters, control moves on to
			// kytbpt with the XORed value.
			if (Enumerable.Count<char>(Enumerable.ToArray<char>(hash.ToString() + kytdko.bpqyoa("", 63651))) >= kytdkl.bpqynq(20))
			{
				return kytbpt<T>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
			}
			Message = string.Format(kytdko.bpqyoa("", 58317), pointless_number);
			return kytdkl.bpqynq(3) != 0;
		}
	}
}
