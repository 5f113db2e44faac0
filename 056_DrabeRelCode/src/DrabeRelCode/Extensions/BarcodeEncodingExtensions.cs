/*
 * Turns the library's flag enum BarcodeEncoding into the ZXing BarcodeFormat list that the decoder
 * is limited to. Each flag set in the value adds its ZXing formats, and the group flags add a
 * whole cached list. A HashSet removes duplicates before the result is returned as a new list. A
 * zero value selects the combined list of both groups. So does a value that matches no known flag,
 * after a logged error.
 */
using System.Collections.Generic;
using System.Linq;
using ZXing;
using DrabeRelCode.Logging;

namespace DrabeRelCode.Extensions
{
	internal static class BarcodeEncodingExtensions
	{
		/// <summary>
		/// One- and two-dimensional format groups that the All… encodings expand to; AllFormats
		/// joins them.
		/// </summary>
		private static List<BarcodeFormat> OneDimensionalFormats;
		private static List<BarcodeFormat> TwoDimensionalFormats;
		private static List<BarcodeFormat> AllFormats;

		internal static List<BarcodeFormat> BarcodeEncodingToBarcodeFormat(BarcodeEncoding barcodeEncoding)
		{
			HashSet<BarcodeFormat> barcodeFormats = new HashSet<BarcodeFormat>();
			// AllFormats is built lazily on first call by concatenating both groups and dropping
			// any format listed in both, then reused by every later call.
			if (AllFormats == null)
			{
				AllFormats = new List<BarcodeFormat>();
				AllFormats.AddRange(OneDimensionalFormats);
				AllFormats.AddRange(TwoDimensionalFormats);
				AllFormats = AllFormats.Distinct().ToList();
			}
			// Zero means no restriction, and the cached list itself is returned, so callers share
			// it, while the two branches below hand out copies.
			if (barcodeEncoding == 0)
			{
				return AllFormats;
			}
			if (barcodeEncoding == BarcodeEncoding.AllOneDimensional)
			{
				return OneDimensionalFormats.ToList();
			}
			if (barcodeEncoding == BarcodeEncoding.AllTwoDimensional)
			{
				return TwoDimensionalFormats.ToList();
			}
			// A group flag is tested for all of its bits, so it also matches when combined with
			// single formats. For example, Code128 | EAN13 skips both exact-match returns above
			// and ends with {CODE_128, EAN_13, UPC_EAN_EXTENSION}.
			if ((barcodeEncoding & BarcodeEncoding.AllOneDimensional) == BarcodeEncoding.AllOneDimensional)
			{
				barcodeFormats.UnionWith(OneDimensionalFormats);
			}
			if ((barcodeEncoding & BarcodeEncoding.AllTwoDimensional) == BarcodeEncoding.AllTwoDimensional)
			{
				barcodeFormats.UnionWith(TwoDimensionalFormats);
			}
			if ((barcodeEncoding & BarcodeEncoding.Codabar) == BarcodeEncoding.Codabar)
			{
				barcodeFormats.Add(BarcodeFormat.CODABAR);
			}
			if ((barcodeEncoding & BarcodeEncoding.Code128) == BarcodeEncoding.Code128)
			{
				barcodeFormats.Add(BarcodeFormat.CODE_128);
			}
			if ((barcodeEncoding & BarcodeEncoding.Code39) == BarcodeEncoding.Code39)
			{
				barcodeFormats.Add(BarcodeFormat.CODE_39);
			}
			if ((barcodeEncoding & BarcodeEncoding.Code93) == BarcodeEncoding.Code93)
			{
				barcodeFormats.Add(BarcodeFormat.CODE_93);
			}
			// Each EAN/UPC flag also enables the add-on extension format. The set keeps it once
			// even when several of these flags are set.
			if ((barcodeEncoding & BarcodeEncoding.EAN8) == BarcodeEncoding.EAN8)
			{
				barcodeFormats.Add(BarcodeFormat.EAN_8);
				barcodeFormats.Add(BarcodeFormat.UPC_EAN_EXTENSION);
			}
			if ((barcodeEncoding & BarcodeEncoding.EAN13) == BarcodeEncoding.EAN13)
			{
				barcodeFormats.Add(BarcodeFormat.EAN_13);
				barcodeFormats.Add(BarcodeFormat.UPC_EAN_EXTENSION);
			}
			if ((barcodeEncoding & BarcodeEncoding.ITF) == BarcodeEncoding.ITF)
			{
				barcodeFormats.Add(BarcodeFormat.ITF);
			}
			if ((barcodeEncoding & BarcodeEncoding.UPCA) == BarcodeEncoding.UPCA)
			{
				barcodeFormats.Add(BarcodeFormat.UPC_A);
				barcodeFormats.Add(BarcodeFormat.UPC_EAN_EXTENSION);
			}
			if ((barcodeEncoding & BarcodeEncoding.UPCE) == BarcodeEncoding.UPCE)
			{
				barcodeFormats.Add(BarcodeFormat.UPC_E);
				barcodeFormats.Add(BarcodeFormat.UPC_EAN_EXTENSION);
			}
			if ((barcodeEncoding & BarcodeEncoding.DataMatrix) == BarcodeEncoding.DataMatrix)
			{
				barcodeFormats.Add(BarcodeFormat.DATA_MATRIX);
			}
			if ((barcodeEncoding & BarcodeEncoding.MaxiCode) == BarcodeEncoding.MaxiCode)
			{
				barcodeFormats.Add(BarcodeFormat.MAXICODE);
			}
			if ((barcodeEncoding & BarcodeEncoding.MSI) == BarcodeEncoding.MSI)
			{
				barcodeFormats.Add(BarcodeFormat.MSI);
			}
			if ((barcodeEncoding & BarcodeEncoding.PDF417) == BarcodeEncoding.PDF417)
			{
				barcodeFormats.Add(BarcodeFormat.PDF_417);
			}
			if ((barcodeEncoding & BarcodeEncoding.Plessey) == BarcodeEncoding.Plessey)
			{
				barcodeFormats.Add(BarcodeFormat.PLESSEY);
			}
			if ((barcodeEncoding & BarcodeEncoding.Aztec) == BarcodeEncoding.Aztec)
			{
				barcodeFormats.Add(BarcodeFormat.AZTEC);
			}
			if ((barcodeEncoding & BarcodeEncoding.QRCode) == BarcodeEncoding.QRCode)
			{
				barcodeFormats.Add(BarcodeFormat.QR_CODE);
			}
			if ((barcodeEncoding & BarcodeEncoding.DataBarExpanded) == BarcodeEncoding.DataBarExpanded)
			{
				barcodeFormats.Add(BarcodeFormat.RSS_EXPANDED);
			}
			if ((barcodeEncoding & BarcodeEncoding.IntelligentMail) == BarcodeEncoding.IntelligentMail)
			{
				barcodeFormats.Add(BarcodeFormat.IMB);
			}
			if ((barcodeEncoding & BarcodeEncoding.PharmaCode) == BarcodeEncoding.PharmaCode)
			{
				barcodeFormats.Add(BarcodeFormat.PHARMA_CODE);
			}
			// No recognised bit was set, so the method logs and falls back to every format rather
			// than returning an empty list.
			if (barcodeFormats.Count == 0)
			{
				Logger.Log("Program Error: Barcode encoding could not be translated to a barcode codec.");
				return AllFormats;
			}
			return barcodeFormats.ToList();
		}
	}
}
