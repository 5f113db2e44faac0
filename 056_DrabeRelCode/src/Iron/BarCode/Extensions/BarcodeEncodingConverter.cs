/*
 * Translates encoding values between the BarcodeEncoding and BarcodeWriterEncoding enums, plain
 * int codes (called native here) and the ZXing.cmf reader format. Four static dictionaries hold
 * the mappings. Two forward tables back ToNativeFlags and ToNativeWriterValue, and two reverse
 * tables back FromNativeValue and FromNativeWriterValue. ToNativeFlags treats its input as a set
 * of bits, while ToReaderFormat accepts only one exact value. Unknown values end in
 * DrabeRelCodeNativeException or DrabeRelCodeException, except in ToNativeWriterValue, where the
 * dictionary indexer throws KeyNotFoundException.
 */
using System.Collections.Generic;
using DrabeRelCode;
using DrabeRelCode.Exceptions;

namespace Iron.BarCode.Extensions;

internal static class BarcodeEncodingConverter
{
	/// <summary>
	/// Masks the encoding with kwbmit(83) and compares the result against kwbmit(1). Both sides are
	/// cast to uint, so the comparison is unsigned and a masked result with the top bit set still
	/// counts as greater.
	/// </summary>
	internal static bool IntersectsFirstGroup(BarcodeEncoding encoding)
	{
		return (uint)((int)encoding & psscfa.kwbmit(83)) > (uint)psscfa.kwbmit(1);
	}

	/// <summary>
	/// Same test as IntersectsFirstGroup, but using the kwbmit(82) mask.
	/// </summary>
	internal static bool IntersectsSecondGroup(BarcodeEncoding encoding)
	{
		return (uint)((int)encoding & psscfa.kwbmit(82)) > (uint)psscfa.kwbmit(1);
	}

	/// <summary>
	/// Builds the int code for a possibly combined encoding. The result starts from kwbmit(1), and
	/// each flag in singleFlags that shares a bit with the input ORs in its EncodingToNative value.
	/// Input bits not covered by any listed flag add nothing, and the kwbmit(83), kwbmit(82) and
	/// kwbmit(81) entries of EncodingToNative are never read here.
	/// </summary>
	internal static int ToNativeFlags(BarcodeEncoding barcodeEncoding)
	{
		int num = psscfa.kwbmit(1);
		// Every flag in this list is also a key of EncodingToNative, so the lookup below cannot
		// miss; a new flag has to be added in both places. For kwbmit(58), kwbmit(57), kwbmit(75)
		// and kwbmit(59), the table value uses a different kwbmit argument than the key.
		int[] singleFlags = new int[]
		{
			psscfa.kwbmit(0),
			psscfa.kwbmit(2),
			psscfa.kwbmit(3),
			psscfa.kwbmit(19),
			psscfa.kwbmit(20),
			psscfa.kwbmit(17),
			psscfa.kwbmit(28),
			psscfa.kwbmit(5),
			psscfa.kwbmit(14),
			psscfa.kwbmit(51),
			psscfa.kwbmit(56),
			psscfa.kwbmit(48),
			psscfa.kwbmit(47),
			psscfa.kwbmit(6),
			psscfa.kwbmit(10),
			psscfa.kwbmit(53),
			psscfa.kwbmit(49),
			psscfa.kwbmit(50),
			psscfa.kwbmit(58),
			psscfa.kwbmit(57),
			psscfa.kwbmit(75),
			psscfa.kwbmit(59)
		};
		foreach (int flag in singleFlags)
		{
			// Any shared bit is enough, so an input that overlaps only part of a multi-bit flag
			// still pulls in that flag's code.
			if (((int)barcodeEncoding & flag) != 0)
			{
				num |= EncodingToNative[(BarcodeEncoding)flag];
			}
		}
		return num;
	}

	/// <summary>
	/// Indexes the dictionary with no ContainsKey guard, so a value missing from
	/// WriterEncodingToNative raises KeyNotFoundException rather than the library's own exception.
	/// </summary>
	internal static int ToNativeWriterValue(BarcodeWriterEncoding encoding)
	{
		return WriterEncodingToNative[encoding];
	}

	/// <summary>
	/// Native codes with no entry throw DrabeRelCodeNativeException rather than returning a default
	/// flag.
	/// </summary>
	internal static BarcodeEncoding FromNativeValue(int encoding)
	{
		// Checking ContainsKey first turns an unknown code into the library exception. The keys
		// kwbmit(83), kwbmit(82) and kwbmit(81) of EncodingToNative have no reverse entry in
		// NativeToEncoding, so those codes are not found here.
		if (!NativeToEncoding.ContainsKey(encoding))
		{
			throw new DrabeRelCodeNativeException(psscez.kwbmiq(26262));
		}
		return NativeToEncoding[encoding];
	}

	/// <summary>
	/// Writer-side counterpart of FromNativeValue, backed by NativeToWriterEncoding, with the same
	/// check-then-index steps and its own message.
	/// </summary>
	internal static BarcodeWriterEncoding FromNativeWriterValue(int encoding)
	{
		if (!NativeToWriterEncoding.ContainsKey(encoding))
		{
			throw new DrabeRelCodeNativeException(psscez.kwbmiq(26273));
		}
		return NativeToWriterEncoding[encoding];
	}

	/// <summary>
	/// Unlike ToNativeFlags, this tests the whole value for equality, so an encoding with more than
	/// one flag set matches no branch and throws. The first matching branch wins. Several branches
	/// return a different kwbmit argument: for example, an input equal to kwbmit(5) returns the
	/// ZXing.cmf cast of kwbmit(17). No branch compares against kwbmit(49), kwbmit(50), kwbmit(58),
	/// kwbmit(57) or kwbmit(75), so those inputs fall through to the exception.
	/// </summary>
	internal static ZXing.cmf ToReaderFormat(BarcodeEncoding encoding)
	{
		int value = (int)encoding;
		if (value == psscfa.kwbmit(0))
		{
			return (ZXing.cmf)psscfa.kwbmit(0);
		}
		if (value == psscfa.kwbmit(2))
		{
			return (ZXing.cmf)psscfa.kwbmit(2);
		}
		if (value == psscfa.kwbmit(3))
		{
			return (ZXing.cmf)psscfa.kwbmit(3);
		}
		if (value == psscfa.kwbmit(19))
		{
			return (ZXing.cmf)psscfa.kwbmit(19);
		}
		if (value == psscfa.kwbmit(20))
		{
			return (ZXing.cmf)psscfa.kwbmit(20);
		}
		if (value == psscfa.kwbmit(17))
		{
			return (ZXing.cmf)psscfa.kwbmit(47);
		}
		if (value == psscfa.kwbmit(28))
		{
			return (ZXing.cmf)psscfa.kwbmit(6);
		}
		if (value == psscfa.kwbmit(5))
		{
			return (ZXing.cmf)psscfa.kwbmit(17);
		}
		if (value == psscfa.kwbmit(14))
		{
			return (ZXing.cmf)psscfa.kwbmit(28);
		}
		if (value == psscfa.kwbmit(51))
		{
			return (ZXing.cmf)psscfa.kwbmit(5);
		}
		if (value == psscfa.kwbmit(56))
		{
			return (ZXing.cmf)psscfa.kwbmit(14);
		}
		if (value == psscfa.kwbmit(48))
		{
			return (ZXing.cmf)psscfa.kwbmit(51);
		}
		if (value == psscfa.kwbmit(47))
		{
			return (ZXing.cmf)psscfa.kwbmit(56);
		}
		if (value == psscfa.kwbmit(6))
		{
			return (ZXing.cmf)psscfa.kwbmit(48);
		}
		if (value == psscfa.kwbmit(10))
		{
			return (ZXing.cmf)psscfa.kwbmit(10);
		}
		if (value == psscfa.kwbmit(53))
		{
			return (ZXing.cmf)psscfa.kwbmit(53);
		}
		if (value == psscfa.kwbmit(59))
		{
			return (ZXing.cmf)psscfa.kwbmit(20);
		}
		throw new DrabeRelCodeException(psscez.kwbmiq(26220));
	}

	/// <summary>
	/// Forward table from BarcodeEncoding to int code. Besides the single flags, it holds kwbmit(1)
	/// and the kwbmit(83), kwbmit(82) and kwbmit(81) keys, which only a direct lookup would use.
	/// Its last four single-flag entries map each key to the next key in this listing: kwbmit(58)
	/// to kwbmit(57), kwbmit(57) to kwbmit(75), kwbmit(75) to kwbmit(59), and kwbmit(59) to
	/// kwbmit(20).
	/// </summary>
	internal static Dictionary<BarcodeEncoding, int> EncodingToNative = new Dictionary<BarcodeEncoding, int>
	{
		{ (BarcodeEncoding)psscfa.kwbmit(1), psscfa.kwbmit(1) },
		{ (BarcodeEncoding)psscfa.kwbmit(0), psscfa.kwbmit(0) },
		{ (BarcodeEncoding)psscfa.kwbmit(2), psscfa.kwbmit(2) },
		{ (BarcodeEncoding)psscfa.kwbmit(3), psscfa.kwbmit(3) },
		{ (BarcodeEncoding)psscfa.kwbmit(19), psscfa.kwbmit(19) },
		{ (BarcodeEncoding)psscfa.kwbmit(20), psscfa.kwbmit(20) },
		{ (BarcodeEncoding)psscfa.kwbmit(17), psscfa.kwbmit(17) },
		{ (BarcodeEncoding)psscfa.kwbmit(28), psscfa.kwbmit(28) },
		{ (BarcodeEncoding)psscfa.kwbmit(5), psscfa.kwbmit(5) },
		{ (BarcodeEncoding)psscfa.kwbmit(14), psscfa.kwbmit(14) },
		{ (BarcodeEncoding)psscfa.kwbmit(51), psscfa.kwbmit(51) },
		{ (BarcodeEncoding)psscfa.kwbmit(56), psscfa.kwbmit(56) },
		{ (BarcodeEncoding)psscfa.kwbmit(48), psscfa.kwbmit(48) },
		{ (BarcodeEncoding)psscfa.kwbmit(47), psscfa.kwbmit(47) },
		{ (BarcodeEncoding)psscfa.kwbmit(6), psscfa.kwbmit(6) },
		{ (BarcodeEncoding)psscfa.kwbmit(10), psscfa.kwbmit(10) },
		{ (BarcodeEncoding)psscfa.kwbmit(53), psscfa.kwbmit(53) },
		{ (BarcodeEncoding)psscfa.kwbmit(49), psscfa.kwbmit(49) },
		{ (BarcodeEncoding)psscfa.kwbmit(50), psscfa.kwbmit(50) },
		{ (BarcodeEncoding)psscfa.kwbmit(58), psscfa.kwbmit(57) },
		{ (BarcodeEncoding)psscfa.kwbmit(57), psscfa.kwbmit(75) },
		{ (BarcodeEncoding)psscfa.kwbmit(75), psscfa.kwbmit(59) },
		{ (BarcodeEncoding)psscfa.kwbmit(59), psscfa.kwbmit(20) },
		{ (BarcodeEncoding)psscfa.kwbmit(83), psscfa.kwbmit(83) },
		{ (BarcodeEncoding)psscfa.kwbmit(82), psscfa.kwbmit(82) },
		{ (BarcodeEncoding)psscfa.kwbmit(81), psscfa.kwbmit(81) }
	};

	/// <summary>
	/// Same key-to-value pairs as the single-flag part of EncodingToNative, but keyed by
	/// BarcodeWriterEncoding, with no kwbmit(1) entry and no group entries.
	/// </summary>
	internal static Dictionary<BarcodeWriterEncoding, int> WriterEncodingToNative = new Dictionary<BarcodeWriterEncoding, int>
	{
		{ (BarcodeWriterEncoding)psscfa.kwbmit(0), psscfa.kwbmit(0) },
		{ (BarcodeWriterEncoding)psscfa.kwbmit(2), psscfa.kwbmit(2) },
		{ (BarcodeWriterEncoding)psscfa.kwbmit(3), psscfa.kwbmit(3) },
		{ (BarcodeWriterEncoding)psscfa.kwbmit(19), psscfa.kwbmit(19) },
		{ (BarcodeWriterEncoding)psscfa.kwbmit(20), psscfa.kwbmit(20) },
		{ (BarcodeWriterEncoding)psscfa.kwbmit(17), psscfa.kwbmit(17) },
		{ (BarcodeWriterEncoding)psscfa.kwbmit(28), psscfa.kwbmit(28) },
		{ (BarcodeWriterEncoding)psscfa.kwbmit(5), psscfa.kwbmit(5) },
		{ (BarcodeWriterEncoding)psscfa.kwbmit(14), psscfa.kwbmit(14) },
		{ (BarcodeWriterEncoding)psscfa.kwbmit(51), psscfa.kwbmit(51) },
		{ (BarcodeWriterEncoding)psscfa.kwbmit(56), psscfa.kwbmit(56) },
		{ (BarcodeWriterEncoding)psscfa.kwbmit(48), psscfa.kwbmit(48) },
		{ (BarcodeWriterEncoding)psscfa.kwbmit(47), psscfa.kwbmit(47) },
		{ (BarcodeWriterEncoding)psscfa.kwbmit(6), psscfa.kwbmit(6) },
		{ (BarcodeWriterEncoding)psscfa.kwbmit(10), psscfa.kwbmit(10) },
		{ (BarcodeWriterEncoding)psscfa.kwbmit(53), psscfa.kwbmit(53) },
		{ (BarcodeWriterEncoding)psscfa.kwbmit(49), psscfa.kwbmit(49) },
		{ (BarcodeWriterEncoding)psscfa.kwbmit(50), psscfa.kwbmit(50) },
		{ (BarcodeWriterEncoding)psscfa.kwbmit(58), psscfa.kwbmit(57) },
		{ (BarcodeWriterEncoding)psscfa.kwbmit(57), psscfa.kwbmit(75) },
		{ (BarcodeWriterEncoding)psscfa.kwbmit(75), psscfa.kwbmit(59) },
		{ (BarcodeWriterEncoding)psscfa.kwbmit(59), psscfa.kwbmit(20) }
	};

	/// <summary>
	/// Reverses the single-flag part of EncodingToNative plus its kwbmit(1) entry, undoing the
	/// shifted pairs; for example, code kwbmit(57) maps back to encoding kwbmit(58). It has no
	/// entries for the kwbmit(83), kwbmit(82) or kwbmit(81) keys.
	/// </summary>
	internal static Dictionary<int, BarcodeEncoding> NativeToEncoding = new Dictionary<int, BarcodeEncoding>
	{
		{ psscfa.kwbmit(1), (BarcodeEncoding)psscfa.kwbmit(1) },
		{ psscfa.kwbmit(0), (BarcodeEncoding)psscfa.kwbmit(0) },
		{ psscfa.kwbmit(2), (BarcodeEncoding)psscfa.kwbmit(2) },
		{ psscfa.kwbmit(3), (BarcodeEncoding)psscfa.kwbmit(3) },
		{ psscfa.kwbmit(19), (BarcodeEncoding)psscfa.kwbmit(19) },
		{ psscfa.kwbmit(20), (BarcodeEncoding)psscfa.kwbmit(20) },
		{ psscfa.kwbmit(17), (BarcodeEncoding)psscfa.kwbmit(17) },
		{ psscfa.kwbmit(28), (BarcodeEncoding)psscfa.kwbmit(28) },
		{ psscfa.kwbmit(5), (BarcodeEncoding)psscfa.kwbmit(5) },
		{ psscfa.kwbmit(14), (BarcodeEncoding)psscfa.kwbmit(14) },
		{ psscfa.kwbmit(51), (BarcodeEncoding)psscfa.kwbmit(51) },
		{ psscfa.kwbmit(56), (BarcodeEncoding)psscfa.kwbmit(56) },
		{ psscfa.kwbmit(48), (BarcodeEncoding)psscfa.kwbmit(48) },
		{ psscfa.kwbmit(47), (BarcodeEncoding)psscfa.kwbmit(47) },
		{ psscfa.kwbmit(6), (BarcodeEncoding)psscfa.kwbmit(6) },
		{ psscfa.kwbmit(10), (BarcodeEncoding)psscfa.kwbmit(10) },
		{ psscfa.kwbmit(53), (BarcodeEncoding)psscfa.kwbmit(53) },
		{ psscfa.kwbmit(49), (BarcodeEncoding)psscfa.kwbmit(49) },
		{ psscfa.kwbmit(50), (BarcodeEncoding)psscfa.kwbmit(50) },
		{ psscfa.kwbmit(57), (BarcodeEncoding)psscfa.kwbmit(58) },
		{ psscfa.kwbmit(75), (BarcodeEncoding)psscfa.kwbmit(57) },
		{ psscfa.kwbmit(59), (BarcodeEncoding)psscfa.kwbmit(75) }
	};

	/// <summary>
	/// Reverses WriterEncodingToNative in the same way NativeToEncoding reverses EncodingToNative,
	/// but with no kwbmit(1) entry.
	/// </summary>
	internal static Dictionary<int, BarcodeWriterEncoding> NativeToWriterEncoding = new Dictionary<int, BarcodeWriterEncoding>
	{
		{ psscfa.kwbmit(0), (BarcodeWriterEncoding)psscfa.kwbmit(0) },
		{ psscfa.kwbmit(2), (BarcodeWriterEncoding)psscfa.kwbmit(2) },
		{ psscfa.kwbmit(3), (BarcodeWriterEncoding)psscfa.kwbmit(3) },
		{ psscfa.kwbmit(19), (BarcodeWriterEncoding)psscfa.kwbmit(19) },
		{ psscfa.kwbmit(20), (BarcodeWriterEncoding)psscfa.kwbmit(20) },
		{ psscfa.kwbmit(17), (BarcodeWriterEncoding)psscfa.kwbmit(17) },
		{ psscfa.kwbmit(28), (BarcodeWriterEncoding)psscfa.kwbmit(28) },
		{ psscfa.kwbmit(5), (BarcodeWriterEncoding)psscfa.kwbmit(5) },
		{ psscfa.kwbmit(14), (BarcodeWriterEncoding)psscfa.kwbmit(14) },
		{ psscfa.kwbmit(51), (BarcodeWriterEncoding)psscfa.kwbmit(51) },
		{ psscfa.kwbmit(56), (BarcodeWriterEncoding)psscfa.kwbmit(56) },
		{ psscfa.kwbmit(48), (BarcodeWriterEncoding)psscfa.kwbmit(48) },
		{ psscfa.kwbmit(47), (BarcodeWriterEncoding)psscfa.kwbmit(47) },
		{ psscfa.kwbmit(6), (BarcodeWriterEncoding)psscfa.kwbmit(6) },
		{ psscfa.kwbmit(10), (BarcodeWriterEncoding)psscfa.kwbmit(10) },
		{ psscfa.kwbmit(53), (BarcodeWriterEncoding)psscfa.kwbmit(53) },
		{ psscfa.kwbmit(49), (BarcodeWriterEncoding)psscfa.kwbmit(49) },
		{ psscfa.kwbmit(50), (BarcodeWriterEncoding)psscfa.kwbmit(50) },
		{ psscfa.kwbmit(57), (BarcodeWriterEncoding)psscfa.kwbmit(58) },
		{ psscfa.kwbmit(75), (BarcodeWriterEncoding)psscfa.kwbmit(57) },
		{ psscfa.kwbmit(59), (BarcodeWriterEncoding)psscfa.kwbmit(75) }
	};
}
