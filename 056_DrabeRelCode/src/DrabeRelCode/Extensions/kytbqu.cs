using System;
using System.Linq;
using System.Reflection;

namespace DrabeRelCode.Extensions
{
	internal static class kytbqu<TLicense> where TLicense : kytbpn, new()
	{
		internal static bool Loop(ulong pointless_number, string Key, string Product, Assembly AssemblyBeingLicensed, out string Message)
		{
			Message = null;
			int result = new int();
			pointless_number = pointless_number % (ulong)((long)kytdkl.bpqynq(3269));
			int some_state = kytdkl.bpqynq(117);
			bool digits_ready = false;
			while(!digits_ready)
			{
				some_state ^= kytdkl.bpqynq(2514);
				// Subtracting 234 maps the XORed state onto labels 0 to 3; a state of 236 after
				// the XOR runs case 2, the remainder test.
				switch(some_state - 234)
				{
				case 0:
					if(pointless_number >= (ulong)((long)kytdkl.bpqynq(3270)))
					{
						return kytbqv<TLicense>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
					}
					some_state = kytdkl.bpqynq(164);
					break;
				case 1:
					some_state = 50;
					break;
				case 2:
					if(pointless_number % (ulong)((long)kytdkl.bpqynq(3232)) >= (ulong)((long)kytdkl.bpqynq(99)))
					{
						digits_ready = true;
						break;
					}
					some_state = 52;
					break;
				case 3:
					pointless_number ^= (ulong)kytdkl.bpqynq(3271);
					digits_ready = true;
					break;
				default:
					some_state = kytdkl.bpqynq(117);
					break;
				}
			}
			// this_number feeds only the hash below, while pointless_number keeps its own value.
			ulong this_number = pointless_number % (ulong)((long)kytdkl.bpqynq(3272));
			int some_number = kytdkl.bpqynq(20);
			while(true)
			{
				some_number ^= kytdkl.bpqynq(3134);
				switch(some_number)
				{
				case 227:
					if(string.Concat(result.ToString(), @"_Tail_Code").ToArray().Count() >= kytdkl.bpqynq(20))
					{
						return kytbqv<TLicense>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
					}
					some_number = 2;
					break;
				case 228:
					result = this_number.ToString(@"Secure code for altering the product key type").GetHashCode();
					some_number = 4;
					break;
				case 229:
					// pointless_number is written in plain decimal after the word Message, such as
					// Message7.
					Message = string.Format(@"Message{0}", pointless_number);
					some_number = 0;
					break;
				case 230:
					some_number = 1;
					break;
				case 231:
					// Returns a flag taken solely from a lookup value.
					return kytdkl.bpqynq(3) != 0;
				default:
					some_number = kytdkl.bpqynq(20);
					break;
				}
			}
		}
	}
}
