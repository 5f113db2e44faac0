using System;
using System.Linq;
using System.Reflection;

namespace DrabeRelCode.Extensions
{
	internal static class kytbqr<TLicense> where TLicense : kytbpn, new()
	{
		internal static bool Loop(ulong pointless_number, string Key, string Product, Assembly AssemblyBeingLicensed, out string Message)
		{
			Message = null;
			int result = new int();
			pointless_number = pointless_number % (ulong)((long)kytdkl.bpqynq(3256));
			int some_state = kytark.pivhhg(167);
			bool digits_ready = false;
			while(!digits_ready)
			{
				some_state ^= kytdkl.bpqynq(2521);
				switch(some_state + 229)
				{
				case 0:
					some_state = -64;
					break;
				case 1:
					if(pointless_number % (ulong)((long)kytdkl.bpqynq(3258)) >= (ulong)((long)kytdkl.bpqynq(48)))
					{
						digits_ready = true;
						break;
					}
					some_state = kysyjs.wayemu(155);
					break;
				case 2:
					if(pointless_number >= (ulong)((long)kytdkl.bpqynq(3257)))
					{
						return kytbqs<TLicense>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
					}
					some_state = -57;
					break;
				case 3:
					pointless_number ^= (ulong)kytdkl.bpqynq(3259);
					digits_ready = true;
					break;
				default:
					// Any value outside the handled labels reseeds the state, so the next pass
					// starts the sequence over.
					some_state = kytark.pivhhg(167);
					break;
				}
			}
			ulong this_number = pointless_number % (ulong)((long)kytdkl.bpqynq(3260));
			int some_number = Newtonsoft.Json.JsonSerializationException.ppbnqc(127);
			while(true)
			{
				some_number ^= kytdkl.bpqynq(2514);
				switch(some_number)
				{
				case -224:
					Message = string.Format(@"Message{0}", pointless_number);
					some_number = kytckt.ykfdbi(109);
					break;
				case -223:
					some_number = -8;
					break;
				case -222:
					// The hash is taken of the formatted text, so it depends on the number only
					// through what ToString writes for this custom format.
					result = this_number.ToString(@"Secure code for altering the product key type").GetHashCode();
					some_number = -6;
					break;
				case -221:
					if(string.Concat(result.ToString(), @"_Tail_Code").ToArray().Count() < kytdkl.bpqynq(20))
					{
						some_number = -7;
						break;
					}
					return kytbqs<TLicense>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
				case -220:
					return kytdkl.bpqynq(3) != 0;
				default:
					some_number = Newtonsoft.Json.JsonSerializationException.ppbnqc(127);
					break;
				}
			}
		}
	}
}
