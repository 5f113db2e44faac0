/*
 * Reduces the number and applies this link's bound, XOR and hex-length test. It either returns a
 * looked-up boolean or forwards the number and key to kytbui<Authenticator>.Loop.
 */
using System.Linq;
namespace DrabeRelCode.Extensions;
internal static class kytbuh<Authenticator> where Authenticator : kytbpn, new()
{
	internal static bool Loop(ulong pointless_number, string Key)
	{
		pointless_number %= (ulong)kytdkl.bpqynq(3581);
		if (pointless_number < (decimal)kytdkl.bpqynq(52))
		{
			if (pointless_number % (ulong)kytdkl.bpqynq(198) < (ulong)kytdkl.bpqynq(314))
			{
				pointless_number ^= (ulong)kytdkl.bpqynq(3582);
			}
			ulong num3 = pointless_number % (ulong)kytdkl.bpqynq(3583);
			if (string.Concat(num3.ToString("X"), "I am Rosalyn!").ToArray()
				.Count() < kytdkl.bpqynq(20))
			{
				return kytdkl.bpqynq(3) != 0;
			}
		}
		// Every path that skips the early return reaches this call, with the number as reduced and
		// possibly XORed here.
		return kytbui<Authenticator>.Loop(pointless_number, Key);
	}
}
