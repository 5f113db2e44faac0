/*
 * Reduces the number, then runs two state-machine loops. Each loop ends by returning a looked-up
 * boolean or by passing every argument unchanged to kytbtv<Authenticator>.Loop, the next link of a
 * chain that ends in kytbty.Exit.
 */
using System.Linq;
using System.Reflection;
namespace DrabeRelCode.Extensions;
internal static class kytbtu<Authenticator> where Authenticator : kytbpn, new()
{
	internal static bool Loop(ulong pointless_number, string Key, string Product, Assembly AssemblyBeingLicensed, out string Message)
	{
		int hash = 0;
		Message = null;
		pointless_number %= (ulong)kytdkl.bpqynq(3543);
		int state = kytcwz.xvitcx.keuqjc(139);
		while (true)
		{
			state ^= kytdkl.bpqynq(2514);
			// The branch is the XORed state plus 219, so a case runs only when the state lands on
			// -219 to -216. Any other value falls to the else and restarts from the initial state.
			int branch = state + 219;
			if (branch == 0)
			{
				if (pointless_number % (ulong)kytdkl.bpqynq(3545) >= (ulong)kytdkl.bpqynq(63))
				{
					break;
				}
				state = -15;
			}
			else if (branch == 1)
			{
				state = -1;
			}
			else if (branch == 2)
			{
				if (pointless_number >= (ulong)kytdkl.bpqynq(3544))
				{
					return kytbtv<Authenticator>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
				}
				state = -4;
			}
			else if (branch == 3)
			{
				pointless_number ^= (ulong)kytdkl.bpqynq(3546);
				break;
			}
			else
			{
				state = kytcwz.xvitcx.keuqjc(139);
			}
		}
		ulong reduced = pointless_number % (ulong)kytdkl.bpqynq(3547);
		int step = kytdkl.bpqynq(20);
		while (true)
		{
			step ^= kytdkl.bpqynq(3346);
			switch (step)
			{
			case 232:
				Message = string.Format("{0} integer exceeds limit of byte[] in given LicenseKey", pointless_number);
				step = 4;
				break;
			case 233:
				// The length is hash.ToString() plus the four characters of "None". For example, a
				// hash of -1234 gives "-1234None", nine characters, which is compared against a
				// looked-up threshold.
				if (string.Concat(hash.ToString(), "None").ToArray()
					.Count() >= kytdkl.bpqynq(20))
				{
					return kytbtv<Authenticator>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
				}
				step = 0;
				break;
			case 234:
				step = 2;
				break;
			case 235:
				// "D4" pads to at least four digits, so 7 becomes "0007" before it is hashed.
				hash = reduced.ToString("D4").GetHashCode();
				step = kytdkl.bpqynq(2);
				break;
			case 236:
				return kytdkl.bpqynq(3) != 0;
			default:
				step = kytdkl.bpqynq(20);
				break;
			}
		}
	}
}
