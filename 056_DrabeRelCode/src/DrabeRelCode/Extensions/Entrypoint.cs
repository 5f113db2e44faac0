/*
 * Offers three decode entry points that differ only in reader effort, all limited to the formats
 * mapped from the given BarcodeEncoding. ReadFile expects an upright, pure barcode image.
 * FixAndReadFile allows rotation and a harder search of a cluttered image.
 * FixAndReadFileThoroughly keeps those settings but asks for every barcode found rather than one.
 */
using System.Linq;
using DrabeRelCode.Logging;
using System.Drawing;
using ZXing;
using ZXing.Common;
using DrabeRelCode.Reading;
using IronSoftware.Licenses;

namespace DrabeRelCode.Extensions
{
	internal class Entrypoint
	{
		internal static Result[] ReadFile(Bitmap image, BarcodeEncoding barcodeEncoding = BarcodeEncoding.All)
		{
			BarcodeReaderExtensionWrapper reader = new BarcodeReaderExtensionWrapper()
			{
				AutoRotate = false,
				Options = new DecodingOptions() {
					TryHarder = false,
					PureBarcode = true,
					PossibleFormats = BarcodeEncodingExtensions.BarcodeEncodingToBarcodeFormat(barcodeEncoding)
				}
			};
			// The single-result readers turn a null result into an empty array, so callers get an
			// array of zero or one result instead of null.
			Result result = reader.Read(image);
			if (result == null)
			{
				return new Result[0];
			}
			return new Result[] { result };
		}
		internal static Result[] FixAndReadFile(Bitmap image, BarcodeEncoding barcodeEncoding = BarcodeEncoding.All)
		{
			Result result =  new BarcodeReaderExtensionWrapper()
			{
				AutoRotate = true,
				Options = new DecodingOptions() {
					TryHarder = true,
					PureBarcode = false,
					PossibleFormats = BarcodeEncodingExtensions.BarcodeEncodingToBarcodeFormat(barcodeEncoding)
				}
			}.Read(image);
			if (result == null)
			{
				return new Result[0];
			}
			return new Result[] { result };
		}
		internal static Result[] FixAndReadFileThoroughly(Bitmap image, BarcodeEncoding barcodeEncoding = BarcodeEncoding.All)
		{
			// Returns ReadMultiple's result as is, without the null-to-empty conversion used
			// above.
			return new BarcodeReaderExtensionWrapper()
			{
				AutoRotate = true,
				Options = new DecodingOptions()
				{
					TryHarder = true,
					PureBarcode = false,
					PossibleFormats = BarcodeEncodingExtensions.BarcodeEncodingToBarcodeFormat(barcodeEncoding)
				}
			}.ReadMultiple(image);
		}
	}
}
