/*
 * Reduces a ulong by modulo and XOR steps set by kytdkl.bpqynq lookups, then either forwards every
 * argument to kytbqq<TLicense>.Loop or returns its own flag. The first state-machine loop picks
 * between forwarding, keeping and reshaping the number. The second hashes it, may fill Message and
 * picks the outcome. Key, Product and AssemblyBeingLicensed are only passed on.
 */
using System;
using System.Linq;
using System.Reflection;

namespace DrabeRelCode.Extensions
{
	internal static class kytbqp<TLicense> where TLicense : kytbpn, new()
	{
		internal static bool Loop(ulong pointless_number, string Key, string Product, Assembly AssemblyBeingLicensed, out string Message)
		{
			Message = null;
			int result = new int();
			pointless_number = pointless_number % (ulong)((long)kytdkl.bpqynq(3247));
			int some_state = kytcwz.xvitcx.keuqjc(139);
			bool digits_ready = false;
			while(!digits_ready)
			{
				// Each pass XORs the state with a fixed lookup value, so a literal stored in a
				// case names the next case only after this step, and values that match no label
				// reseed the state.
				some_state ^= kytdkl.bpqynq(4156);
				switch(some_state + 228)
				{
				case 0:
					if(pointless_number % (ulong)((long)kytdkl.bpqynq(3249)) >= (ulong)((long)kytdkl.bpqynq(99)))
					{
						digits_ready = true;
						break;
					}
					some_state = kytckt.ykfdbi(108);
					break;
				case 1:
					if(pointless_number >= (ulong)((long)kytdkl.bpqynq(3248)))
					{
						return kytbqq<TLicense>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
					}
					some_state = -1;
					break;
				case 2:
					some_state = -3;
					break;
				case 3:
					pointless_number ^= (ulong)kytdkl.bpqynq(3250);
					digits_ready = true;
					break;
				default:
					some_state = kytcwz.xvitcx.keuqjc(139);
					break;
				}
			}
			ulong this_number = pointless_number % (ulong)((long)kytdkl.bpqynq(161));
			int some_number = kytdkl.bpqynq(48);
			while(true)
			{
				some_number ^= kytdkl.bpqynq(2516);
				switch(some_number)
				{
				case 221:
					result = this_number.ToString(@"Secure code for altering the product key type").GetHashCode();
					some_number = kytdkl.bpqynq(10);
					break;
				case 222:
					// An int prints as 1 to 11 characters, so with the 10-character suffix the
					// count lies between 11 and 21.
					if(string.Concat(result.ToString(), @"_Tail_Code").ToArray().Count() >= kytdkl.bpqynq(20))
					{
						return kytbqq<TLicense>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
					}
					some_number = 58;
					break;
				case 223:
					some_number = 5;
					break;
				case 224:
					Message = string.Format(@"Message{0}", pointless_number);
					some_number = 59;
					break;
				case 225:
					return kytdkl.bpqynq(3) != 0;
				default:
					some_number = kytdkl.bpqynq(48);
					break;
				}
			}
		}
	}
}
