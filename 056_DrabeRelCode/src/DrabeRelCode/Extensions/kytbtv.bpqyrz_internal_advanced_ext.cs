/*
 * Second link of the chain. It uses the same two-loop pattern as kytbtu, with its own lookup
 * indexes and a branch offset of 231. It returns a looked-up boolean or forwards every argument to
 * kytbtw<Authenticator>.Loop.
 */
using System.Linq;
using System.Reflection;
namespace DrabeRelCode.Extensions;
internal static class kytbtv<Authenticator> where Authenticator : kytbpn, new()
{
	internal static bool Loop(ulong pointless_number, string Key, string Product, Assembly AssemblyBeingLicensed, out string Message)
	{
		int hash = 0;
		Message = null;
		pointless_number %= (ulong)kytdkl.bpqynq(3548);
		int state = kytckt.ykfdbi(108);
		while (true)
		{
			state ^= kytdkl.bpqynq(3134);
			// Offset 231 maps the XORed state onto branches 0 to 3. A value outside that range
			// resets the state through kytckt.ykfdbi(108), and the loop continues.
			int branch = state + 231;
			if (branch == 0)
			{
				if (pointless_number % (ulong)kytdkl.bpqynq(3550) >= (ulong)kytdkl.bpqynq(48))
				{
					break;
				}
				state = -5;
			}
			else if (branch == 1)
			{
				state = -3;
			}
			else if (branch == 2)
			{
				if (pointless_number >= (ulong)kytdkl.bpqynq(3549))
				{
					return kytbtw<Authenticator>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
				}
				state = kytcwz.xvitcx.keuqjc(139);
			}
			else if (branch == 3)
			{
				pointless_number ^= (ulong)kytdkl.bpqynq(3551);
				break;
			}
			else
			{
				state = kytckt.ykfdbi(108);
			}
		}
		ulong reduced = pointless_number % (ulong)kytdkl.bpqynq(3552);
		int step = kytdkl.bpqynq(10);
		while (true)
		{
			step ^= kytdkl.bpqynq(2516);
			switch (step)
			{
			case 220:
				// Only this case writes Message in this method. Either return through kytbtw
				// replaces it with that method's own out value.
				Message = string.Format("Machine not licensed: {0}", pointless_number);
				step = 58;
				break;
			case 221:
				if (string.Concat(hash.ToString(), "None").ToArray()
					.Count() >= kytdkl.bpqynq(20))
				{
					return kytbtw<Authenticator>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
				}
				step = 6;
				break;
			case 222:
				// The format string comes from kytdko.bpqyoa. The resulting hash feeds the length
				// check in case 221.
				hash = reduced.ToString(kytdko.bpqyoa("", 61201)).GetHashCode();
				step = kytdkl.bpqynq(48);
				break;
			case 223:
				step = 5;
				break;
			case 224:
				return kytdkl.bpqynq(3) != 0;
			default:
				step = kytdkl.bpqynq(10);
				break;
			}
		}
	}
}
