/*
 * Reduces the number by its own lookup and applies the bound, XOR and hex-length test. It either
 * returns a looked-up boolean or hands the number and key to kytbud<Authenticator>.Loop.
 */
using System.Linq;
namespace DrabeRelCode.Extensions;
internal static class kytbuc<Authenticator> where Authenticator : kytbpn, new()
{
	internal static bool Loop(ulong pointless_number, string Key)
	{
		pointless_number %= (ulong)kytdkl.bpqynq(3568);
		if (pointless_number < (decimal)kytdkl.bpqynq(191))
		{
			if (pointless_number % (ulong)kytdkl.bpqynq(42) < (ulong)kytdkl.bpqynq(293))
			{
				// The XOR runs only when the remainder is below its looked-up limit, and it
				// changes the value both the hex test and the next link receive.
				pointless_number ^= (ulong)kytdkl.bpqynq(3569);
			}
			ulong num3 = pointless_number % (ulong)kytdkl.bpqynq(3570);
			if (string.Concat(num3.ToString("X"), "I am Rosalyn!").ToArray()
				.Count() < kytdkl.bpqynq(20))
			{
				return kytdkl.bpqynq(3) != 0;
			}
		}
		return kytbud<Authenticator>.Loop(pointless_number, Key);
	}
}
