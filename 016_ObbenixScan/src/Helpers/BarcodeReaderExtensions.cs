/*
 * Windows-only ZXing helpers that let a reader decode a System.Drawing Bitmap by wrapping it in a
 * BitmapLuminanceSource.
 */
namespace Obbenix.Scan.Helpers;

using System.Drawing;
using System.Runtime.Versioning;
using ZXing;
using ZXing.Windows.Compatibility;

[SupportedOSPlatform("windows")]
public static class BarcodeReaderExtensions
{
    #region Methods.Public

    public static Result Decode(this IBarcodeReaderGeneric reader, Bitmap image)
    {
        var borbRef = new BitmapLuminanceSource(image);
        // This call resolves to the reader's own LuminanceSource overload, not back to this
        // extension.
        return reader.Decode(borbRef);
    }

    public static Result[] DecodeMultiple(this IBarcodeReaderGeneric reader, Bitmap image)
    {
        var borbRef = new BitmapLuminanceSource(image);
        return reader.DecodeMultiple(borbRef);
    }

    #endregion
}
