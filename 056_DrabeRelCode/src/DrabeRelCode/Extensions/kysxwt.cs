using System;
using System.Linq;
using System.Drawing;

using ZXing;
using ZXing.Common;
using ZXing.Aztec;
using DrabeRelCode;

namespace DrabeRelCode.Extensions
{
    /// <summary>
    /// This is purely internal optimisation for DrabeRelCode. No external use.
    /// </summary>
    internal class kysxwt
    {
        internal static kytcli[] ReadOnePure(Bitmap sourcebitmap, BarcodeEncoding barcodeFormat = BarcodeEncoding.All)
        {
            var ZXING = new kytckj
            {
                ayfvce = false,  //don't try to rotate
                ptnomg = new DecodingOptions
                {
                    TryHarder = false,
                    PureBarcode = true,
                    PossibleFormats = kysxwq.ToZXing(barcodeFormat),
                    AssumeMSICheckDigit = false,
                }
            };

            var results = new kytcli[1]; // creates an array in preallocated size - better performance.
            results[0] = ZXING.vygdnn(sourcebitmap);

            if (results[0] == null)
                return new kytcli[0]; // no results

            return results;
        }


        /// <summary>
        /// Read One Single Barcode or QR Code
        /// <param name="sourcebitmap">The source bitmap in which to scan for barcode</param>
        /// <param name="barcodeFormat">The expected barcode encoding system to decode from source image</param>
        /// <returns>A single BarcodeResult</returns>
        internal static kytcli[] ReadOne(Bitmap sourcebitmap, BarcodeEncoding barcodeFormat = BarcodeEncoding.All, bool TryHarder = true)
        {
            var ZXING = new kytckj
            {
                ayfvce = false,  //don't try to rotate
                ptnomg = new DecodingOptions
                {
                    TryHarder = TryHarder,
                    TryInverted = TryHarder,
                    PureBarcode = false,
                    PossibleFormats = kysxwq.ToZXing(barcodeFormat),
                    AssumeMSICheckDigit = false,
                }
            };

            kytcli result = ZXING.vygdnn(sourcebitmap);

            if (result != null)
                return new kytcli[1] { result };  // creates an array in preallocated size - better performance.

            return new kytcli[0]; // no results
        }

        internal static kytcli[] ReadMany(Bitmap sourcebitmap, BarcodeEncoding barcodeFormat = BarcodeEncoding.All, bool TryHarder = true)
        {
            var ZXING = new kytckj
            {
                ayfvce = false,  //don't try to rotate
                ptnomg = new DecodingOptions
                {
                    TryHarder = TryHarder,
                    TryInverted = TryHarder,
                    PossibleFormats = kysxwq.ToZXing(barcodeFormat),
                    AssumeMSICheckDigit = false,
                }
            };
            return ZXING.vygdno(sourcebitmap); // multiple results
        }

        /// <summary>
        /// Read One Single Barcode or QR
        /// <param name="sourcebitmap">The source bitmap in which to scan for barcode</param>
        /// <param name="barcodeFormat">The expected barcode encoding system to decode from source image</param>
        /// <returns>A single BarcodeResult</returns>
        internal static kytcli Read(Bitmap sourcebitmap, BarcodeEncoding barcodeFormat = BarcodeEncoding.All, bool TryHarder = true)
        {
            var ZXING = new kytckj
            {
                ayfvce = false,  //don't try to rotate
                ptnomg = new DecodingOptions
                {
                    TryHarder = TryHarder,
                    TryInverted = TryHarder,
                    PureBarcode = false,
                    PossibleFormats = kysxwq.ToZXing(barcodeFormat),
                    AssumeMSICheckDigit = false,
                }
            };
            return ZXING.vygdnn(sourcebitmap);
        }

    }
}
