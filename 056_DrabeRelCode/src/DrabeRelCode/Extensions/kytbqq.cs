using System;
using System.Linq;
using System.Reflection;

namespace DrabeRelCode.Extensions
{
	internal static class kytbqq<TLicense> where TLicense : kytbpn, new()
	{
		internal static bool Loop(ulong pointless_number, string Key, string Product, Assembly AssemblyBeingLicensed, out string Message)
		{
			Message = null;
			int result = new int();
			// A zero divisor throws DivideByZeroException. In an unchecked context the int is
			// widened through long, so a negative lookup value becomes a very large ulong divisor.
			pointless_number = pointless_number % (ulong)((long)kytdkl.bpqynq(3251));
			int some_state = kytdkl.bpqynq(48);
			bool digits_ready = false;
			while(!digits_ready)
			{
				some_state ^= kytdkl.bpqynq(2512);
				switch(some_state - 223)
				{
				case 0:
					if(pointless_number >= (ulong)((long)kytdkl.bpqynq(3252)))
					{
						return kytbqr<TLicense>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
					}
					some_state = 56;
					break;
				case 1:
					if(pointless_number % (ulong)((long)kytdkl.bpqynq(3253)) >= (ulong)((long)kytdkl.bpqynq(4)))
					{
						digits_ready = true;
						break;
					}
					some_state = 58;
					break;
				case 2:
					some_state = 57;
					break;
				case 3:
					pointless_number ^= (ulong)kytdkl.bpqynq(3254);
					digits_ready = true;
					break;
				default:
					some_state = kytdkl.bpqynq(48);
					break;
				}
			}
			ulong this_number = pointless_number % (ulong)((long)kytdkl.bpqynq(3255));
			int some_number = kytdkl.bpqynq(183);
			while(true)
			{
				some_number ^= kytdkl.bpqynq(3134);
				switch(some_number)
				{
				case 219:
					Message = string.Format(@"Message{0}", pointless_number);
					some_number = 56;
					break;
				case 220:
					result = this_number.ToString(@"Secure code for altering the product key type").GetHashCode();
					some_number = 57;
					break;
				case 221:
					some_number = 58;
					break;
				case 222:
					if(string.Concat(result.ToString(), @"_Tail_Code").ToArray().Count() < kytdkl.bpqynq(20))
					{
						some_number = 60;
						break;
					}
					// Reaching here means the count met the threshold, and Message becomes
					// whatever the next stage writes.
					return kytbqr<TLicense>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
				case 223:
					return kytdkl.bpqynq(3) != 0;
				default:
					some_number = kytdkl.bpqynq(183);
					break;
				}
			}
		}
	}
}
