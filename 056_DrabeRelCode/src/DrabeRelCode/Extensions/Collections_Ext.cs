/*
 * Maps the library's flag-style BarcodeEncoding value onto the list of ZXing BarcodeFormat values
 * a reader should look for. Two static lists hold the one- and two-dimensional groups, and a third
 * list, built on the first call, is their union with duplicates removed. The method answers the
 * exact All, OneDimensional and TwoDimensional values directly. Otherwise it tests each flag bit
 * and gathers the matching formats in a set, falling back to every format when nothing matched.
 */
using System.Collections.Generic;
using System.Linq;
using ZXing;
using DrabeRelCode.Logging;

namespace DrabeRelCode.Extensions
{
    internal static class Collections_Ext
    {
        /// <summary>
        /// Several formats here also appear in _2dList, which is why the combined list built below
        /// is passed through Distinct.
        /// </summary>
        static List<BarcodeFormat> _1dList = new List<BarcodeFormat> { BarcodeFormat.CODABAR, BarcodeFormat.CODE_128, BarcodeFormat.CODE_39, BarcodeFormat.CODE_93, BarcodeFormat.CODE_128, BarcodeFormat.EAN_8, BarcodeFormat.EAN_13, BarcodeFormat.ITF, BarcodeFormat.UPC_A, BarcodeFormat.UPC_E, BarcodeFormat.MSI, BarcodeFormat.PLESSEY, BarcodeFormat.RSS_14, BarcodeFormat.RSS_EXPANDED, BarcodeFormat.MAXICODE, BarcodeFormat.UPC_EAN_EXTENSION };
        static List<BarcodeFormat> _2dList = new List<BarcodeFormat> { BarcodeFormat.RSS_14, BarcodeFormat.RSS_EXPANDED, BarcodeFormat.MAXICODE, BarcodeFormat.AZTEC, BarcodeFormat.DATA_MATRIX, BarcodeFormat.PDF_417, BarcodeFormat.QR_CODE, BarcodeFormat.IMB };
        /// <summary>
        /// Null until the first call fills it, after which the same instance is reused by every
        /// later call.
        /// </summary>
        static List<BarcodeFormat> _bothBarcodes;

        /// <summary>
        ///     Gets a list of enumerated BarcodeFormats for a particular Iron Barcode supported BarcodeEncoding.
        /// </summary>
        /// <param name="input">Our Iron style Barcode types.</param>
        /// <returns>A List of ZXing BarcodeFormats</returns>
        internal static List<BarcodeFormat> ToBarcodeFormat(this BarcodeEncoding input)
        {
            // A set, so a format reached through more than one flag appears once in the result,
            // such as UPC_EAN_EXTENSION from both Ean8 and UpcA.
            var barcodeFormats = new HashSet<BarcodeFormat>();
            if (_bothBarcodes == null)
            {
                _bothBarcodes = new List<BarcodeFormat>();
                _bothBarcodes.AddRange(_1dList);
                _bothBarcodes.AddRange(_2dList);
                _bothBarcodes = _bothBarcodes.Distinct().ToList();
            }

            // Exact matches return before any bit tests. All hands back the cached list itself,
            // while the single-group cases return new copies.
            if (input == BarcodeEncoding.All)
                return _bothBarcodes;

            if (input == BarcodeEncoding.OneDimensional)
                return _1dList.ToList();

            if (input == BarcodeEncoding.TwoDimensional)
                return _2dList.ToList();

            // Reached only for combined values. For example, OneDimensional | QRCode fails both
            // exact checks above, so this line adds the whole 1D list and the QRCode test further
            // down adds QR_CODE.
            if ((input & BarcodeEncoding.OneDimensional) == BarcodeEncoding.OneDimensional)
                barcodeFormats.UnionWith(_1dList);
            if ((input & BarcodeEncoding.TwoDimensional) == BarcodeEncoding.TwoDimensional)
                barcodeFormats.UnionWith(_2dList);

            if ((input & BarcodeEncoding.Codabar) == BarcodeEncoding.Codabar)
                barcodeFormats.Add(BarcodeFormat.CODABAR);
            if ((input & BarcodeEncoding.Code128) == BarcodeEncoding.Code128)
                barcodeFormats.Add(BarcodeFormat.CODE_128);
            if ((input & BarcodeEncoding.Code39) == BarcodeEncoding.Code39)
                barcodeFormats.Add(BarcodeFormat.CODE_39);
            if ((input & BarcodeEncoding.Code93) == BarcodeEncoding.Code93)
                barcodeFormats.Add(BarcodeFormat.CODE_93);
            // Each EAN and UPC flag also requests UPC_EAN_EXTENSION, ZXing's format for the 2- or
            // 5-digit add-on printed beside those symbols.
            if ((input & BarcodeEncoding.Ean8) == BarcodeEncoding.Ean8)
            {
                barcodeFormats.Add(BarcodeFormat.EAN_8);
                barcodeFormats.Add(BarcodeFormat.UPC_EAN_EXTENSION);
            }
            if ((input & BarcodeEncoding.Ean13) == BarcodeEncoding.Ean13)
            {
                barcodeFormats.Add(BarcodeFormat.EAN_13);
                barcodeFormats.Add(BarcodeFormat.UPC_EAN_EXTENSION);
            }
            if ((input & BarcodeEncoding.ITF) == BarcodeEncoding.ITF)
                barcodeFormats.Add(BarcodeFormat.ITF);
            if ((input & BarcodeEncoding.UpcA) == BarcodeEncoding.UpcA)
            {
                barcodeFormats.Add(BarcodeFormat.UPC_A);
                barcodeFormats.Add(BarcodeFormat.UPC_EAN_EXTENSION);
            }
            if ((input & BarcodeEncoding.UpcE) == BarcodeEncoding.UpcE)
            {
                barcodeFormats.Add(BarcodeFormat.UPC_E);
                barcodeFormats.Add(BarcodeFormat.UPC_EAN_EXTENSION);
            }
            if ((input & BarcodeEncoding.Msi) == BarcodeEncoding.Msi)
                barcodeFormats.Add(BarcodeFormat.MSI);
            if ((input & BarcodeEncoding.Plessey) == BarcodeEncoding.Plessey)
                barcodeFormats.Add(BarcodeFormat.PLESSEY);
            if ((input & BarcodeEncoding.Rss14) == BarcodeEncoding.Rss14)
                barcodeFormats.Add(BarcodeFormat.RSS_14);
            if ((input & BarcodeEncoding.RssExpanded) == BarcodeEncoding.RssExpanded)
                barcodeFormats.Add(BarcodeFormat.RSS_EXPANDED);
            if ((input & BarcodeEncoding.MaxiCode) == BarcodeEncoding.MaxiCode)
                barcodeFormats.Add(BarcodeFormat.MAXICODE);
            if ((input & BarcodeEncoding.Aztec) == BarcodeEncoding.Aztec)
                barcodeFormats.Add(BarcodeFormat.AZTEC);
            if ((input & BarcodeEncoding.DataMatrix) == BarcodeEncoding.DataMatrix)
                barcodeFormats.Add(BarcodeFormat.DATA_MATRIX);
            if ((input & BarcodeEncoding.Pdf417) == BarcodeEncoding.Pdf417)
                barcodeFormats.Add(BarcodeFormat.PDF_417);
            if ((input & BarcodeEncoding.QRCode) == BarcodeEncoding.QRCode)
                barcodeFormats.Add(BarcodeFormat.QR_CODE);
            if ((input & BarcodeEncoding.IntelligentMail) == BarcodeEncoding.IntelligentMail)
                barcodeFormats.Add(BarcodeFormat.IMB);

            // When no known bit matched, the error is logged and every format is returned instead
            // of an empty list, so the read still searches all types.
            if (!barcodeFormats.Any())
            {
                Logger.Error("Bad barcode configure");
                return _bothBarcodes;
            }

            return barcodeFormats.ToList();
        }
    }
}
