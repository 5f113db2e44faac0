using DrabeRelCode;
using DrabeRelCode.Exceptions;
using SixLabors.ImageSharp;
using SixLabors.ImageSharp.Processing;
using SixLabors.ImageSharp.PixelFormats;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ZXing;

using ZXing.Common;

namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// Special codabar encoding utility
    /// </summary>
    internal static class CodabarExtensions
    {
        /// <summary>
        /// Converts the escape character encoded forms back to their original forms
        /// </summary>
        /// <param name="a"> Raw codabar value as encoded from ZXing </param>
        /// <returns> Codabar value with all escape characters converted back to actual codabar form </returns>
        internal static string DecodeCodabar(string a)
        {
            // a must not be null, since reading Length throws. An empty input returns an empty
            // string.
            int n = a.Length;
            var sb = new StringBuilder(n);

            for (int i = 0; i < n; i++)
            {
                char c = a[i];
                if (c == '+' || c == '$' || c == '%' || c == '/')
                {
                    // Get the next character.
                    if (i + 1 >= a.Length)
                    {
                        // An escape character in the last position has no partner, so the whole
                        // value is rejected rather than keeping a partial result.
                        return null;
                    }
                    char n1 = a[i + 1];
                    char d = (char)0; // Initialize to null to shut the compiler up.
                    switch (c)
                    {
                        case '+':
                            // +A to +Z map to a to z
                            if (n1 >= 'A' && n1 <= 'Z')
                            {
                                // Adding 32 shifts uppercase to lowercase, so 'A' (65) becomes 'a'
                                // (97).
                                d = (char)(n1 + 32);
                            }
                            else
                            {
                                return null;
                            }
                            break;

                        case '$':
                            // $A to $Z map to control codes SH to SB
                            if (n1 >= 'A' && n1 <= 'Z')
                            {
                                // For example, 'A' (65) - 64 gives 1, and 'Z' gives 26.
                                d = (char)(n1 - 64);
                            }
                            else
                            {
                                return null;
                            }
                            break;

                        case '%':
                            // %A to %E map to control codes ESC to US
                            if (n1 >= 'A' && n1 <= 'E')
                            {
                                // For example, %A gives 65 - 38 = 27, and %E gives 31.
                                d = (char)(n1 - 38);
                            }
                            // %F to %J map to ; to ?
                            else if (n1 >= 'F' && n1 <= 'J')
                            {
                                // For example, %F gives 70 - 11 = 59 (';'), and %J gives 63 ('?').
                                d = (char)(n1 - 11);
                            }
                            // %K to %O map to control codes [ to _
                            else if (n1 >= 'K' && n1 <= 'O')
                            {
                                // For example, %K gives 75 + 16 = 91 ('['), and %O gives 95 ('_').
                                d = (char)(n1 + 16);
                            }
                            // %P to %T map to control codes { to DEL
                            else if (n1 >= 'P' && n1 <= 'T')
                            {
                                // For example, %P gives 80 + 43 = 123 ('{'), and %T gives 127.
                                d = (char)(n1 + 43);
                            }
                            // %U map to null
                            else if (n1 == 'U')
                            {
                                // The null character is appended to the output like any other
                                // character.
                                d = (char)0;
                            }
                            // %V maps to @
                            else if (n1 == 'V')
                            {
                                d = (char)64;
                            }
                            // %W maps to `
                            else if (n1 == 'W')
                            {
                                d = (char)96;
                            }
                            // %X to %Z all map to DEL (127)
                            else if (n1 == 'X' || n1 == 'Y' || n1 == 'Z')
                            {
                                d = (char)127;
                            }
                            else
                            {
                                return null;
                            }
                            break;

                        case '/':
                            // /A to /O map to ! to /
                            if (n1 >= 'A' && n1 <= 'O')
                            {
                                // For example, /A gives 65 - 32 = 33 ('!'), and /O gives 47 ('/').
                                d = (char)(n1 - 32);
                            }
                            // /Z maps to :
                            else if (n1 == 'Z')
                            {
                                d = (char)58;
                            }
                            else
                            {
                                // A '/' followed by anything other than A-O or Z is kept as a
                                // literal '/'. The index is not advanced, so the following
                                // character is read again on the next pass as ordinary input or as
                                // a new escape.
                                sb.Append(c);
                                continue;
                            }
                            break;
                    }
                    sb.Append(d);
                    // Skips the second character of the escape pair, since it has already been
                    // consumed into d.
                    i++;
                }
                else
                {
                    sb.Append(c);
                }
            }
            return sb.ToString();
        }
    }

    internal static class BarcodeEncodingExtensions
    {
        /// <summary>
        /// Checks if a barcode encoding is one dimensional or a subset of one dimensional.
        /// </summary>
        /// <param name="encoding"> Passed in barcode encoding </param>
        /// <returns> Boolean indicating whether the encoding is one dimensional or not </returns>
        internal static bool IsOneDimentional(BarcodeEncoding encoding)
        {
            // Any shared flag counts, so a combined mask holding both 1D and 2D flags is true here
            // and in IsTwoDimentional.
            return (encoding & BarcodeEncoding.AllOneDimensional) != 0;
        }
        /// <summary>
        /// Checks if a barcode encoding is two dimensional or a subset of two dimensional.
        /// </summary>
        /// <param name="encoding"> Passed in barcode encoding </param>
        /// <returns> Boolean indicating whether the encoding is two dimensional or not </returns>
        internal static bool IsTwoDimentional(BarcodeEncoding encoding)
        {
            return (encoding & BarcodeEncoding.AllTwoDimensional) != 0;
        }

        /// <summary>
        /// Converts the <see cref="BarcodeEncoding"/> operator into a <see cref="BarcodeFormat"/> operator for ZXing to use
        /// </summary>
        /// <param name="encoding"> Passed in barcode encoding </param>
        /// <returns> Mapped encoding to the ZXing </returns>
        internal static BarcodeFormat MapToZXingBarcode(BarcodeEncoding encoding)
        {
            // Matches exact values only, so a combined flag value falls through to the exception.
            switch (encoding)
            {
                case BarcodeEncoding.Aztec:
                    return BarcodeFormat.AZTEC;
                case BarcodeEncoding.Codabar:
                    return BarcodeFormat.CODABAR;
                case BarcodeEncoding.Code39:
                    return BarcodeFormat.CODE_39;
                case BarcodeEncoding.Code93:
                    return BarcodeFormat.CODE_93;
                case BarcodeEncoding.Code128:
                    return BarcodeFormat.CODE_128;
                case BarcodeEncoding.Databar:
                    return BarcodeFormat.RSS_14;
                case BarcodeEncoding.DatabarExpanded:
                    return BarcodeFormat.RSS_EXPANDED;
                case BarcodeEncoding.DataMatrix:
                    return BarcodeFormat.DATA_MATRIX;
                case BarcodeEncoding.EAN8:
                    return BarcodeFormat.EAN_8;
                case BarcodeEncoding.EAN13:
                    return BarcodeFormat.EAN_13;
                case BarcodeEncoding.ITF:
                    return BarcodeFormat.ITF;
                case BarcodeEncoding.MaxiCode:
                    return BarcodeFormat.MAXICODE;
                case BarcodeEncoding.PDF417:
                    return BarcodeFormat.PDF_417;
                case BarcodeEncoding.QRCode:
                    return BarcodeFormat.QR_CODE;
                case BarcodeEncoding.UPCA:
                    return BarcodeFormat.UPC_A;
                case BarcodeEncoding.UPCE:
                    return BarcodeFormat.UPC_E;
                // Shares CODE_128 with Code128, so the ZXing format alone cannot tell the two
                // apart.
                case BarcodeEncoding.Code128GS1:
                    return BarcodeFormat.CODE_128;
                default:
                    throw new DrabeRelCodeException("Invalid Encoding for ZXing detection");
            }
        }
    }

    /// <summary>
    /// Barcode result helper functions. These functions assist in providing extra barcode result information, though not
    /// needed to the user.
    /// </summary>
    internal class BarcodeResultHelpers
    {
        /// <summary>
        /// Barcode bounds used to filter images to only pass barcode images into not schema detection
        /// </summary>
        /// <param name="result"> The ZXing barcode result </param>
        /// <param name="image"> The Image of type used to process data </param>
        /// <param name="imagePadding"> The additional padding outside of the barcode image bounds for crop </param>
        /// <returns> The left, top, right and bottom bounds of the barcode image region, with its width (x) and height (y) </returns>
        internal static Dictionary<string, int> BarcodeBounds(AdvancedBarcodeResult result, Image<Rgba32> image, int imagePadding)
        {
            var bounds = new Dictionary<string, int>();
            // Only null points are skipped, so if every point is null, Min/Max throw on the empty
            // sequence. Coordinates are floored at 0 but not capped at the image size.
            if (result.ResultPoints.Length > 2)
            {
                int startX = Math.Max((int)result.ResultPoints.Where(point => point != null).Min(point => point.X), 0);
                int endX = Math.Max((int)result.ResultPoints.Where(point => point != null).Max(point => point.X), 0);
                int startY = Math.Max((int)result.ResultPoints.Where(point => point != null).Min(point => point.Y), 0);
                int endY = Math.Max((int)result.ResultPoints.Where(point => point != null).Max(point => point.Y), 0);
                
                bounds.Add("left", startX);
                bounds.Add("top", startY);
                bounds.Add("right", endX);
                bounds.Add("bottom", endY);

                bounds.Add("x", Math.Abs(endX - startX));
                bounds.Add("y", Math.Abs(endY - startY));

            }
            else if (result.ResultPoints.Length == 2)
            {
                double startPercentageDeltaX = 0.15;    // Adjust this to fit your image
                
                var xDif = image.Width - imagePadding;
                var yDif = image.Height - imagePadding;

                if (GetBarcodeOrientation(result) == BarcodeOrientation.Vertical)
                {
                    // Despite its name, this delta widens the top and bottom. For example, an
                    // image 1000 high gives 150 pixels added above startY and below endY.
                    int XDelta = (int)(startPercentageDeltaX * image.Height);

                    // For a vertical barcode, the first point's Y is measured back from the right
                    // edge of the image to get the column used as the scan reference.
                    var xRef = (image.Width - (int)result.ResultPoints[0].Y);
                    int startY = BarcodeStart(result);
                    int endY = BarcodeEnd(result);

                    var resultX = BarcodeCenterCalculation.ColumnGetBarcodeCendrePt(image, xRef, startY, endY);

                    int finalX1 = resultX[0] - 50;
                    int finalX2 = resultX[1] + 50;

                    // Code uses start/end of barcode result points which can cut off bars. This resolves that by adding padding to created bounds
                    startY -= XDelta;
                    endY += XDelta;

                    bounds.Add("left", finalX1 >= 0 ? finalX1 : 0);
                    bounds.Add("top", startY >= 0 ?  startY: 0);
                    // Right and bottom are capped at the image size minus imagePadding, while left
                    // and top are only floored at 0. For example, width 800 with padding 20 caps
                    // right at 780.
                    bounds.Add("right", finalX2 <= xDif ? finalX2 : xDif);
                    bounds.Add("bottom", endY <= yDif ? endY : yDif);

                    // Width and height are taken after clamping, so they describe the clipped
                    // region rather than the raw barcode.
                    bounds.Add("x", Math.Abs(bounds["left"] - bounds["right"]));
                    bounds.Add("y", Math.Abs(bounds["top"] - bounds["bottom"]));


                }
                else
                {
                    int YDelta = (int)(startPercentageDeltaX * image.Width);

                    var startX = BarcodeStart(result);
                    var endX = BarcodeEnd(result);
                    var yRef = (int)result.ResultPoints[0].Y;

                    var resultY = BarcodeCenterCalculation.LineGetBarcodeCendrePt(image, yRef, startX, endX);

                    // startX and endX from BarcodeStart/BarcodeEnd are only the scan range for the
                    // centre search. Here they are replaced by the first and second points' X,
                    // widened by 15% of the image width on each side.
                    startX = (int)result.ResultPoints[0].X - YDelta;
                    endX = (int)result.ResultPoints[1].X + YDelta;

                    var finalY1 = resultY[0] - 50;
                    var finalY2 = resultY[1] + 50;

                    bounds.Add("left", startX >= 0 ? startX : 0);
                    bounds.Add("top", finalY1 >= 0 ? finalY1 : 0);
                    bounds.Add("right", endX <= xDif ? endX : xDif);
                    bounds.Add("bottom", finalY2 <= yDif ? finalY2 : yDif);

                    bounds.Add("x", Math.Abs(bounds["left"] - bounds["right"]));
                    bounds.Add("y", Math.Abs(bounds["top"] - bounds["bottom"]));

                }
            }
            
            // With fewer than two points, the dictionary is returned empty, so callers must check
            // for keys before reading them.
            return bounds;
        }

        /// <summary>
        /// Checks if a barcode is rescannable by getting a version of this image rotated and iterating over it
        /// </summary>
        /// <param name="image"> Barcode image to decode the barcode value from. </param>
        /// <param name="barcodeResult"> The barcode result containing the image coordinates and value of the barcode result </param>
        /// <param name="options"> The barcode reading options for additional configuration of the scan </param>
        /// <returns> Boolean indicating whether there are multiple instances of the same barcode on the image </returns>
        internal static bool IsMultiBarcode(Image<Rgba32> image, AdvancedBarcodeResult barcodeResult, BarcodeReaderOptions options)
        {
            // Calls the private overload that returns a Rectangle, not the public dictionary
            // overload. It is null only when there are no result points.
            var bounds = BarcodeBounds(barcodeResult, image);
            // create loop of 5 segments within original barcode so that they also scan within the image.
            // if 2 of the 5 scans also result in this barcode result, it is a multi barcode.
            if (bounds != null)
            {
                // Padding runs after the null check because it dereferences bounds.Value. The
                // 2-pixel pull-back it applies across the bars pairs with GetPadding's 0-4
                // offsets, so the five crops sample from 2 pixels before to 2 pixels after the
                // detected edge.
                bounds = ApplyBarcodePadding(image, barcodeResult, bounds);
                int totalScanCount = 0;
                for (int i = 0; i <= 4; i++)
                {

                    var newPadding = GetPadding(barcodeResult, bounds, i);

                    try
                    {
                        // The crop works on a clone that is disposed each pass, so the caller's
                        // image is never altered.
                        using (Image<Rgba32> croppedImg1 = image.Clone(x => x.Crop(newPadding)))
                        {
                            var reScannedBarcode = BarcodeDetector.DetectBarcodes(croppedImg1, false, true, true, true, true, false, options);
                            // Only the first rescanned result is compared, and both value and
                            // format must match. An exception from cropping or indexing the result
                            // is caught below and counts as a miss.
                            if (reScannedBarcode[0].Value == barcodeResult.Value && reScannedBarcode[0].Format == barcodeResult.Format)
                            {
                                totalScanCount++;

                                // The loop stops as soon as a second matching crop is found. A
                                // single match is never enough.
                                if (totalScanCount > 1)
                                {
                                    return true;
                                }
                            }
                        }
                    }
                    catch (Exception exception)
                    {
                        // Failures are only logged, and the loop moves on to the next offset.
                        Console.WriteLine(exception.Message);
                    }


                    
                }
            }
            return false;
        }

        /// <summary>
        /// Applies the additional padding beyond barcode bounds
        /// </summary>
        /// <param name="barcodeResult"> The result of the barcode scanned </param>
        /// <param name="bounds"> The barcode bounds being padded </param>
        /// <param name="i"> The iteration </param>
        /// <returns> A padded rectanlge of barcode bounds </returns>
        private static Rectangle GetPadding(AdvancedBarcodeResult barcodeResult, Rectangle? bounds, int i)
        {
            Rectangle newPadding;

            // Only the cross-bar coordinate moves by i pixels. Width and height stay fixed, so
            // every crop is the same size.
            if (GetBarcodeOrientation(barcodeResult) == BarcodeOrientation.Vertical)
            {
                newPadding = new Rectangle(bounds.Value.X + i, bounds.Value.Y, bounds.Value.Width, bounds.Value.Height);
            }
            else
            {
                newPadding = new Rectangle(bounds.Value.X, bounds.Value.Y + i, bounds.Value.Width, bounds.Value.Height);
            }

            return newPadding;
        }

        /// <summary>
        /// Applies additional padding to the barcode result bounds
        /// </summary>
        /// <param name="image"> The image for which the barcode is being detected on </param>
        /// <param name="barcodeResult"> The result of the barcode being scanned </param>
        /// <param name="bounds"> The barcode bounds being padded </param>
        /// <returns> The coordinates of the bounds of the barcode which are padded to the configured </returns>
        private static Rectangle? ApplyBarcodePadding(Image<Rgba32> image, AdvancedBarcodeResult barcodeResult, Rectangle? bounds)
        {
            double startPercentageDeltaX = 0.15;    // Adjust this to fit your image

            if (GetBarcodeOrientation(barcodeResult) == BarcodeOrientation.Vertical)
            {
                int YDelta = (int)(startPercentageDeltaX * bounds.Value.Height);

                var yAdjusted = bounds.Value.Y - YDelta >= 0 ? bounds.Value.Y - YDelta : 0;
                // The length is grown by 15% at each end and capped at what fits below yAdjusted.
                // The cross axis is only moved back 2 pixels and keeps its size.
                var heightAdjusted = (bounds.Value.Height + (YDelta * 2)) <= (image.Height - yAdjusted) ? bounds.Value.Height + (YDelta * 2) : (image.Height - yAdjusted);

                bounds = new Rectangle(bounds.Value.X - 2, yAdjusted, bounds.Value.Width, heightAdjusted);
            }
            else
            {
                int XDelta = (int)(startPercentageDeltaX * bounds.Value.Width);

                // For example, with X 100, Width 200 and an image width of 300: XDelta is 30,
                // xAdjusted is 70, and the width is capped at 300 - 70 = 230 instead of 260.
                var xAdjusted = (bounds.Value.X - XDelta >= 0 ? bounds.Value.X - XDelta : 0);
                var widthAdjusted = (bounds.Value.Width + (XDelta * 2)) <= (image.Width - xAdjusted) ? bounds.Value.Width + (XDelta * 2) : (image.Width - xAdjusted);

                bounds = new Rectangle(xAdjusted, bounds.Value.Y - 2, widthAdjusted, bounds.Value.Height);
            }

            return bounds;
        }

        /// <summary>
        /// Choose the rectangle for the barcode bounds
        /// </summary>
        /// <param name="result"> The barcode result </param>
        /// <param name="image"> The source image </param>
        /// <returns> Border of the barcode result image </returns>
        private static Rectangle? BarcodeBounds(AdvancedBarcodeResult result, Image<Rgba32> image)
        {
            if (result.ResultPoints.Length != 0)
            {
                Rectangle barcodeBorder = new Rectangle((int)result.ResultPoints[0].X, (int)result.ResultPoints[0].Y, 1, 1);

                if (GetBarcodeOrientation(result) == BarcodeOrientation.Vertical)
                {
                    // In the vertical case the axes are swapped: (image.Width - Y) becomes the x
                    // coordinate and X becomes the y coordinate. This must match the swap used in
                    // the loop below.
                    barcodeBorder = new Rectangle(image.Width - (int)result.ResultPoints[0].Y, (int)result.ResultPoints[0].X, 1, 1);
                }
                // The 1x1 seed rectangle is grown to enclose every point. Right and Bottom are
                // X+Width and Y+Height, so each branch changes only the size or shifts the origin
                // while keeping the far edge.
                foreach (var resultPt in result.ResultPoints)
                {
                    if (GetBarcodeOrientation(result) == BarcodeOrientation.Vertical)
                    {
                        // Determine maximum borders of barcode 
                        if (image.Width - resultPt.Y < barcodeBorder.Left)
                        {
                            barcodeBorder = new Rectangle(image.Width - (int)resultPt.Y, barcodeBorder.Y, barcodeBorder.Width + barcodeBorder.X - (image.Width - (int)resultPt.Y), barcodeBorder.Height);
                        }

                        if (image.Width - resultPt.Y > barcodeBorder.Right)
                        {
                            barcodeBorder = new Rectangle(barcodeBorder.X, barcodeBorder.Y, (image.Width - (int)resultPt.Y) - barcodeBorder.X, barcodeBorder.Height);
                        }

                        if (resultPt.X < barcodeBorder.Top)
                        {
                            barcodeBorder = new Rectangle(barcodeBorder.X, (int)resultPt.X, barcodeBorder.Width, barcodeBorder.Height + barcodeBorder.Y - (int)resultPt.X);
                        }

                        if (resultPt.X > barcodeBorder.Bottom)
                        {
                            barcodeBorder = new Rectangle(barcodeBorder.X, barcodeBorder.Y, barcodeBorder.Width, (int)resultPt.X - barcodeBorder.Y);
                        }
                    }
                    else
                    {
                        // Determine maximum borders of barcode 
                        if (resultPt.X < barcodeBorder.Left)
                        {
                            barcodeBorder = new Rectangle((int)resultPt.X, barcodeBorder.Y, barcodeBorder.Width + barcodeBorder.X - (int)resultPt.X, barcodeBorder.Height);
                        }

                        if (resultPt.X > barcodeBorder.Right)
                        {
                            barcodeBorder = new Rectangle(barcodeBorder.X, barcodeBorder.Y, (int)resultPt.X - barcodeBorder.X, barcodeBorder.Height);
                        }

                        if (resultPt.Y < barcodeBorder.Top)
                        {
                            barcodeBorder = new Rectangle(barcodeBorder.X, (int)resultPt.Y, barcodeBorder.Width, barcodeBorder.Height + barcodeBorder.Y - (int)resultPt.Y);
                        }

                        if (resultPt.Y > barcodeBorder.Bottom)
                        {
                            barcodeBorder = new Rectangle(barcodeBorder.X, barcodeBorder.Y, barcodeBorder.Width, (int)resultPt.Y - barcodeBorder.Y);
                        }
                    }
                    
                }

                return barcodeBorder;
            }
            return null;
        }

        /// <summary>
        /// This method scales the segment bounds found on an image by the content counts and the clip padding.
        /// </summary>
        /// <param name="segments">The segment bounds</param>
        /// <param name="xAxisContentCount"># of content per row</param>
        /// <param name="yAxisContentCount"># of content per column</param>
        /// <param name="width">Width of the image</param>
        /// <param name="height">Height of the image</param>
        /// <param name="clipPadding">The amount of padding for the crop</param>
        /// <returns></returns>
        internal static Dictionary<string, int> AdjustSegmentGrid(Dictionary<string, int> segments, int xAxisContentCount, int yAxisContentCount, int width, int height, int clipPadding)
        {
            Dictionary<string, int> output = new Dictionary<string, int>();

            // The x multiplier uses width and the y multiplier uses height.
            var xMultiplier = getMultiplier(xAxisContentCount, width, clipPadding);
            var yMultiplier = getMultiplier(yAxisContentCount, height, clipPadding);

            int segmentLeft = getOriginPoint(segments, "left", clipPadding, xMultiplier);
            int segmentTop = getOriginPoint(segments, "top", clipPadding, yMultiplier);
            int segmentRight = getOriginPoint(segments, "right", clipPadding, xMultiplier);
            int segmentBottom = getOriginPoint(segments, "bottom", clipPadding, yMultiplier);

            var (segmentWidth, segmentHeight) = getSegmentSize(segmentLeft, segmentTop, segmentRight, segmentBottom);

            output["left"] = segmentLeft;
            output["top"] = segmentTop;
            output["right"] = segmentRight;
            output["bottom"] = segmentBottom;
            output["width"] = segmentWidth;
            output["height"] = segmentHeight;

            return output;
        }

        /// <summary>
        /// Finds the width and height between the segment bounds
        /// </summary>
        /// <param name="left">Left bound</param>
        /// <param name="top">Top bound</param>
        /// <param name="right">Right bound</param>
        /// <param name="bottom">Bottom bound</param>
        /// <returns></returns>
        private static (int, int) getSegmentSize(int left, int top, int right, int bottom)
        {
            int segmentWidth = Math.Abs(right - left);
            int segmentHeight = Math.Abs(bottom - top);
            return (segmentWidth, segmentHeight);
        }

        /// <summary>
        /// Finds the adjusted origin point given a dimension and a multiplier
        /// </summary>
        /// <param name="segments">The segment data from the pages</param>
        /// <param name="dimension">The bound to adjust</param>
        /// <param name="clipPadding">The amount of padding for the crop</param>
        /// <param name="multiplier">The multiplier</param>
        /// <returns></returns>
        private static int getOriginPoint(Dictionary<string, int> segments, string dimension, int clipPadding, double multiplier)
        {
            // A missing or non-positive key gives 0, and the result never goes below 0. Integer
            // division halves clipPadding, so 21 subtracts 10.
            return Math.Max(segments.ContainsKey(dimension) && segments[dimension] > 0 ? (int)Math.Round(segments[dimension] * multiplier) - (clipPadding / 2) : 0, 0);
        }

        /// <summary>
        /// Finds a multiplier using a padding count and the clip padding
        /// </summary>
        /// <param name="paddingCount">The number of paddings</param>
        /// <param name="length">The length of image dimension (X-Axis == Height, Y-Axis == Width)</param>
        /// <param name="clipPadding">The clip padding</param>
        /// <returns></returns>
        private static double getMultiplier(int paddingCount, int length, int clipPadding)
        {
            // For example, a count of 1000 with clipPadding 20 over length 510 gives 2.0. A left
            // of 100 then becomes 200 - 10 = 190.
            return (double)(paddingCount + clipPadding) / (double)length;
        }

        /// <summary>
        /// Finds the number of degrees rotated using an ORIENTATION score out of 360
        /// </summary>
        /// <param name="result"></param>
        /// <returns></returns>
        internal static int? GetBC422_BarcodeRotation(AdvancedBarcodeResult result)
        {
            if (result.Orientation != null)
            {
                // Adding 360 before the modulo maps negative angles into range, so -90 becomes
                // 270. Below -360 the result stays negative, because C# % keeps the dividend's
                // sign.
                var normalizedDegrees = 360 + result.Orientation;
                // Rounding happens after the modulo, so a fractional 359.6 would give 360, not 0.
                return (int)Math.Round((float)normalizedDegrees % 360);
            }
            return null;
        }

        /// <summary>
        /// Finds the number of degrees rotated using an ORIENTATION score out of 360
        /// </summary>
        /// <param name="result"></param>
        /// <param name="padding"></param>
        /// <returns></returns>
        internal static int? GetBC422_BarcodeRotation(AdvancedBarcodeResult result, int padding)
        {
            if (result.Orientation != null)
            {
                // Subtracts the orientation rather than adding it. With padding 0, an orientation
                // of 90 gives 270.
                var normalizedDegrees = 360 - padding - result.Orientation;
                return (int)Math.Round((float)normalizedDegrees % 360);
            }
            return null;
        }

        /// <summary>
        /// Finds the orientation of the image (Landscape uses our y-x)
        /// </summary>
        /// <param name="image"></param>
        /// <returns></returns>
        internal static PageOrientation GetImageOrientation(Image<Rgba32> image)
        {
            // A square image is reported as Portrait.
            if (image.Width > image.Height) { return PageOrientation.Landscape; } else { return PageOrientation.Portrait; }
        }

        /// <summary>
        /// Method to get the barcode orientation from the normalized rotation of the barcode
        /// </summary>
        internal static BarcodeOrientation GetBarcodeOrientation(AdvancedBarcodeResult result)
        {
            // A missing rotation counts as 0, so the barcode is horizontal. Only exactly 90 or 270
            // is vertical, so 89 is horizontal.
            if (GetBC422_BarcodeRotation(result).GetValueOrDefault() == 90 || GetBC422_BarcodeRotation(result).GetValueOrDefault() == 270)
            {
                return BarcodeOrientation.Vertical;
            }
            else
            {
                return BarcodeOrientation.Horizontal;
            }
        }

        /// <summary>
        /// Finds the minimum x point of all result points
        /// </summary>
        /// <param name="result"></param>
        /// <returns></returns>
        private static int BarcodeStart(AdvancedBarcodeResult result)
        {
            // The (int) cast truncates toward zero. These helpers do not skip null points and
            // throw on an empty point list.
            return (int)result.ResultPoints.Min(point => point.X);
        }

        /// <summary>
        /// Finds the maximum x point of all result points
        /// </summary>
        /// <param name="result"></param>
        /// <returns></returns>
        private static int BarcodeEnd(AdvancedBarcodeResult result)
        {
            return (int)result.ResultPoints.Max(point => point.X);
        }

        /// <summary>
        /// Finds the minimum y point of all result points
        /// </summary>
        /// <param name="result"></param>
        /// <returns></returns>
        private static int BarcodeStartY(AdvancedBarcodeResult result)
        {
            return (int)result.ResultPoints.Min(point => point.Y);
        }

        /// <summary>
        /// Finds the maximum y point of all result points
        /// </summary>
        /// <param name="result"></param>
        /// <returns></returns>
        private static int BarcodeEndY(AdvancedBarcodeResult result)
        {
            return (int)result.ResultPoints.Max(point => point.Y);
        }
    }
}
