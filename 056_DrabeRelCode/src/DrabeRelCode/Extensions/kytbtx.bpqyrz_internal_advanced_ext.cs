/*
 * Last loop link before the fixed checks. It reduces the number and runs the XOR-driven branch
 * loop with offset 218. It then either calls kytbty<Authenticator>.Exit with all arguments or runs
 * a switch that can set a "not licensed" Message and return a looked-up boolean.
 */
using System.Linq;
using System.Reflection;
namespace DrabeRelCode.Extensions;
internal static class kytbtx<Authenticator> where Authenticator : kytbpn, new()
{
	internal static bool Loop(ulong pointless_number, string Key, string Product, Assembly AssemblyBeingLicensed, out string Message)
	{
		int hash = 0;
		Message = null;
		pointless_number %= (ulong)kytdkl.bpqynq(3557);
		int state = kytcwz.xvitcx.keuqjc(140);
		while (true)
		{
			state ^= kytdkl.bpqynq(2956);
			// Branch 0 holds the Exit test, so it runs when the XORed state equals -218.
			int branch = state + 218;
			if (branch == 0)
			{
				if (pointless_number >= (ulong)kytdkl.bpqynq(3558))
				{
					return kytbty<Authenticator>.Exit(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
				}
				state = -9;
			}
			else if (branch == 1)
			{
				state = -8;
			}
			else if (branch == 2)
			{
				if (pointless_number % (ulong)kytdkl.bpqynq(1632) >= (ulong)kytdkl.bpqynq(63))
				{
					break;
				}
				state = kytckt.ykfdbi(101);
			}
			else if (branch == 3)
			{
				pointless_number ^= (ulong)kytdkl.bpqynq(3559);
				break;
			}
			else
			{
				state = kytcwz.xvitcx.keuqjc(140);
			}
		}
		ulong reduced = pointless_number % (ulong)kytdkl.bpqynq(3560);
		// The start comes from kytark.pivhhg and is XORed with a kytdkl lookup on every pass. A
		// value outside -226 to -222 resets it to the same start.
		int step = kytark.pivhhg(167);
		while (true)
		{
			step ^= kytdkl.bpqynq(3134);
			switch (step)
			{
			case -226:
				Message = string.Format("{0} computer not licensed to run application.", pointless_number);
				step = -59;
				break;
			case -225:
				if (string.Concat(hash.ToString(), "None").ToArray()
					.Count() >= kytdkl.bpqynq(20))
				{
					return kytbty<Authenticator>.Exit(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
				}
				step = -7;
				break;
			case -224:
				step = kytark.pivhhg(156);
				break;
			case -223:
				hash = reduced.ToString("D${").GetHashCode();
				step = -8;
				break;
			case -222:
				return kytdkl.bpqynq(3) != 0;
			default:
				step = kytark.pivhhg(167);
				break;
			}
		}
	}
}
