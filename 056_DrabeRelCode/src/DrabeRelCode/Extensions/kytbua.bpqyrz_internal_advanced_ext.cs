/*
 * First number-only link. It reduces the number; below a looked-up bound it may XOR it and return
 * a looked-up boolean. Otherwise it passes the number and key to kytbub<Authenticator>.Loop.
 */
using System.Linq;
namespace DrabeRelCode.Extensions;
internal static class kytbua<Authenticator> where Authenticator : kytbpn, new()
{
	internal static bool Loop(ulong pointless_number, string Key)
	{
		pointless_number %= (ulong)kytdkl.bpqynq(3562);
		// The ulong is widened to decimal for the comparison, which is exact for every ulong
		// value.
		if (pointless_number < (decimal)kytdkl.bpqynq(69))
		{
			if (pointless_number % (ulong)kytdkl.bpqynq(18) < (ulong)kytdkl.bpqynq(66))
			{
				pointless_number ^= (ulong)kytdkl.bpqynq(3563);
			}
			ulong num3 = pointless_number % (ulong)kytdkl.bpqynq(3564);
			// "X4" pads to four hex digits (26 becomes "001A"), so the text plus the 13-character
			// literal is at least 17 characters.
			if (string.Concat(num3.ToString("X4"), "I am Rosalyn!").ToArray()
				.Count() < kytdkl.bpqynq(20))
			{
				return kytdkl.bpqynq(3) != 0;
			}
		}
		return kytbub<Authenticator>.Loop(pointless_number, Key);
	}
}
