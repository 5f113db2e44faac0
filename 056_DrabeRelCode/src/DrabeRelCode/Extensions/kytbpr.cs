/*
 * Another chain step, forwarding to kytbps; Key, Product and the assembly pass through untouched
 * at every stage.
 */
using System;
using System.Linq;
using System.Reflection;

namespace DrabeRelCode.Extensions
{
	internal static class kytbpr<T> where T : kytbpn, new()
	{
		internal static bool Loop(ulong pointless_number, string Key, string Product, Assembly AssemblyBeingLicensed, out string Message)
		{
			pointless_number %= (ulong)kytdkl.bpqynq(3141);
			if (pointless_number >= (ulong)kytdkl.bpqynq(3142))
			{
				return kytbps<T>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
			}
			// The XOR applies only when the remainder falls below bpqynq(98), and it changes the
			// value that is formatted into Message or forwarded.
			if (pointless_number % (ulong)kytdkl.bpqynq(3143) < (ulong)kytdkl.bpqynq(98))
			{
				pointless_number ^= (ulong)kytdkl.bpqynq(3144);
			}
			ulong num = pointless_number % (ulong)kytdkl.bpqynq(3145);
			int hash = num.ToString(kytdko.bpqyoa("", 60537)).GetHashCode();
			if (Enumerable.Count<char>(Enumerable.ToArray<char>(hash.ToString() + kytdko.bpqyoa("", 63246))) >= kytdkl.bpqynq(20))
			{
				return kytbps<T>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
			}
			// Message holds the reduced, possibly XORed number formatted through a kytdko pattern.
			Message = string.Format(kytdko.bpqyoa("", 61561), pointless_number);
			return kytdkl.bpqynq(3) != 0;
		}
	}
}
