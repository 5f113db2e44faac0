/*
 * Reduces the number by its own lookup and may XOR it under a bound. It tests an unpadded hex
 * length, returning a looked-up boolean or calling kytbuj<Authenticator>.Loop with the number and
 * key.
 */
using System.Linq;
namespace DrabeRelCode.Extensions;
internal static class kytbui<Authenticator> where Authenticator : kytbpn, new()
{
	internal static bool Loop(ulong pointless_number, string Key)
	{
		pointless_number %= (ulong)kytdkl.bpqynq(3584);
		// The number is reduced before this bound is applied, so the comparison sees only the
		// remainder, never the incoming value.
		if (pointless_number < (decimal)kytdkl.bpqynq(218))
		{
			if (pointless_number % (ulong)kytdkl.bpqynq(288) < (ulong)kytdkl.bpqynq(2916))
			{
				pointless_number ^= (ulong)kytdkl.bpqynq(3585);
			}
			ulong num3 = pointless_number % (ulong)kytdkl.bpqynq(3586);
			if (string.Concat(num3.ToString("X"), "I am Rosalyn!").ToArray()
				.Count() < kytdkl.bpqynq(20))
			{
				return kytdkl.bpqynq(3) != 0;
			}
		}
		return kytbuj<Authenticator>.Loop(pointless_number, Key);
	}
}
