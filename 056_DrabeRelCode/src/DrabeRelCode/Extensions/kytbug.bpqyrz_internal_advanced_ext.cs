/*
 * Same link pattern: reduce, bound, optional XOR, and hex-length test. It returns a looked-up
 * boolean or continues to kytbuh<Authenticator>.Loop with the number and key.
 */
using System.Linq;
namespace DrabeRelCode.Extensions;
internal static class kytbug<Authenticator> where Authenticator : kytbpn, new()
{
	internal static bool Loop(ulong pointless_number, string Key)
	{
		pointless_number %= (ulong)kytdkl.bpqynq(3579);
		if (pointless_number < (decimal)kytdkl.bpqynq(108))
		{
			if (pointless_number % (ulong)kytdkl.bpqynq(3356) < (ulong)kytdkl.bpqynq(72))
			{
				pointless_number ^= (ulong)kytdkl.bpqynq(713);
			}
			// A remainder of 255 gives "FF", two characters, for 15 in total with the literal.
			ulong num3 = pointless_number % (ulong)kytdkl.bpqynq(3580);
			if (string.Concat(num3.ToString("X"), "I am Rosalyn!").ToArray()
				.Count() < kytdkl.bpqynq(20))
			{
				return kytdkl.bpqynq(3) != 0;
			}
		}
		return kytbuh<Authenticator>.Loop(pointless_number, Key);
	}
}
