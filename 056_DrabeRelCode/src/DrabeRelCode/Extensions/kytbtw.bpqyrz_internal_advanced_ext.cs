/*
 * Third link of the chain. It reduces the number and runs the XOR-driven branch loop with offset
 * 232. It then either forwards all arguments to kytbtx<Authenticator>.Loop or runs a
 * negative-numbered switch that can set an expiry Message before returning a looked-up boolean.
 */
using System.Linq;
using System.Reflection;
namespace DrabeRelCode.Extensions;
internal static class kytbtw<Authenticator> where Authenticator : kytbpn, new()
{
	internal static bool Loop(ulong pointless_number, string Key, string Product, Assembly AssemblyBeingLicensed, out string Message)
	{
		int hash = 0;
		Message = null;
		pointless_number %= (ulong)kytdkl.bpqynq(3553);
		int state = kysyjs.wayemu(150);
		while (true)
		{
			state ^= kytdkl.bpqynq(4158);
			// Here branch 1 holds the forwarding test and branch 2 only reassigns state, so a
			// state of -231 triggers the forward.
			int branch = state + 232;
			if (branch == 0)
			{
				if (pointless_number % (ulong)kytdkl.bpqynq(261) >= (ulong)kytdkl.bpqynq(48))
				{
					break;
				}
				state = -15;
			}
			else if (branch == 1)
			{
				if (pointless_number >= (ulong)kytdkl.bpqynq(3554))
				{
					return kytbtx<Authenticator>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
				}
				state = -14;
			}
			else if (branch == 2)
			{
				state = -16;
			}
			else if (branch == 3)
			{
				pointless_number ^= (ulong)kytdkl.bpqynq(3555);
				break;
			}
			else
			{
				state = kysyjs.wayemu(150);
			}
		}
		ulong reduced = pointless_number % (ulong)kytdkl.bpqynq(3556);
		int step = kytckt.ykfdbi(101);
		while (true)
		{
			step ^= kytdkl.bpqynq(4154);
			switch (step)
			{
			case -218:
				step = kysyjs.wayemu(128);
				break;
			case -217:
				if (string.Concat(hash.ToString(), "None").ToArray()
					.Count() >= kytdkl.bpqynq(20))
				{
					return kytbtx<Authenticator>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
				}
				step = -9;
				break;
			case -216:
				// "D" with no precision writes plain digits, so 42 becomes "42" and the string's
				// length follows the size of reduced.
				hash = reduced.ToString("D").GetHashCode();
				step = -7;
				break;
			case -215:
				// The text formats the number, not a date.
				Message = string.Format("License expired on {0}", pointless_number);
				step = -12;
				break;
			case -214:
				return kytdkl.bpqynq(3) != 0;
			default:
				step = kytckt.ykfdbi(101);
				break;
			}
		}
	}
}
