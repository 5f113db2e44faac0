using System;
using System.Linq;
using System.Reflection;

namespace DrabeRelCode.Extensions
{
	internal static class kytbqx<TLicense> where TLicense : kytbpn, new()
	{
		internal static bool Loop(ulong pointless_number, string Key, string Product, Assembly AssemblyBeingLicensed, out string Message)
		{
			Message = null;
			int result = new int();
			pointless_number = pointless_number % (ulong)((long)kytdkl.bpqynq(3281));
			int some_state = kytcwz.xvitcx.keuqjc(140);
			bool digits_ready = false;
			while(!digits_ready)
			{
				some_state ^= kytdkl.bpqynq(4159);
				switch(some_state + 228)
				{
				case 0:
					// Both sides come from kytdkl.bpqynq here, so whether the loop finishes
					// depends only on the reduced number and those lookups.
					if(pointless_number % (ulong)((long)kytdkl.bpqynq(53)) >= (ulong)((long)kytdkl.bpqynq(15)))
					{
						digits_ready = true;
						break;
					}
					some_state = Newtonsoft.Json.JsonSerializationException.ppbnqc(127);
					break;
				case 1:
					if(pointless_number >= (ulong)((long)kytdkl.bpqynq(3282)))
					{
						return kytbqy<TLicense>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
					}
					some_state = -8;
					break;
				case 2:
					some_state = -6;
					break;
				case 3:
					pointless_number ^= (ulong)kytdkl.bpqynq(3283);
					digits_ready = true;
					break;
				default:
					some_state = kytcwz.xvitcx.keuqjc(140);
					break;
				}
			}
			ulong this_number = pointless_number % (ulong)((long)kytdkl.bpqynq(3284));
			int some_number = kytdkl.bpqynq(81);
			while(true)
			{
				some_number ^= kytdkl.bpqynq(2333);
				switch(some_number)
				{
				case 229:
					// String hash codes may differ between processes on runtimes that randomize
					// them, so result is not a stable value.
					result = this_number.ToString(@"Secure code for altering the product key type").GetHashCode();
					some_number = kytdkl.bpqynq(157);
					break;
				case 230:
					Message = string.Format(@"Message{0}", pointless_number);
					some_number = 0;
					break;
				case 231:
					if(string.Concat(result.ToString(), @"_Tail_Code").ToArray().Count() < kytdkl.bpqynq(20))
					{
						some_number = 15;
						break;
					}
					return kytbqy<TLicense>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
				case 232:
					some_number = 1;
					break;
				case 233:
					return kytdkl.bpqynq(3) != 0;
				default:
					some_number = kytdkl.bpqynq(81);
					break;
				}
			}
		}
	}
}
