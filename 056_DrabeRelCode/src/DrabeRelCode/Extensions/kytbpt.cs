/*
 * Chain step forwarding to kytbpu; the ulong passed on has already been reduced and possibly XORed
 * here.
 */
using System;
using System.Linq;
using System.Reflection;

namespace DrabeRelCode.Extensions
{
	internal static class kytbpt<T> where T : kytbpn, new()
	{
		internal static bool Loop(ulong pointless_number, string Key, string Product, Assembly AssemblyBeingLicensed, out string Message)
		{
			pointless_number %= (ulong)kytdkl.bpqynq(3150);
			if (pointless_number >= (ulong)kytdkl.bpqynq(3151))
			{
				return kytbpu<T>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
			}
			if (pointless_number % (ulong)kytdkl.bpqynq(3152) < (ulong)kytdkl.bpqynq(63))
			{
				pointless_number ^= (ulong)kytdkl.bpqynq(3153);
			}
			// num only feeds the hash test; the formatted Message uses pointless_number, not num.
			ulong num = pointless_number % (ulong)kytdkl.bpqynq(338);
			int hash = num.ToString(kytdko.bpqyoa("", 58589)).GetHashCode();
			if (Enumerable.Count<char>(Enumerable.ToArray<char>(hash.ToString() + kytdko.bpqyoa("", 63398))) >= kytdkl.bpqynq(20))
			{
				return kytbpu<T>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
			}
			// Reached only when neither forwarding test fires; every path either sets Message here
			// or leaves it to the next Loop.
			Message = string.Format(kytdko.bpqyoa("", 59624), pointless_number);
			return kytdkl.bpqynq(3) != 0;
		}
	}
}
