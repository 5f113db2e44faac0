using System;
using System.Linq;
using System.Reflection;

namespace DrabeRelCode.Extensions
{
	internal static class kytbqy<TLicense> where TLicense : kytbpn, new()
	{
		internal static bool Loop(ulong pointless_number, string Key, string Product, Assembly AssemblyBeingLicensed, out string Message)
		{
			Message = null;
			int result = new int();
			pointless_number = pointless_number % (ulong)((long)kytdkl.bpqynq(3285));
			int some_state = kytdkl.bpqynq(108);
			bool digits_ready = false;
			while(!digits_ready)
			{
				some_state ^= kytdkl.bpqynq(2519);
				// A state of 225 after the XOR selects case 1, the forward test against a lookup
				// threshold.
				switch(some_state - 224)
				{
				case 0:
					if(pointless_number % (ulong)((long)kytdkl.bpqynq(3287)) >= (ulong)((long)kytdkl.bpqynq(99)))
					{
						digits_ready = true;
						break;
					}
					some_state = 62;
					break;
				case 1:
					if(pointless_number >= (ulong)((long)kytdkl.bpqynq(3286)))
					{
						return kytbqz<TLicense>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
					}
					some_state = kytdkl.bpqynq(119);
					break;
				case 2:
					some_state = 63;
					break;
				case 3:
					pointless_number ^= (ulong)kytdkl.bpqynq(3288);
					digits_ready = true;
					break;
				default:
					some_state = kytdkl.bpqynq(108);
					break;
				}
			}
			ulong this_number = pointless_number % (ulong)((long)kytdkl.bpqynq(3289));
			int some_number = kytckt.ykfdbi(97);
			while(true)
			{
				some_number ^= kytdkl.bpqynq(3346);
				switch(some_number)
				{
				case -227:
					result = this_number.ToString(@"Secure code for altering the product key type").GetHashCode();
					some_number = kytckt.ykfdbi(104);
					break;
				case -226:
					some_number = -10;
					break;
				case -225:
					// With result at -123, the text -123_Tail_Code has 14 characters, which is
					// compared with the lookup threshold.
					if(string.Concat(result.ToString(), @"_Tail_Code").ToArray().Count() < kytdkl.bpqynq(20))
					{
						some_number = -56;
						break;
					}
					return kytbqz<TLicense>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
				case -224:
					// Message is overwritten on every pass through this case, so the last
					// formatted value wins.
					Message = string.Format(@"Message{0}", pointless_number);
					some_number = -55;
					break;
				case -223:
					return kytdkl.bpqynq(3) != 0;
				default:
					some_number = kytckt.ykfdbi(97);
					break;
				}
			}
		}
	}
}
