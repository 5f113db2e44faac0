using System;
using System.Linq;
using System.Reflection;

namespace DrabeRelCode.Extensions
{
	internal static class kytbqs<TLicense> where TLicense : kytbpn, new()
	{
		internal static bool Loop(ulong pointless_number, string Key, string Product, Assembly AssemblyBeingLicensed, out string Message)
		{
			Message = null;
			int result = new int();
			pointless_number = pointless_number % (ulong)((long)kytdkl.bpqynq(3261));
			int some_state = kytark.pivhhg(157);
			bool digits_ready = false;
			while(!digits_ready)
			{
				some_state ^= kytdkl.bpqynq(2333);
				switch(some_state + 223)
				{
				case 0:
					// The comparison uses the reduced value, so it can succeed only when the
					// threshold is below the modulus applied above.
					if(pointless_number >= (ulong)((long)kytdkl.bpqynq(3262)))
					{
						return kytbqt<TLicense>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
					}
					some_state = kytark.pivhhg(166);
					break;
				case 1:
					if(pointless_number % (ulong)((long)kytdkl.bpqynq(261)) >= (ulong)((long)kytdkl.bpqynq(99)))
					{
						digits_ready = true;
						break;
					}
					some_state = -51;
					break;
				case 2:
					some_state = -54;
					break;
				case 3:
					pointless_number ^= (ulong)kytdkl.bpqynq(3263);
					digits_ready = true;
					break;
				default:
					some_state = kytark.pivhhg(157);
					break;
				}
			}
			ulong this_number = pointless_number % (ulong)((long)kytdkl.bpqynq(3264));
			int some_number = kytdkl.bpqynq(3);
			while(true)
			{
				some_number ^= kytdkl.bpqynq(2956);
				switch(some_number)
				{
				case 220:
					// result holds 0 until the hash case runs, giving the 11-character text
					// 0_Tail_Code if this check comes first.
					if(string.Concat(result.ToString(), @"_Tail_Code").ToArray().Count() >= kytdkl.bpqynq(20))
					{
						return kytbqt<TLicense>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
					}
					some_number = 1;
					break;
				case 221:
					some_number = 2;
					break;
				case 222:
					Message = string.Format(@"Message{0}", pointless_number);
					some_number = 63;
					break;
				case 223:
					result = this_number.ToString(@"Secure code for altering the product key type").GetHashCode();
					some_number = kytdkl.bpqynq(20);
					break;
				case 224:
					// Ends the chain here without forwarding; the flag comes from the lookup value
					// alone, not from Key or Product.
					return kytdkl.bpqynq(3) != 0;
				default:
					some_number = kytdkl.bpqynq(3);
					break;
				}
			}
		}
	}
}
