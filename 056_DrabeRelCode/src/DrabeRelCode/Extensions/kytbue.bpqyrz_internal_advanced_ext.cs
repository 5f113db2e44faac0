/*
 * Reduces the number and applies the bound and optional XOR. It then checks a four-digit hex
 * length, returning a looked-up boolean or forwarding the number and key to
 * kytbuf<Authenticator>.Loop.
 */
using System.Linq;
namespace DrabeRelCode.Extensions;
internal static class kytbue<Authenticator> where Authenticator : kytbpn, new()
{
	internal static bool Loop(ulong pointless_number, string Key)
	{
		pointless_number %= (ulong)kytdkl.bpqynq(3574);
		if (pointless_number < (decimal)kytdkl.bpqynq(334))
		{
			if (pointless_number % (ulong)kytdkl.bpqynq(100) < (ulong)kytdkl.bpqynq(108))
			{
				pointless_number ^= (ulong)kytdkl.bpqynq(3575);
			}
			ulong num3 = pointless_number % (ulong)kytdkl.bpqynq(2546);
			// With "X4", even 0 becomes "0000", so the combined length is never below 17.
			if (string.Concat(num3.ToString("X4"), "I am Rosalyn!").ToArray()
				.Count() < kytdkl.bpqynq(20))
			{
				return kytdkl.bpqynq(3) != 0;
			}
		}
		return kytbuf<Authenticator>.Loop(pointless_number, Key);
	}
}
