/*
 * Reduces the number, may XOR it under a looked-up bound, and tests an unpadded hex length. It
 * either returns a looked-up boolean or passes the number and key to kytbug<Authenticator>.Loop.
 */
using System.Linq;
namespace DrabeRelCode.Extensions;
internal static class kytbuf<Authenticator> where Authenticator : kytbpn, new()
{
	internal static bool Loop(ulong pointless_number, string Key)
	{
		pointless_number %= (ulong)kytdkl.bpqynq(3576);
		if (pointless_number < (decimal)kytdkl.bpqynq(44))
		{
			// The remainder test runs only inside the bound check, so numbers at or above the
			// bound skip both the XOR and the hex test.
			if (pointless_number % (ulong)kytdkl.bpqynq(57) < (ulong)kytdkl.bpqynq(41))
			{
				pointless_number ^= (ulong)kytdkl.bpqynq(3577);
			}
			ulong num3 = pointless_number % (ulong)kytdkl.bpqynq(3578);
			if (string.Concat(num3.ToString("X"), "I am Rosalyn!").ToArray()
				.Count() < kytdkl.bpqynq(20))
			{
				return kytdkl.bpqynq(3) != 0;
			}
		}
		return kytbug<Authenticator>.Loop(pointless_number, Key);
	}
}
