/*
 * Same step as kytbpp with other constants: it reduces modulo a value and forwards to kytbpr past
 * a threshold; otherwise it may XOR, then hashes and tests before finishing.
 */
using System;
using System.Linq;
using System.Reflection;

namespace DrabeRelCode.Extensions
{
	internal static class kytbpq<T> where T : kytbpn, new()
	{
		internal static bool Loop(ulong pointless_number, string Key, string Product, Assembly AssemblyBeingLicensed, out string Message)
		{
			pointless_number %= (ulong)kytdkl.bpqynq(3137);
			// Values at or above the threshold skip the XOR and hash work and go straight to
			// kytbpr.
			if (pointless_number >= (ulong)kytdkl.bpqynq(3138))
			{
				return kytbpr<T>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
			}
			if (pointless_number % (ulong)kytdkl.bpqynq(3139) < (ulong)kytdkl.bpqynq(99))
			{
				pointless_number ^= (ulong)kytdkl.bpqynq(3140);
			}
			ulong num = pointless_number % (ulong)kytdkl.bpqynq(68);
			int hash = num.ToString(kytdko.bpqyoa("", 59211)).GetHashCode();
			if (Enumerable.Count<char>(Enumerable.ToArray<char>(hash.ToString() + kytdko.bpqyoa("", 58838))) >= kytdkl.bpqynq(20))
			{
				return kytbpr<T>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
			}
			Message = string.Format(kytdko.bpqyoa("", 60400), pointless_number);
			// The returned flag comes from bpqynq(3), not from Key, Product or the assembly.
			return kytdkl.bpqynq(3) != 0;
		}
	}
}
