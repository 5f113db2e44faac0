/*
 * One step of a chain of generic Loop classes: each step reduces the number, then either forwards
 * to the next class or fills Message and returns.
 */
using System;
using System.Linq;
using System.Reflection;

namespace DrabeRelCode.Extensions
{
	internal static class kytbpp<T> where T : kytbpn, new()
	{
		internal static bool Loop(ulong pointless_number, string Key, string Product, Assembly AssemblyBeingLicensed, out string Message)
		{
			pointless_number %= (ulong)kytdkl.bpqynq(3132);
			if (pointless_number >= (ulong)kytdkl.bpqynq(3133))
			{
				return kytbpq<T>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
			}
			if (pointless_number % (ulong)kytdkl.bpqynq(3134) < (ulong)kytdkl.bpqynq(4))
			{
				pointless_number ^= (ulong)kytdkl.bpqynq(3135);
			}
			ulong num = pointless_number % (ulong)kytdkl.bpqynq(3136);
			// On .NET Core, string hash codes differ per process, so this length test can branch
			// differently between runs.
			int hash = num.ToString(kytdko.bpqyoa("", 58848)).GetHashCode();
			// Count over ToArray is just the length of the combined string.
			if (Enumerable.Count<char>(Enumerable.ToArray<char>(hash.ToString() + kytdko.bpqyoa("", 60178))) >= kytdkl.bpqynq(20))
			{
				return kytbpq<T>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
			}
			Message = string.Format(kytdko.bpqyoa("", 62628), pointless_number);
			return kytdkl.bpqynq(3) != 0;
		}
	}
}
