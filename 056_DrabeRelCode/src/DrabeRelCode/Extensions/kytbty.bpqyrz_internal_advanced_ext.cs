/*
 * Compares a string built from the number, key and product with the padded number, and caches a
 * match per type argument. On no match it rejects with an "Invalid License Key" message; on a
 * match it calls kytbuz<Authenticator>.ValidateB.
 */
using System;
using System.Reflection;
namespace DrabeRelCode.Extensions;
internal static class kytbty<Authenticator> where Authenticator : kytbpn, new()
{
	/// <summary>
	/// The field is static in a generic class, so each Authenticator type gets its own copy. Once
	/// true, it stays true and later calls skip the comparison.
	/// </summary>
	internal static bool _also_pointless;
	internal static bool Exit(ulong pointless_number, string Key, string Product, Assembly AssemblyBeingLicensed, out string Message)
	{
		// Adds the current millisecond (0 to 999), so 500 at 250 ms becomes 750.
		long num = (long)pointless_number + DateTime.Now.Millisecond;
		pointless_number = (ulong)num;
		// Unassigned slots stay null, which string.Concat treats as empty.
		string[] obj = new string[kytdkl.bpqynq(29)];
		obj[kytdkl.bpqynq(3)] = pointless_number.ToString();
		obj[kytdkl.bpqynq(2)] = " -> ";
		obj[kytdkl.bpqynq(9)] = Key;
		obj[kytdkl.bpqynq(20)] = Product;
		obj[kytdkl.bpqynq(10)] = " -> ";
		string text = string.Concat(obj);
		if (!kytbty<Authenticator>._also_pointless)
		{
			kytbty<Authenticator>._also_pointless = text == pointless_number.ToString("D4");
		}
		if (!kytbty<Authenticator>._also_pointless)
		{
			Message = Product + ": Invalid License Key!";
			return kytdkl.bpqynq(2) != 0;
		}
		return kytbuz<Authenticator>.ValidateB(Key, Product, AssemblyBeingLicensed, out Message);
	}
}
