/*
 * Finds the pixel area a decoded ZXing barcode covers in an ImageSharp image. It gives this area
 * in two forms: a dictionary keyed tagLeft, tagTop, tagRight, tagBottom, tagWidth and tagHeight,
 * and a Rectangle used to judge decode quality. Orientation comes from the result's ORIENTATION
 * metadata. An angle of 90 or 270 counts as vertical, and then a point's Y maps to the horizontal
 * axis as image width minus Y, while its X maps to the vertical axis. HasGoodTagQuality builds a
 * rectangle from the points, widens it, then re-decodes shifted crops of it. ScaleTagBounds
 * rescales a bounds dictionary from one image size to another.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DrabeRelCode;
using SixLabors.ImageSharp.PixelFormats;
using SixLabors.ImageSharp.Processing;
using SixLabors.ImageSharp;
using ZXing;
using Image = SixLabors.ImageSharp.Image;
namespace Iron.BarCode.Extensions
{
    internal class BarcodeTagBoundsHelper
    {
        /// <summary>
        /// With three or more result points, the bounds are the extremes of the non-null points,
        /// each clamped below at 0 but not above. For example, points (10,40), (90,42) and (50,5)
        /// give left 10, right 90, top 5, bottom 42, width 80 and height 37. With exactly two
        /// points, the bounds are estimated from the image instead. With zero or one point, the
        /// returned dictionary is empty.
        /// </summary>
        internal static Dictionary<string, int> GetTagBounds(ZXing.Result result, Image<Rgba32> image, int margin)
        {
            Dictionary<string, int> TagsBounds = new Dictionary<string, int>();
            // Only this branch filters out null points; if every point were null, Min and Max
            // would throw on the empty sequence.
            if (result.ResultPoints.Length > 2)
            {
                int Left = Math.Max((int)result.ResultPoints.Where(rp => rp != null).Min(rp => rp.X), 0);
                int Right = Math.Max((int)result.ResultPoints.Where(rp => rp != null).Max(rp => rp.X), 0);

                int Top = Math.Max((int)result.ResultPoints.Where(rp => rp != null).Min(rp => rp.Y), 0);
                int Bottom = Math.Max((int)result.ResultPoints.Where(rp => rp != null).Max(rp => rp.Y), 0);
                TagsBounds.Add("tagLeft", Left);
                TagsBounds.Add("tagTop", Top);
                TagsBounds.Add("tagRight", Right);
                TagsBounds.Add("tagBottom", Bottom);
                TagsBounds.Add("tagWidth", Math.Abs(Right - Left));
                TagsBounds.Add("tagHeight", Math.Abs(Bottom - Top));
            }
            else if (result.ResultPoints.Length == 2)
            {
                double ZoomPercent = 0.15;
                // In the two-point branches, right and bottom are clamped to the image size minus
                // margin, and left and top are clamped to 0.
                int ResultWidth = image.Width - margin;
                int ResultHeight = image.Height - margin;

                if (Iron.BarCode.Extensions.BarcodeTagBoundsHelper.GetBarcodeOrientation(result) == BarcodeOrientation.Vertical)
                {
                    // having only 2 ResultPoints means that to get correct values, we have to put Left and Right ResultPoints values to Top and Bottom and vice versa.
                    int VertElevation = (int)(ZoomPercent * image.Height);

                    // For a vertical result, the min and max of point X run down the image, so
                    // they end up as top and bottom even though the locals are named height and
                    // width.
                    int EstimatedHeight = Iron.BarCode.Extensions.BarcodeTagBoundsHelper.GetMinPointXVertical(result);
                    int EstimatedWidth = Iron.BarCode.Extensions.BarcodeTagBoundsHelper.GetMaxPointXVertical(result);
                    // The first point's Y is mapped to a horizontal position by subtracting it
                    // from the image width, matching the vertical mapping in GetInitialBounds.
                    int BarCodeX = image.Width - (int)result.ResultPoints[0].Y;
                    // The helper receives the unstretched min and max; the 15% elevation is
                    // applied only afterwards.
                    int[] canvasedBounds = SystemDrawingImageHelper.GetVerticalBarcodeBounds(image, BarCodeX, EstimatedHeight, EstimatedWidth);
                    // The span returned by the helper is padded by 50 pixels on each side before
                    // being clamped.
                    int XBound1 = canvasedBounds[0] - 50;
                    int XBound2 = canvasedBounds[1] + 50;

                    // Top and bottom are stretched by 15% of image height. For example, with
                    // height 1000 the elevation is 150, so an X range of 300 to 600 becomes top
                    // 150 and bottom 750, subject to the clamps below.
                    EstimatedHeight = EstimatedHeight - VertElevation;
                    EstimatedWidth = EstimatedWidth + VertElevation;

                    TagsBounds.Add("tagLeft", (XBound1 >= 0) ? XBound1 : 0);
                    TagsBounds.Add("tagTop", (EstimatedHeight >= 0) ? EstimatedHeight : 0);
                    TagsBounds.Add("tagRight", (XBound2 <= ResultWidth) ? XBound2 : ResultWidth);
                    TagsBounds.Add("tagBottom", (EstimatedWidth <= ResultHeight) ? EstimatedWidth : ResultHeight);
                    // we don't need to improve width and height values at this stage of the logic.
                    TagsBounds.Add("tagWidth", Math.Abs(TagsBounds["tagLeft"] - TagsBounds["tagRight"]));
                    TagsBounds.Add("tagHeight", Math.Abs(TagsBounds["tagTop"] - TagsBounds["tagBottom"]));
                }
                else
                {
                    // having only 2 ResultPoints means that to get correct values, we have to improve these values by adding some gaps to them.                         
                    int HorizElevation = (int)(ZoomPercent * image.Width);
                    // For a horizontal result, the min and max of point X become left and right,
                    // stretched by 15% of image width. The helper's span around the first point's
                    // Y gives top and bottom.
                    int EstimatedHeight = Iron.BarCode.Extensions.BarcodeTagBoundsHelper.GetMinPointX(result);
                    int EstimatedWidth = Iron.BarCode.Extensions.BarcodeTagBoundsHelper.GetMaxPointX(result);
                    int BarCodeY = (int)result.ResultPoints[0].Y;
                    // As in the vertical branch, the helper is called before the elevation changes
                    // the estimates.
                    int[] canvasedBounds = SystemDrawingImageHelper.GetHorizontalBarcodeBounds(image, BarCodeY, EstimatedHeight, EstimatedWidth);
                    EstimatedHeight = EstimatedHeight - HorizElevation;
                    EstimatedWidth = EstimatedWidth + HorizElevation;
                    int YBound1 = canvasedBounds[0] - 50;
                    int YBound2 = canvasedBounds[1] + 50;

                    TagsBounds.Add("tagLeft", (EstimatedHeight >= 0) ? EstimatedHeight : 0);
                    TagsBounds.Add("tagTop", (YBound1 >= 0) ? YBound1 : 0);
                    TagsBounds.Add("tagRight", (EstimatedWidth <= ResultWidth) ? EstimatedWidth : ResultWidth);
                    TagsBounds.Add("tagBottom", (YBound2 <= ResultHeight) ? YBound2 : ResultHeight);
                    TagsBounds.Add("tagWidth", Math.Abs(TagsBounds["tagLeft"] - TagsBounds["tagRight"]));
                    TagsBounds.Add("tagHeight", Math.Abs(TagsBounds["tagTop"] - TagsBounds["tagBottom"]));
                }
            }
            return TagsBounds;
        }
        internal static bool HasGoodTagQuality(Image<Rgba32> image, ZXing.Result result, BarcodeReaderOptions options)
        {
            // GetInitialBounds returns null only when the result has no points; in that case no
            // crops are tried and the method returns false.
            Rectangle? barcodeBounds = Iron.BarCode.Extensions.BarcodeTagBoundsHelper.GetInitialBounds(result, image);

            if (!(barcodeBounds is null))
            {
                // The rectangle is widened before any crop is made, so every crop below shares the
                // same expanded size.
                barcodeBounds = Iron.BarCode.Extensions.BarcodeTagBoundsHelper.ExpandBounds(image, result, barcodeBounds);

                int successCrops = 0;
                // Five crops are tried, offset by 0 to 4 pixels. The method returns true as soon
                // as a second crop decodes to the same text and format; one success alone is not
                // enough.
                for (var i = 0; i <= 4; i++)
                {
                    try
                    {
                        var vertCropBounds = Iron.BarCode.Extensions.BarcodeTagBoundsHelper.GetShiftedCropBounds(result, barcodeBounds, i);

                        using (var clone = image.Clone(x => x.Crop(vertCropBounds)))
                        {
                            // A crop counts as a success only if it decodes to both the same text
                            // and the same barcode format as the original result.
                            var results = ZxingDecodeHelper.Decode(clone, true, options);
                            if (results != null && results.Text == result.Text && results.BarcodeFormat == result.BarcodeFormat)
                            {
                                successCrops++;
                                if (successCrops > 1)
                                {
                                    return true;
                                }
                            }

                        }
                    }
                    catch (Exception e)
                    {
                        // Any exception in a crop attempt is printed and treated as a failed crop.
                        // For example, Crop throws when the rectangle falls outside the image. The
                        // loop then continues.
                        Console.WriteLine(e.Message);
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Shifts the rectangle by offset pixels along X for vertical results and along Y for
        /// horizontal ones, keeping its size. The bounds argument must be non-null, since .Value
        /// throws otherwise.
        /// </summary>
        private static Rectangle GetShiftedCropBounds(ZXing.Result result, Rectangle? bounds, int offset)
        {
            Rectangle vertCropBounds;
            if (Iron.BarCode.Extensions.BarcodeTagBoundsHelper.GetBarcodeOrientation(result) == BarcodeOrientation.Vertical)
            {
                vertCropBounds = new Rectangle(bounds.Value.X + offset, bounds.Value.Y, bounds.Value.Width,
                    bounds.Value.Height);
            }
            else
            {
                vertCropBounds = new Rectangle(bounds.Value.X, bounds.Value.Y + offset, bounds.Value.Width,
                    bounds.Value.Height);
            }

            return vertCropBounds;
        }
        /// <summary>
        /// Grows the rectangle by 15% of its own length on each side along one axis, clamped to the
        /// image, and moves the other edge back by 2 pixels. For a horizontal result with X 100 and
        /// width 200, the elevation is 30, giving X 70 and width 260 when the image is at least 330
        /// wide.
        /// </summary>
        private static Rectangle?  ExpandBounds(Image<Rgba32> image, ZXing.Result result, Rectangle?  bounds)
        {
            double ZoomPercent = 0.15;
            if (Iron.BarCode.Extensions.BarcodeTagBoundsHelper.GetBarcodeOrientation(result) == BarcodeOrientation.Vertical)
            {
                int VertElevation = (int)(ZoomPercent * bounds.Value.Height);
                // The start is clamped at 0. The grown length is then capped at the room left
                // between that start and the image edge.
                int AdjustedVertY = bounds.Value.Y - VertElevation >= 0 ? bounds.Value.Y - VertElevation : 0;
                int AdjustedHeightValue = bounds.Value.Height + VertElevation * 2 <= image.Height - AdjustedVertY
                    ? bounds.Value.Height + VertElevation * 2
                    : image.Height - AdjustedVertY;

                // For vertical results the growth is applied to Y and Height, and X moves back 2
                // pixels with Width unchanged.
                bounds = new Rectangle(bounds.Value.X - 2, AdjustedVertY, bounds.Value.Width, AdjustedHeightValue);
            }
            else
            {
                int HorizElevation = (int)(ZoomPercent * bounds.Value.Width);
                int AdjustedHorizX = bounds.Value.X - HorizElevation >= 0 ? bounds.Value.X - HorizElevation : 0;
                int AdjustedWidthValue = bounds.Value.Width + HorizElevation * 2 <= image.Width - AdjustedHorizX
                    ? bounds.Value.Width + HorizElevation * 2
                    : image.Width - AdjustedHorizX;

                bounds = new Rectangle(AdjustedHorizX, bounds.Value.Y - 2, AdjustedWidthValue, bounds.Value.Height);
            }

            return bounds;
        }
        /// <summary>
        /// Starts with a 1x1 rectangle at the first point, then grows it edge by edge to include
        /// every point. Vertical results use the mapped coordinates (width minus Y, X). For
        /// example, horizontal points (10,20) and (50,25) give (10,20,1,1), then width 40 and
        /// height 5.
        /// </summary>
        private static Rectangle?  GetInitialBounds(ZXing.Result result, Image<Rgba32> image)
        {
            //Set Expandable Barcode starting bounds
            if (result.ResultPoints.Length != 0)
            {
                // Because Right is X plus Width, the 1-pixel start means a lone point yields a 1x1
                // rectangle rather than an empty one.
                Rectangle tmpbounds = new Rectangle((int)result.ResultPoints[0].X, (int)result.ResultPoints[0].Y, 1, 1);

                if (Iron.BarCode.Extensions.BarcodeTagBoundsHelper.GetBarcodeOrientation(result) == BarcodeOrientation.Vertical)
                {
                    // For vertical results, the start is replaced using the same mapping the loop
                    // applies to every point.
                    tmpbounds = new Rectangle(image.Width - (int)result.ResultPoints[0].Y, (int)result.ResultPoints[0].X, 1, 1);

                }

                foreach (ZXing.ResultPoint point in result.ResultPoints)
                {
                    if (Iron.BarCode.Extensions.BarcodeTagBoundsHelper.GetBarcodeOrientation(result) == BarcodeOrientation.Vertical)
                    {
                        if (image.Width - point.Y < tmpbounds.Left)
                        {
                            tmpbounds = new Rectangle(image.Width - (int)point.Y, tmpbounds.Y,
                            (tmpbounds.Width + tmpbounds.X) - (image.Width - (int)point.Y), tmpbounds.Height);
                        }
                        if (image.Width - point.Y > tmpbounds.Right)
                        {
                            tmpbounds = new Rectangle(tmpbounds.X, tmpbounds.Y,
                            (image.Width - (int)point.Y) - tmpbounds.X, tmpbounds.Height);
                        }
                        if (point.X < tmpbounds.Top)
                        {
                            tmpbounds = new Rectangle(tmpbounds.X, (int)point.X, tmpbounds.Width,
                            (tmpbounds.Height + tmpbounds.Y) - (int)point.X);
                        }
                        if (point.X > tmpbounds.Bottom)
                        {
                            tmpbounds = new Rectangle(tmpbounds.X, tmpbounds.Y, tmpbounds.Width,
                            (int)point.X - tmpbounds.Y);
                        }

                    }
                    else
                    {
                        if (point.X < tmpbounds.Left)
                        {
                            tmpbounds = new Rectangle((int)point.X, tmpbounds.Y, (tmpbounds.Width + tmpbounds.X) - (int)point.X, tmpbounds.Height);
                        }
                        if (point.X > tmpbounds.Right)
                        {
                            tmpbounds = new Rectangle(tmpbounds.X, tmpbounds.Y, (int)point.X - tmpbounds.X, tmpbounds.Height);
                        }
                        if (point.Y < tmpbounds.Top)
                        {
                            tmpbounds = new Rectangle(tmpbounds.X, (int)point.Y, tmpbounds.Width, (tmpbounds.Height + tmpbounds.Y) - (int)point.Y);
                        }
                        if (point.Y > tmpbounds.Bottom)
                        {
                            tmpbounds = new Rectangle(tmpbounds.X, tmpbounds.Y, tmpbounds.Width, (int)point.Y - tmpbounds.Y);
                        }
                    }
                }

                return tmpbounds;
            }
            return null;
        }

        /// <summary>
        /// Maps each edge with ratio (size + padding) / originalSize, then subtracts half the
        /// padding, flooring the result at 0. The ratio built from widths scales left and right,
        /// and the one built from heights scales top and bottom. Width and height are then
        /// recomputed from the scaled edges rather than scaled directly.
        /// </summary>
        internal static Dictionary<string, int> ScaleTagBounds(Dictionary<string, int> tags, int width, int height, int originalWidth, int originalHeight, int padding)
        {
            Dictionary<string, int> SortingTags = new Dictionary<string, int>();

            double vertical_ratio = Iron.BarCode.Extensions.BarcodeTagBoundsHelper.GetRatio(width, originalWidth, padding);
            double horizontal_ratio = Iron.BarCode.Extensions.BarcodeTagBoundsHelper.GetRatio(height, originalHeight, padding);

            // For example, width 800, original width 400 and padding 20 give a ratio of 2.05, so a
            // tagLeft of 100 becomes round(205) - 10 = 195.
            int left = Iron.BarCode.Extensions.BarcodeTagBoundsHelper.ScaleTag(tags, "tagLeft", padding, vertical_ratio);
            int top = Iron.BarCode.Extensions.BarcodeTagBoundsHelper.ScaleTag(tags, "tagTop", padding, horizontal_ratio);
            int right = Iron.BarCode.Extensions.BarcodeTagBoundsHelper.ScaleTag(tags, "tagRight", padding, vertical_ratio);
            int bottom = Iron.BarCode.Extensions.BarcodeTagBoundsHelper.ScaleTag(tags, "tagBottom", padding, horizontal_ratio);

            (int Width, int Height) = Iron.BarCode.Extensions.BarcodeTagBoundsHelper.GetSize(left, top, right, bottom);


            SortingTags["tagLeft"] = left;
            SortingTags["tagTop"] = top;
            SortingTags["tagRight"] = right;
            SortingTags["tagBottom"] = bottom;
            SortingTags["tagWidth"] = Width;
            SortingTags["tagHeight"] = Height;
            return SortingTags;
        }

        private static (int Width, int Height) GetSize(int left, int top, int right, int bottom)
        {
            var Width = Math.Abs(right - left);
            var Height = Math.Abs(bottom - top);
            return (Width, Height);
        }

        private static int ScaleTag(Dictionary<string, int> tags, string key, int padding, double ratio)
        {
            // A missing key or a value of 0 or below scales to 0. The padding/2 here is integer
            // division, so a padding of 21 subtracts 10.
            var sortingTag = tags.ContainsKey(key) && tags[key] > 0
                ? (int)Math.Round(tags[key] * ratio) - padding / 2
                : 0;


            sortingTag = Math.Max(sortingTag, 0);
            return sortingTag;
        }

        private static double GetRatio(int size, int originalSize, int padding)
        {
            // The cast happens before the division, so the ratio keeps its fraction; originalSize
            // must be nonzero for the ratio to be finite.
            return (double)(size + padding) / originalSize;
        }
        /// <summary>
        /// Returns the ORIENTATION metadata only when it is stored as a boxed int. A missing entry,
        /// missing metadata or a value of another type all give null.
        /// </summary>
        internal static int? GetOrientationAngle(ZXing.Result result)
        {


            if(result.ResultMetadata != null && result.ResultMetadata.Keys.Contains(ResultMetadataType.ORIENTATION))
            {
                var orientation = result.ResultMetadata[ResultMetadataType.ORIENTATION];
                if(orientation is int)
                {
                    var angle = (int)orientation;
                    return angle;
                }

            }
            return null;
        }

        /// <summary>
        /// A square image counts as portrait, since only a strictly greater width is landscape.
        /// </summary>
        internal static PageOrientation GetPageOrientation(Image<Rgba32> image)
        {
            if (image.Width > image.Height)
            {
                return DrabeRelCode.PageOrientation.Landscape;
            }
            return DrabeRelCode.PageOrientation.Portrait;
        }
        internal static BarcodeOrientation GetBarcodeOrientation(ZXing.Result result)
        {
            // Only the exact angles 90 and 270 are vertical. A null angle or any other value, such
            // as 180, is treated as horizontal.
            if (Iron.BarCode.Extensions.BarcodeTagBoundsHelper.GetOrientationAngle(result) is 90 or 270)
            {
                return DrabeRelCode.BarcodeOrientation.Vertical;
            }

            return DrabeRelCode.BarcodeOrientation.Horizontal;
        }
        /// <summary>
        /// Uses only the first two points, so the result needs at least two. The cast truncates the
        /// float toward zero.
        /// </summary>
        private static int GetMinPointX(ZXing.Result result)
        {
            return (int)Math.Min(result.ResultPoints[0].X, result.ResultPoints[1].X);
        }
        private static int GetMaxPointX(ZXing.Result result)
        {
            return (int)Math.Max(result.ResultPoints[0].X, result.ResultPoints[1].X);
        }
        /// <summary>
        /// Computes the same value as GetMinPointX; the vertical branch calls this one.
        /// </summary>
        private static int GetMinPointXVertical(ZXing.Result result)
        {
            return (int)Math.Min(result.ResultPoints[0].X, result.ResultPoints[1].X);
        }
        /// <summary>
        /// Computes the same value as GetMaxPointX, the max of the first two points' X.
        /// </summary>
        private static int GetMaxPointXVertical(ZXing.Result result)
        {
            return (int)Math.Max(result.ResultPoints[0].X, result.ResultPoints[1].X);
        }
    }
}
