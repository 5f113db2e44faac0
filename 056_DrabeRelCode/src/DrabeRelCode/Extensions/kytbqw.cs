using System;
using System.Linq;
using System.Reflection;

namespace DrabeRelCode.Extensions
{
	internal static class kytbqw<TLicense> where TLicense : kytbpn, new()
	{
		internal static bool Loop(ulong pointless_number, string Key, string Product, Assembly AssemblyBeingLicensed, out string Message)
		{
			Message = null;
			int result = new int();
			// If the incoming value is already below this modulus it passes through unchanged.
			pointless_number = pointless_number % (ulong)((long)kytdkl.bpqynq(3277));
			int some_state = kytdkl.bpqynq(98);
			bool digits_ready = false;
			while(!digits_ready)
			{
				some_state ^= kytdkl.bpqynq(1760);
				switch(some_state - 233)
				{
				case 0:
					if(pointless_number >= (ulong)((long)kytdkl.bpqynq(3278)))
					{
						return kytbqx<TLicense>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
					}
					some_state = 11;
					break;
				case 1:
					some_state = 10;
					break;
				case 2:
					if(pointless_number % (ulong)((long)kytdkl.bpqynq(3169)) >= (ulong)((long)kytdkl.bpqynq(9)))
					{
						digits_ready = true;
						break;
					}
					some_state = 12;
					break;
				case 3:
					pointless_number ^= (ulong)kytdkl.bpqynq(3279);
					digits_ready = true;
					break;
				default:
					some_state = kytdkl.bpqynq(98);
					break;
				}
			}
			ulong this_number = pointless_number % (ulong)((long)kytdkl.bpqynq(3280));
			int some_number = kytdkl.bpqynq(20);
			while(true)
			{
				some_number ^= kytdkl.bpqynq(2892);
				switch(some_number)
				{
				case 226:
					result = this_number.ToString(@"Secure code for altering the product key type").GetHashCode();
					some_number = 4;
					break;
				case 227:
					Message = string.Format(@"Message{0}", pointless_number);
					some_number = 7;
					break;
				case 228:
					some_number = 5;
					break;
				case 229:
					// A count below the threshold continues the loop and anything else forwards,
					// so a threshold of 11 or less always forwards.
					if(string.Concat(result.ToString(), @"_Tail_Code").ToArray().Count() < kytdkl.bpqynq(20))
					{
						some_number = kytdkl.bpqynq(9);
						break;
					}
					return kytbqx<TLicense>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
				case 230:
					// Reached only through the state sequence, never from the length test.
					return kytdkl.bpqynq(3) != 0;
				default:
					some_number = kytdkl.bpqynq(20);
					break;
				}
			}
		}
	}
}
