/*
 * Same reduce, compare and XOR pattern as kytbua, with its own lookups. It returns a looked-up
 * boolean on a short hex string, or forwards the number and key to kytbuc<Authenticator>.Loop.
 */
using System.Linq;
namespace DrabeRelCode.Extensions;
internal static class kytbub<Authenticator> where Authenticator : kytbpn, new()
{
	internal static bool Loop(ulong pointless_number, string Key)
	{
		pointless_number %= (ulong)kytdkl.bpqynq(3565);
		if (pointless_number < (decimal)kytdkl.bpqynq(334))
		{
			if (pointless_number % (ulong)kytdkl.bpqynq(2658) < (ulong)kytdkl.bpqynq(220))
			{
				pointless_number ^= (ulong)kytdkl.bpqynq(3566);
			}
			ulong num3 = pointless_number % (ulong)kytdkl.bpqynq(3567);
			// "X" does not pad, so 26 becomes "1A" and the text plus the 13-character literal
			// gives 15 characters.
			if (string.Concat(num3.ToString("X"), "I am Rosalyn!").ToArray()
				.Count() < kytdkl.bpqynq(20))
			{
				return kytdkl.bpqynq(3) != 0;
			}
		}
		return kytbuc<Authenticator>.Loop(pointless_number, Key);
	}
}
