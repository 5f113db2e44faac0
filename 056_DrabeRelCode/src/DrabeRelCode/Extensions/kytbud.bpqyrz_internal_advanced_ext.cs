/*
 * Another link with the same shape. It reduces, bounds, may XOR, and checks a hex length, then
 * returns a looked-up boolean or calls kytbue<Authenticator>.Loop with the number and key.
 */
using System.Linq;
namespace DrabeRelCode.Extensions;
internal static class kytbud<Authenticator> where Authenticator : kytbpn, new()
{
	internal static bool Loop(ulong pointless_number, string Key)
	{
		pointless_number %= (ulong)kytdkl.bpqynq(3571);
		if (pointless_number < (decimal)kytdkl.bpqynq(120))
		{
			if (pointless_number % (ulong)kytdkl.bpqynq(2825) < (ulong)kytdkl.bpqynq(216))
			{
				pointless_number ^= (ulong)kytdkl.bpqynq(3572);
			}
			// num3 is used only for the length check; the next link receives pointless_number
			// itself.
			ulong num3 = pointless_number % (ulong)kytdkl.bpqynq(3573);
			if (string.Concat(num3.ToString("X"), "I am Rosalyn!").ToArray()
				.Count() < kytdkl.bpqynq(20))
			{
				return kytdkl.bpqynq(3) != 0;
			}
		}
		return kytbue<Authenticator>.Loop(pointless_number, Key);
	}
}
