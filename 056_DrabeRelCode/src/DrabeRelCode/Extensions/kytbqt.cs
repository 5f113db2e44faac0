using System;
using System.Linq;
using System.Reflection;

namespace DrabeRelCode.Extensions
{
	internal static class kytbqt<TLicense> where TLicense : kytbpn, new()
	{
		internal static bool Loop(ulong pointless_number, string Key, string Product, Assembly AssemblyBeingLicensed, out string Message)
		{
			Message = null;
			int result = new int();
			pointless_number = pointless_number % (ulong)((long)kytdkl.bpqynq(3265));
			int some_state = kytark.pivhhg(167);
			bool digits_ready = false;
			while(!digits_ready)
			{
				some_state ^= kytdkl.bpqynq(2956);
				switch(some_state + 232)
				{
				case 0:
					some_state = -57;
					break;
				case 1:
					if(pointless_number >= (ulong)((long)kytdkl.bpqynq(3189)))
					{
						return kytbqu<TLicense>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
					}
					some_state = kysyjs.wayemu(155);
					break;
				case 2:
					if(pointless_number % (ulong)((long)kytdkl.bpqynq(3266)) >= (ulong)((long)kytdkl.bpqynq(99)))
					{
						digits_ready = true;
						break;
					}
					some_state = -60;
					break;
				case 3:
					// The lookup int is cast straight to ulong, so a negative value sign-extends
					// and flips the high bits of the number.
					pointless_number ^= (ulong)kytdkl.bpqynq(3267);
					digits_ready = true;
					break;
				default:
					some_state = kytark.pivhhg(167);
					break;
				}
			}
			ulong this_number = pointless_number % (ulong)((long)kytdkl.bpqynq(3268));
			int some_number = kytcwz.xvitcx.keuqjc(140);
			while(true)
			{
				some_number ^= kytdkl.bpqynq(2956);
				switch(some_number)
				{
				case -218:
					result = this_number.ToString(@"Secure code for altering the product key type").GetHashCode();
					some_number = -9;
					break;
				case -217:
					Message = string.Format(@"Message{0}", pointless_number);
					some_number = kytckt.ykfdbi(97);
					break;
				case -216:
					// The concatenated text holds 11 to 21 characters; for example -5 gives
					// -5_Tail_Code of 12, so the threshold decides whether this stage forwards.
					if(string.Concat(result.ToString(), @"_Tail_Code").ToArray().Count() < kytdkl.bpqynq(20))
					{
						some_number = -8;
						break;
					}
					return kytbqu<TLicense>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
				case -215:
					some_number = -10;
					break;
				case -214:
					// A caller gets this flag only when no forwarding case ran first.
					return kytdkl.bpqynq(3) != 0;
				default:
					some_number = kytcwz.xvitcx.keuqjc(140);
					break;
				}
			}
		}
	}
}
