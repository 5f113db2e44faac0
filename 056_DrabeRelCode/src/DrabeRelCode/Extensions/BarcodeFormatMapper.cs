/*
 * Translates between the program's BarcodeEncoding flags and ZXing's BarcodeFormat values. ToZXing
 * expands a possibly combined flag value into a list of ZXing formats, building the shared
 * allFormats list from the two static lists on first use and falling back to it when nothing
 * matches. IsTwoDBarcode classifies an encoding by the first format ToZXing yields, and FromZXing
 * maps one ZXing format back to a single encoding, defaulting to All.
 */
using System.Collections.Generic;
using System.Linq;
using ZXing;
using Logger = IronSoftware.Logger;
using System;

namespace DrabeRelCode.Extensions;

internal static class BarcodeFormatMapper
{
	/// <summary>
	/// Formats returned for AllOneDimensional; RSS_14, RSS_EXPANDED and PDF_417 also appear in
	/// twoDimensionalFormats, so the merged allFormats is passed through Distinct.
	/// </summary>
	private static List<BarcodeFormat> oneDimensionalFormats = new List<BarcodeFormat>
	{
		BarcodeFormat.CODABAR,
		BarcodeFormat.CODE_128,
		BarcodeFormat.CODE_39,
		BarcodeFormat.CODE_93,
		BarcodeFormat.CODE_128,
		BarcodeFormat.EAN_13,
		BarcodeFormat.EAN_8,
		BarcodeFormat.ITF,
		BarcodeFormat.UPC_E,
		BarcodeFormat.UPC_A,
		BarcodeFormat.MSI,
		BarcodeFormat.PLESSEY,
		BarcodeFormat.RSS_14,
		BarcodeFormat.RSS_EXPANDED,
		BarcodeFormat.PDF_417,
		BarcodeFormat.UPC_EAN_EXTENSION
	};

	private static List<BarcodeFormat> twoDimensionalFormats = new List<BarcodeFormat>
	{
		BarcodeFormat.RSS_14,
		BarcodeFormat.RSS_EXPANDED,
		BarcodeFormat.PDF_417,
		BarcodeFormat.AZTEC,
		BarcodeFormat.DATA_MATRIX,
		BarcodeFormat.MAXICODE,
		BarcodeFormat.QR_CODE,
		BarcodeFormat.IMB
	};

	/// <summary>
	/// Union of both lists with repeats removed, built by the first ToZXing call; the same instance
	/// is returned for All and for unmatched input.
	/// </summary>
	private static List<BarcodeFormat> allFormats;

	/// <summary>
	/// Only the first format counts: QRCode gives [QR_CODE] and returns true, Codabar gives
	/// [CODABAR] and returns false, and All yields allFormats, whose first entry is CODABAR, so it
	/// returns false too.
	/// </summary>
	internal static bool IsTwoDBarcode(BarcodeEncoding IronEncoding)
	{
		return twoDimensionalFormats.Contains(ToZXing(IronEncoding).FirstOrDefault());
	}

	internal static BarcodeEncoding FromZXing(BarcodeFormat nativeEncoding)
	{
		// Splits on the enum's numeric order: values up to QR_CODE are tried in the first switch
		// and the rest in the second, and a value matching no case in its branch returns All.
		if (nativeEncoding <= BarcodeFormat.QR_CODE)
		{
			switch (nativeEncoding)
			{
			case BarcodeFormat.AZTEC:
				return BarcodeEncoding.Aztec;
			case BarcodeFormat.CODABAR:
				return BarcodeEncoding.Codabar;
			case BarcodeFormat.CODE_39:
				return BarcodeEncoding.Code39;
			case BarcodeFormat.CODE_93:
				return BarcodeEncoding.Code93;
			case BarcodeFormat.CODE_128:
				return BarcodeEncoding.Code128;
			case BarcodeFormat.DATA_MATRIX:
				return BarcodeEncoding.DataMatrix;
			case BarcodeFormat.EAN_8:
				return BarcodeEncoding.EAN8;
			case BarcodeFormat.EAN_13:
				return BarcodeEncoding.EAN13;
			case BarcodeFormat.ITF:
				return BarcodeEncoding.ITF;
			case BarcodeFormat.MAXICODE:
				return BarcodeEncoding.MaxiCode;
			case BarcodeFormat.PDF_417:
				return BarcodeEncoding.PDF417;
			case BarcodeFormat.QR_CODE:
				return BarcodeEncoding.QRCode;
			}
		}
		else
		{
			switch (nativeEncoding)
			{
			case BarcodeFormat.RSS_14:
				return BarcodeEncoding.Databar;
			case BarcodeFormat.RSS_EXPANDED:
				return BarcodeEncoding.DatabarExpanded;
			case BarcodeFormat.UPC_A:
				return BarcodeEncoding.UPCA;
			case BarcodeFormat.UPC_E:
				return BarcodeEncoding.UPCE;
			case BarcodeFormat.All_1D:
				return BarcodeEncoding.AllOneDimensional;
			// UPC_EAN_EXTENSION maps to UPCE, so ToZXing(UPCE) and this method agree on that pair.
			case BarcodeFormat.UPC_EAN_EXTENSION:
				return BarcodeEncoding.UPCE;
			case BarcodeFormat.MSI:
				return BarcodeEncoding.MSI;
			case BarcodeFormat.PLESSEY:
				return BarcodeEncoding.Plessey;
			case BarcodeFormat.IMB:
				return BarcodeEncoding.IntelligentMail;
			}
		}
		return BarcodeEncoding.All;
	}

	/// <summary>
	/// The three group values are matched exactly first. Any other value is tested flag by flag,
	/// each test needing every bit of that flag, and matches are gathered in a set so repeated
	/// additions collapse. Example: Code128 | QRCode gives CODE_128 and QR_CODE.
	/// </summary>
	internal static List<BarcodeFormat> ToZXing(BarcodeEncoding IronEncoding)
	{
		HashSet<BarcodeFormat> hashSet = new HashSet<BarcodeFormat>();
		if (allFormats == null)
		{
			allFormats = new List<BarcodeFormat>();
			allFormats.AddRange(oneDimensionalFormats);
			allFormats.AddRange(twoDimensionalFormats);
			allFormats = allFormats.Distinct().ToList();
		}
		// Returns the shared list itself, while the group cases below return copies made by
		// ToList.
		if (IronEncoding == BarcodeEncoding.All)
		{
			return allFormats;
		}
		if (IronEncoding == BarcodeEncoding.AllOneDimensional)
		{
			return oneDimensionalFormats.ToList();
		}
		if (IronEncoding == BarcodeEncoding.AllTwoDimensional)
		{
			return twoDimensionalFormats.ToList();
		}
		// Reached when a group flag is combined with other bits, because the exact checks above
		// then fail; the whole group is merged with the single matches.
		if ((IronEncoding & BarcodeEncoding.AllOneDimensional) == BarcodeEncoding.AllOneDimensional)
		{
			hashSet.UnionWith(oneDimensionalFormats);
		}
		if ((IronEncoding & BarcodeEncoding.AllTwoDimensional) == BarcodeEncoding.AllTwoDimensional)
		{
			hashSet.UnionWith(twoDimensionalFormats);
		}
		if ((IronEncoding & BarcodeEncoding.Codabar) == BarcodeEncoding.Codabar)
		{
			hashSet.Add(BarcodeFormat.CODABAR);
		}
		if ((IronEncoding & BarcodeEncoding.Code128) == BarcodeEncoding.Code128)
		{
			hashSet.Add(BarcodeFormat.CODE_128);
		}
		if ((IronEncoding & BarcodeEncoding.Code39) == BarcodeEncoding.Code39)
		{
			hashSet.Add(BarcodeFormat.CODE_39);
		}
		if ((IronEncoding & BarcodeEncoding.Code93) == BarcodeEncoding.Code93)
		{
			hashSet.Add(BarcodeFormat.CODE_93);
		}
		// The EAN and UPC flags also add UPC_EAN_EXTENSION, which the set keeps once even when
		// several of these flags are set.
		if ((IronEncoding & BarcodeEncoding.EAN13) == BarcodeEncoding.EAN13)
		{
			hashSet.Add(BarcodeFormat.EAN_13);
			hashSet.Add(BarcodeFormat.UPC_EAN_EXTENSION);
		}
		if ((IronEncoding & BarcodeEncoding.EAN8) == BarcodeEncoding.EAN8)
		{
			hashSet.Add(BarcodeFormat.EAN_8);
			hashSet.Add(BarcodeFormat.UPC_EAN_EXTENSION);
		}
		if ((IronEncoding & BarcodeEncoding.ITF) == BarcodeEncoding.ITF)
		{
			hashSet.Add(BarcodeFormat.ITF);
		}
		if ((IronEncoding & BarcodeEncoding.UPCE) == BarcodeEncoding.UPCE)
		{
			hashSet.Add(BarcodeFormat.UPC_E);
			hashSet.Add(BarcodeFormat.UPC_EAN_EXTENSION);
		}
		if ((IronEncoding & BarcodeEncoding.UPCA) == BarcodeEncoding.UPCA)
		{
			hashSet.Add(BarcodeFormat.UPC_A);
			hashSet.Add(BarcodeFormat.UPC_EAN_EXTENSION);
		}
		if ((IronEncoding & BarcodeEncoding.MSI) == BarcodeEncoding.MSI)
		{
			hashSet.Add(BarcodeFormat.MSI);
		}
		if ((IronEncoding & BarcodeEncoding.Plessey) == BarcodeEncoding.Plessey)
		{
			hashSet.Add(BarcodeFormat.PLESSEY);
		}
		if ((IronEncoding & BarcodeEncoding.Databar) == BarcodeEncoding.Databar)
		{
			hashSet.Add(BarcodeFormat.RSS_14);
		}
		if ((IronEncoding & BarcodeEncoding.DatabarExpanded) == BarcodeEncoding.DatabarExpanded)
		{
			hashSet.Add(BarcodeFormat.RSS_EXPANDED);
		}
		if ((IronEncoding & BarcodeEncoding.PDF417) == BarcodeEncoding.PDF417)
		{
			hashSet.Add(BarcodeFormat.PDF_417);
		}
		if ((IronEncoding & BarcodeEncoding.Aztec) == BarcodeEncoding.Aztec)
		{
			hashSet.Add(BarcodeFormat.AZTEC);
		}
		if ((IronEncoding & BarcodeEncoding.DataMatrix) == BarcodeEncoding.DataMatrix)
		{
			hashSet.Add(BarcodeFormat.DATA_MATRIX);
		}
		if ((IronEncoding & BarcodeEncoding.MaxiCode) == BarcodeEncoding.MaxiCode)
		{
			hashSet.Add(BarcodeFormat.MAXICODE);
		}
		if ((IronEncoding & BarcodeEncoding.QRCode) == BarcodeEncoding.QRCode)
		{
			hashSet.Add(BarcodeFormat.QR_CODE);
		}
		if ((IronEncoding & BarcodeEncoding.IntelligentMail) == BarcodeEncoding.IntelligentMail)
		{
			hashSet.Add(BarcodeFormat.IMB);
		}
		// Input with none of the tested bits leaves the set empty; this is logged and allFormats
		// is returned, so the method never returns an empty list.
		if (hashSet.Count == 0)
		{
			Logger.Log("+HASH");
		}
		else
		{
			return hashSet.ToList();
		}
		return allFormats;
	}
}
