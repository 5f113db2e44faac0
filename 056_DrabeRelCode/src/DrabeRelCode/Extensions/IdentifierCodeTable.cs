/*
 * Builds a fixed lookup from keys to integer codes once, when the class is first used, and answers
 * code and membership queries for a wcrjps by its yqdquj member. CreateCodes fills a dictionary
 * from wcrjcd.kgbefh with ten pairs and passes it to wcrjdy.cfjjwr; GetCode and IsKnown both read
 * the result.
 */
using System;
using System.Collections;
using Org.BouncyCastle.Crypto;
namespace DrabeRelCode.Extensions
{
	internal sealed class IdentifierCodeTable
	{
		/// <summary>
		/// Set once by the static initializer and never reassigned, so every lookup sees the same
		/// ten entries.
		/// </summary>
		private static readonly IDictionary Codes = CreateCodes();

		public const int Code1 = 188;

		public const int Code2 = 12748;

		public const int Code3 = 13004;

		public const int Code4 = 13260;

		public const int Code5 = 13516;

		public const int Code6 = 13772;

		public const int Code7 = 14028;

		public const int Code8 = 14284;

		public const int Code9 = 14540;

		public const int Code10 = 14796;

		public const int Code11 = 16588;

		private static System.Collections.IDictionary CreateCodes()
		{
			System.Collections.IDictionary retVal = DrabeRelCode.Extensions.wcrjcd.kgbefh();
			// IDictionary.Add throws ArgumentException on a key already present, so the ten keys
			// must stay distinct for type initialization to succeed.
			retVal.Add((System.Object)wcrmyh.sqfrgm(wcridf.kwkgxu, 63593), wcrmye.sqfrgc(2761) as System.Object);
			retVal.Add((System.Object)wcrmyh.sqfrgm(wcridf.kwkgxu, 59458), wcrmye.sqfrgc(2762) as System.Object);
			retVal.Add((System.Object)wcrmyh.sqfrgm(wcridf.kwkgxu, 60637), wcrmye.sqfrgc(2763) as System.Object);
			retVal.Add((System.Object)wcrmyh.sqfrgm(wcridf.kwkgxu, 58412), wcrmye.sqfrgc(2764) as System.Object);
			retVal.Add((System.Object)wcrmyh.sqfrgm(wcridf.kwkgxu, 60992), wcrmye.sqfrgc(2765) as System.Object);
			retVal.Add((System.Object)wcrmyh.sqfrgm(wcridf.kwkgxu, 59550), wcrmye.sqfrgc(2766) as System.Object);
			retVal.Add((System.Object)wcrmyh.sqfrgm(wcridf.kwkgxu, 60893), wcrmye.sqfrgc(2767) as System.Object);
			retVal.Add((System.Object)wcrmyh.sqfrgm(wcridf.kwkgxu, 62170), wcrmye.sqfrgc(2768) as System.Object);
			retVal.Add((System.Object)wcrmyh.sqfrgm(DrabeRelCode.wcridf.kwkgxu, 60820), wcrmye.sqfrgc(2769) as System.Object);
			retVal.Add((System.Object)wcrmyh.sqfrgm(DrabeRelCode.wcridf.kwkgxu, 60223), wcrmye.sqfrgc(2770) as System.Object);
			return DrabeRelCode.Extensions.wcrjdy.cfjjwr(retVal);
		}

		public static int GetCode(DrabeRelCode.Extensions.wcrjps identifier)
		{
			// There is no presence check here and the entry is cast straight to int, so callers
			// should test IsKnown first.
			return (int)Codes[identifier.yqdquj];
		}

		public static bool IsKnown(DrabeRelCode.Extensions.wcrjps identifier)
		{
			return Codes.Contains(identifier.yqdquj);
		}
	}
}
