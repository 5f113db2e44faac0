using System;
using System.Linq;
using System.Reflection;

namespace DrabeRelCode.Extensions
{
	internal static class kytbqv<TLicense> where TLicense : kytbpn, new()
	{
		internal static bool Loop(ulong pointless_number, string Key, string Product, Assembly AssemblyBeingLicensed, out string Message)
		{
			Message = null;
			int result = new int();
			pointless_number = pointless_number % (ulong)((long)kytdkl.bpqynq(3273));
			int some_state = kytdkl.bpqynq(119);
			bool digits_ready = false;
			while(!digits_ready)
			{
				some_state ^= kytdkl.bpqynq(4155);
				// For example, a state of 226 after the XOR selects case 2, the remainder test.
				switch(some_state - 224)
				{
				case 0:
					some_state = 60;
					break;
				case 1:
					if(pointless_number >= (ulong)((long)kytdkl.bpqynq(3274)))
					{
						return kytbqw<TLicense>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
					}
					some_state = 62;
					break;
				case 2:
					// Finishing here keeps pointless_number unchanged, while case 3 alters it by
					// XOR before finishing.
					if(pointless_number % (ulong)((long)kytdkl.bpqynq(3237)) >= (ulong)((long)kytdkl.bpqynq(98)))
					{
						digits_ready = true;
						break;
					}
					some_state = kytdkl.bpqynq(182);
					break;
				case 3:
					pointless_number ^= (ulong)kytdkl.bpqynq(3275);
					digits_ready = true;
					break;
				default:
					some_state = kytdkl.bpqynq(119);
					break;
				}
			}
			ulong this_number = pointless_number % (ulong)((long)kytdkl.bpqynq(3276));
			int some_number = kytdkl.bpqynq(20);
			while(true)
			{
				some_number ^= kytdkl.bpqynq(4155);
				switch(some_number)
				{
				case 221:
					// Forwarding passes the number as it left the first loop, not this_number.
					if(string.Concat(result.ToString(), @"_Tail_Code").ToArray().Count() >= kytdkl.bpqynq(20))
					{
						return kytbqw<TLicense>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
					}
					some_number = 60;
					break;
				case 222:
					some_number = 2;
					break;
				case 223:
					result = this_number.ToString(@"Secure code for altering the product key type").GetHashCode();
					some_number = 1;
					break;
				case 224:
					Message = string.Format(@"Message{0}", pointless_number);
					some_number = 61;
					break;
				case 225:
					return kytdkl.bpqynq(3) != 0;
				default:
					some_number = kytdkl.bpqynq(20);
					break;
				}
			}
		}
	}
}
