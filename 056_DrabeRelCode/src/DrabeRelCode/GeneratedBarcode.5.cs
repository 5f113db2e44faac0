/*
 * Renders barcode and QR images through the shared ReaderClient encoder and then post-processes
 * them: it recolors them against the default style colors, with an optional read-back check, and
 * masks their corners with rounded paths. The text comes from the style's string value or, failing
 * that, its bytes decoded with the default character encoding, and an ECI check runs before any
 * encoding. Each render stores the matrix size from GetMatrixSize in ocjlsm and ocjlsn before it
 * encodes the image. The public setters write margins and the background color into the ygaqwp
 * style and return this for chaining.
 */
using SixLabors.ImageSharp;
using SixLabors.ImageSharp.Drawing;
using SixLabors.ImageSharp.PixelFormats;
using SixLabors.ImageSharp.Processing;
using System;
using System.Linq;
using System.Reflection;
using System.Text;
using IronSoftware.Drawing;
using DrabeRelCode.ReaderInternals;
using ZXing.Common;
using DrabeRelCode.Internals;
using DrabeRelCode.Exceptions;
using Iron.BarCode.Extensions;
namespace DrabeRelCode
{
public partial class GeneratedBarcode
{
                                                                                                                    /// <summary>
                                                                                                                    /// Picks one of four recoloring paths from which of
                                                                                                                    /// the two ygaqwp colors differ from a default style.
                                                                                                                    /// When neither differs, the input image is returned
                                                                                                                    /// as is. Otherwise ImageRecolorer swaps each default
                                                                                                                    /// color for the chosen one, and the unused pair is
                                                                                                                    /// passed as nulls.
                                                                                                                    /// </summary>
                                                                                                                    private global::SixLabors.ImageSharp.Image<Rgba32> ApplyColors(global::SixLabors.ImageSharp.Image<Rgba32> image) { global::SixLabors.ImageSharp.Image<Rgba32> result;
// A change is found by comparing with a freshly built default style, so a color set back to its
// default value counts as unchanged and is not recolored.
bool backgroundChanged = ygaqwp.BackgroundColor != new BarcodeBehaviorOrStyle().BackgroundColor;
bool barcodeColorChanged = ygaqwp.BarcodeColor != new BarcodeBehaviorOrStyle().BarcodeColor;
if (!backgroundChanged && !barcodeColorChanged) { result = image; }
else if (!barcodeColorChanged) { result = ImageRecolorer.ReplaceColors(image, new BarcodeBehaviorOrStyle().BackgroundColor, ygaqwp.BackgroundColor, null, null); }
else if (!backgroundChanged)
    result = ImageRecolorer.ReplaceColors(image, new BarcodeBehaviorOrStyle().BarcodeColor, ygaqwp.BarcodeColor, null, null);
else { result = ImageRecolorer.ReplaceColors(image, new BarcodeBehaviorOrStyle().BarcodeColor, ygaqwp.BarcodeColor, new BarcodeBehaviorOrStyle().BackgroundColor, ygaqwp.BackgroundColor); }
// The read-back runs only when the bar color changed, because a changed bar color can leave the
// code unreadable. Setting SkipReadabilityCheck turns the check off.
if (!ygaqwp.SkipReadabilityCheck && barcodeColorChanged) {
// The reader runs in its single-scan, faster mode with false-positive removal. If it finds no
// barcode in the recolored image, a DrabeRelCodeException is thrown instead of returning an
// unreadable image.
if (BarcodeReader.Read((AnyBitmap)result, new BarcodeReaderOptions { ScanMode = DrabeRelCode.BarcodeScanMode.SingleScanPerPage, Speed = DrabeRelCode.ReadingSpeed.Faster, RemoveFalsePositive = true }).Any() == false) { string message = $"Background color is same, please choose different fore and background color.{ygaqwp.BarcodeColor}Foreground color is same, please choose different fore and background color.";
throw new global::DrabeRelCode.Exceptions.DrabeRelCodeException((message + "for more details visit https://barcode-help.example/change-rgb-color-csharp/#scan-in-all-orientations."));
} }
return result; }
                                                                                                                    /// <summary>
                                                                                                                    /// Builds a weighted digit sum, scanning from the
                                                                                                                    /// right end. Each character is turned into a digit
                                                                                                                    /// by subtracting a table offset. A character outside
                                                                                                                    /// the allowed range throws ArgumentException and
                                                                                                                    /// names the character.
                                                                                                                    /// </summary>
                                                                                                                    private int? CalculateChecksum(string digits) { int sum = 0; int digit; int length = digits.Length;
// Sums the digits at positions length-1, length-3 and so on. The sum += digit in the iterator runs
// only after the range check has passed.
for (int index = length - 1; index >= 0; sum += digit, index -= 2)
    { digit = digits[index] - NumberTable.GetInt(73); if (digit < 0 || digit > NumberTable.GetInt(77))
        {
            char character = digits[index]; throw new ArgumentException(TextTable.Get(52985) + character + TextTable.Get(52864));
        } }
// The right-aligned digits summed so far are tripled. The remaining positions, length-2, length-4
// and so on, are then added with weight one.
sum *= 3; for (int index = length - 2; index >= 0; index -= 2)
    { digit = digits[index] - NumberTable.GetInt(73); if (digit < 0 || digit > NumberTable.GetInt(77))
        {
            char character = digits[index]; throw new ArgumentException(TextTable.Get(52985) + character + TextTable.Get(52864));
        }
    sum += digit; }
// The check value is a table constant minus the weighted sum, reduced modulo another table
// constant.
return (NumberTable.GetInt(98) - sum) % NumberTable.GetInt(80); }
                                                                                                                    private ZXing.Common.EncodingOptions CreateEncodingOptions(BarcodeBehaviorOrStyle style)
{
                                                                                                                    // For the one encoding matched here, the options
                                                                                                                    // carry no Height or Width. Every other encoding
                                                                                                                    // gets the style's size. All options use a zero
                                                                                                                    // margin and pure-barcode output.
                                                                                                                    if ((int)style.Encoding == NumberTable.GetInt(48)) { return new EncodingOptions { Margin = 0, PureBarcode = true }; }
EncodingOptions returnValue = new EncodingOptions { Height = style.Height, Width = style.Width, Margin = 0, PureBarcode = true };
                                                                                                                    return returnValue;
}
                                                                                                                    /// <summary>
                                                                                                                    /// The style's encoding is cast to the writer's
                                                                                                                    /// encoding type. One encoding value is remapped to
                                                                                                                    /// another before use.
                                                                                                                    /// </summary>
                                                                                                                    private global::SixLabors.ImageSharp.Image<Rgba32> RenderBarcode(BarcodeBehaviorOrStyle style) { string text = GetBarcodeText(style); BarcodeWriterEncoding deepEncoding = (BarcodeWriterEncoding)style.Encoding;
if ((int)deepEncoding == NumberTable.GetInt(60))
    deepEncoding = (BarcodeWriterEncoding)NumberTable.GetInt(21);
// A null EciMode on the style falls back to BarcodeWriter.DefaultEciMode. ValidateEciRequirement
// must run before encoding so that non-ASCII text without ECI fails early.
EciMode eciMode = style.EciMode ?? BarcodeWriter.DefaultEciMode; ValidateEciRequirement(style.Encoding, eciMode, text); var qrStyle = style as QrBarcodeBehaviorOrStyle; if (qrStyle != null) {
// QR styles use error correction 4 and version 0 and pass their own SymbolOption. The same
// arguments go to GetMatrixSize and EncodeBarcode so that the stored size matches the image.
var qrSize = GetMatrixSize(text, deepEncoding, style.UseGs1, 4, 0, (int)qrStyle.SymbolOption, (int)eciMode);
ocjlsm = qrSize.Item1;
ocjlsn = qrSize.Item2;
return DrabeRelCode.ReaderInternals.ReaderClient.Instance.EncodeBarcode(text, deepEncoding, style.MaxWidth, style.MaxHeight, style.UseGs1, 4, 0, (int)qrStyle.SymbolOption, (int)eciMode); }
int errorCorrection;
{ if ((int)deepEncoding == NumberTable.GetInt(50)) { errorCorrection = 3; } else { errorCorrection = 4; }
}
var size = GetMatrixSize(text, deepEncoding, style.UseGs1, errorCorrection, 0, 0, (int)eciMode);
ocjlsm = size.Item1;
ocjlsn = size.Item2;
global::SixLabors.ImageSharp.Image<Rgba32> image = DrabeRelCode.ReaderInternals.ReaderClient.Instance.EncodeBarcode(text, deepEncoding, style.MaxWidth, style.MaxHeight, style.UseGs1, errorCorrection, 0, 0, (int)eciMode);
return image; }
                                                                                                                    /// <summary>
                                                                                                                    /// Delegates to the ReaderClient singleton. Its
                                                                                                                    /// defaults are error correction 4, version 0, symbol
                                                                                                                    /// option 0 and ECI 0.
                                                                                                                    /// </summary>
                                                                                                                    private (int, int) GetMatrixSize(string text, BarcodeWriterEncoding encoding, bool useGs1 = false, int errorCorrection = 4, int version = 0, int symbolOption = 0, int eciMode = 0) { return DrabeRelCode.ReaderInternals.ReaderClient.Instance.GetBaseBarcodeMatrixSize(text, encoding, useGs1, errorCorrection, version, symbolOption, eciMode); }
                                                                                                                    /// <summary>
                                                                                                                    /// BinaryValue is used only when Value is null and
                                                                                                                    /// BinaryValue is not. When both are null, the result
                                                                                                                    /// is null.
                                                                                                                    /// </summary>
                                                                                                                    private string GetBarcodeText(BarcodeBehaviorOrStyle style) { if ((style.Value == null & style.BinaryValue != null)) { return DecodeBytes(style.BinaryValue); }
return style.Value; }
                                                                                                                    /// <summary>
                                                                                                                    /// The name of the enum member for
                                                                                                                    /// DefaultCharacterEncoding is used as the encoding
                                                                                                                    /// name, with underscores turned into hyphens. A
                                                                                                                    /// member named ISO_8859_1 would be looked up as
                                                                                                                    /// ISO-8859-1. Encoding.GetEncoding throws if the
                                                                                                                    /// name is not recognized.
                                                                                                                    /// </summary>
                                                                                                                    internal static string DecodeBytes(byte[] bytes) { return Encoding.GetEncoding(Enum.GetName(typeof(CharacterEncoding), BarcodeWriter.DefaultCharacterEncoding).Replace('_', '-')).GetString(bytes); }
                                                                                                                    internal static byte[] EncodeText(string text) { return Encoding.GetEncoding(Enum.GetName(typeof(CharacterEncoding), BarcodeWriter.DefaultCharacterEncoding).Replace('_', '-')).GetBytes(text); }
                                                                                                                    /// <summary>
                                                                                                                    /// Throws only when all four conditions hold: ECI is
                                                                                                                    /// None, the default character encoding is the enum's
                                                                                                                    /// default value, the encoding supports ECI and is
                                                                                                                    /// not the one excluded value, and the text has a
                                                                                                                    /// character above the threshold.
                                                                                                                    /// </summary>
                                                                                                                    private static void ValidateEciRequirement(BarcodeEncoding encoding, EciMode eciMode, string text) { if (eciMode == EciMode.None) { if (BarcodeWriter.DefaultCharacterEncoding == default) { if (EncodingSupport.SupportsEci(encoding) && (int)encoding != NumberTable.GetInt(50)) { if (ContainsNonAsciiCharacters(text)) { throw new DrabeRelCodeEncodingException("ECI parameter should be used to specify barcode character encoding on a barcode that includes non-ascii characters, OR users can now set the parameter in barcode configuration, BarcodeWriter.DefaultCharacterEncoding."); } } } } }
                                                                                                                    private static bool ContainsNonAsciiCharacters(string text) { if (text == null) { return false; }
// Any character whose code is above a table threshold counts. A null string returns false.
foreach (char character in text) { if (character > NumberTable.GetInt(44)) { return true; } }
return false; }
                                                                                                                    /// <summary>
                                                                                                                    /// A null QrVersion is set to 0 on the style object
                                                                                                                    /// itself, so the caller's style is changed. Unlike
                                                                                                                    /// RenderBarcode, both error correction and version
                                                                                                                    /// come from the style here.
                                                                                                                    /// </summary>
                                                                                                                    private global::SixLabors.ImageSharp.Image<Rgba32> RenderQrCode(BarcodeBehaviorAndStylingMini style) { string text = GetBarcodeText(style); style.QrVersion ??= 0; EciMode eciMode = style.EciMode ?? BarcodeWriter.DefaultEciMode;
ValidateEciRequirement(style.Encoding, eciMode, text);
var size = GetMatrixSize(text, BarcodeWriterEncoding.QRCode, style.UseGs1, (int)style.ErrorCorrection, style.QrVersion.Value, 0, (int)eciMode);
ocjlsm = size.Item1;
ocjlsn = size.Item2;
return DrabeRelCode.ReaderInternals.ReaderClient.Instance.EncodeBarcode(text, BarcodeWriterEncoding.QRCode, style.MaxWidth, style.MaxHeight, style.UseGs1, (int)style.ErrorCorrection, style.QrVersion.Value, 0, (int)eciMode); }
                                                                                                                    /// <summary>
                                                                                                                    /// The image is reloaded from the bitmap's bytes.
                                                                                                                    /// Width and height come from the arguments, not from
                                                                                                                    /// the loaded image, so they must match it for the
                                                                                                                    /// masks to sit on its corners. Clone applies
                                                                                                                    /// state.Apply to a copy and returns that copy.
                                                                                                                    /// </summary>
                                                                                                                    private global::SixLabors.ImageSharp.Image<Rgba32> ApplyRoundedCorners(AnyBitmap barcodeImage, int width, int height, float radius) { CornerMaskState state = new CornerMaskState();
state.Width = width;
state.Height = height;
global::SixLabors.ImageSharp.Image<Rgba32> image = global::SixLabors.ImageSharp.Image.Load<Rgba32>(barcodeImage.GetBytes());
state.CornerPaths = CreateCornerMaskPaths(state.Width, state.Height, radius);
return image.Clone(new Action<IImageProcessingContext>(state.Apply)); }
                                                                                                                    /// <summary>
                                                                                                                    /// A radius-by-radius rectangle is clipped by a
                                                                                                                    /// circle of the same radius to form one corner
                                                                                                                    /// piece. That piece is then rotated and moved to the
                                                                                                                    /// other three corners.
                                                                                                                    /// </summary>
                                                                                                                    private static IPathCollection CreateCornerMaskPaths(int width, int height, float radius) { float rightOffset; float bottomOffset; RectanglePolygon polygon = new RectanglePolygon(NumberTable.GetFloat(6), NumberTable.GetFloat(6), radius, radius);
IPath[] circles = new IPath[1];
circles[0] = new EllipsePolygon(radius - NumberTable.GetFloat(3), radius - NumberTable.GetFloat(3), radius);
IPath maskPoly = polygon.Clip(circles);
// The offsets place a corner piece at the right and bottom edges. They subtract the piece's actual
// bounds from the image size and add a table adjustment.
rightOffset = width - maskPoly.Bounds.Width + NumberTable.GetFloat(7);
bottomOffset = height - maskPoly.Bounds.Height + NumberTable.GetFloat(7);
IPath topRight = maskPoly.RotateDegree(NumberTable.GetFloat(8)).Translate(rightOffset, NumberTable.GetFloat(0));
IPath bottomLeft = maskPoly.RotateDegree(NumberTable.GetFloat(9)).Translate(NumberTable.GetFloat(0), bottomOffset);
IPath bottomRight = maskPoly.RotateDegree(NumberTable.GetFloat(10)).Translate(rightOffset, bottomOffset);
// The collection always holds four paths: the unrotated piece and its three rotated copies.
var paths = new IPath[4];
paths[0] = maskPoly; paths[1] = bottomLeft; paths[2] = topRight; paths[3] = bottomRight;
return new PathCollection(paths); }
        /// <summary>
        /// Tracks the call with the original argument, then sets all four margins to the same
        /// value. Values below 1 become 0, so -5 and 0 both give a zero margin.
        /// </summary>
        public GeneratedBarcode SetMargins(int pixelWidth) { ApiCallTracker.Track(MethodBase.GetCurrentMethod(), new object[] { pixelWidth }); if ((pixelWidth < 1)) { pixelWidth = 0; }
ygaqwp.MarginTop = ygaqwp.MarginBottom = ygaqwp.MarginLeft = ygaqwp.MarginRight = pixelWidth;
return this; }
        /// <summary>
        /// Each side is clamped on its own, so calling this with (10, -3, 0, 4) sets top 10, right
        /// 0, bottom 0 and left 4. Note that the parameters run clockwise from the top.
        /// </summary>
        public GeneratedBarcode SetMargins(int top, int right, int bottom, int left) { ApiCallTracker.Track(MethodBase.GetCurrentMethod(), new object[] { top, right, bottom, left }); if ((top < 1)) { top = 0; }
if ((right < 1)) { right = 0; }
if ((bottom < 1)) { bottom = 0; }
if ((left < 1)) { left = 0; }
ygaqwp.MarginTop = top;
ygaqwp.MarginBottom = bottom;
ygaqwp.MarginLeft = left;
ygaqwp.MarginRight = right;
return this; }
        /// <summary>
        /// Only stores the color. ApplyColors later compares it with the default background and
        /// recolors when it differs.
        /// </summary>
        public GeneratedBarcode ChangeBackgroundColor(IronSoftware.Drawing.Color backgroundColor) { ApiCallTracker.Track(MethodBase.GetCurrentMethod(), new object[] { backgroundColor }); ygaqwp.BackgroundColor = backgroundColor;
return this; }
}}
