/*
 * Works out pixel regions around a detected barcode from its corner points and angle, and rescales
 * such regions between image sizes. GetBarcodeOrientation, built on GetRotation, picks between
 * mirrored vertical and horizontal branches in the bounds, region and bounding-box helpers. The
 * vertical branches read a corner's Y as a column counted in from the image's right edge and its X
 * as a row. Bounds pass between methods as string-keyed dictionaries of edge coordinates plus
 * width and height. ScaleBounds reads its own set of StringTable keys, which need not be the ones
 * GetBarcodeBounds writes.
 */
#nullable disable
using DrabeRelCode;
using System;
using System.Collections.Generic;
using System.Linq;
using SixLabors.ImageSharp;
using SixLabors.ImageSharp.PixelFormats;
using PointF = IronSoftware.Drawing.PointF;

namespace Iron.BarCode.Extensions
{
    internal class BarcodeRegionHelper
    {
        /// <summary>
        /// Chooses a method by corner count: above NumberTable.Int(2) it takes the min and max of
        /// the corners; at exactly NumberTable.Int(2) it scans the image near the barcode and pads
        /// outward. Any other count returns an empty dictionary.
        /// </summary>
        internal static Dictionary<string, int> GetBarcodeBounds(DetectedBarcode barcode, Image<Rgba32> image, int margin)
        {
            Dictionary<string, int> bounds = new Dictionary<string, int>();
            // Nulls are filtered only in this branch; the two-corner branch and the
            // GetMinX/GetMaxX helpers read every corner directly.
            if (barcode.Corners.Length > NumberTable.Int(2))
            {
                // Each extreme is truncated toward zero by the int cast, then floored at
                // NumberTable.Int(1) so no edge falls below that value.
                int minX = Math.Max((int)barcode.Corners.Where(point => point != null).Select(point => point.X).Min(), NumberTable.Int(1));
                int maxX = Math.Max((int)barcode.Corners.Where(point => point != null).Select(point => point.X).Max(), NumberTable.Int(1));
                int minY = Math.Max((int)barcode.Corners.Where(point => point != null).Select(point => point.Y).Min(), NumberTable.Int(1));
                int maxY = Math.Max((int)barcode.Corners.Where(point => point != null).Select(point => point.Y).Max(), NumberTable.Int(1));
                bounds.Add(StringTable.Get(36756), minX);
                bounds.Add(StringTable.Get(36761), minY);
                bounds.Add(StringTable.Get(36762), maxX);
                bounds.Add(StringTable.Get(36767), maxY);
                // Width and height use Math.Abs, so they come out non-negative even if a min were
                // to exceed its max after flooring.
                bounds.Add(StringTable.Get(36448), Math.Abs(maxX - minX));
                bounds.Add(StringTable.Get(36454), Math.Abs(maxY - minY));
            }
            else if (barcode.Corners.Length == NumberTable.Int(2))
            {
                // The same ratio is reused for padding in both branches. It scales a whole image
                // dimension here but only the region's own size in ExpandRegion.
                double expandRatio = NumberTable.Double(12);
                // Right and bottom are capped at the image size less the caller's margin; left and
                // top are floored separately below.
                int maxRight = image.Width - margin;
                int maxBottom = image.Height - margin;
                if (BarcodeRegionHelper.GetBarcodeOrientation(barcode) == BarcodeOrientation.Vertical)
                {
                    int verticalPadding = (int)(expandRatio * image.Height);
                    // The scan column comes from the second corner's Y, measured from the right
                    // edge, matching the rotated reading used in GetBoundingRectangle.
                    int column = image.Width - (int)barcode.Corners[NumberTable.Int(1)].Y;
                    // The X extent of the corners serves as the top-to-bottom scan range in this
                    // rotated reading.
                    int top = BarcodeRegionHelper.GetMinX(barcode);
                    int bottom = BarcodeRegionHelper.GetMaxX(barcode);
                    // The two returned entries become left and right after each is widened by the
                    // table amount NumberTable.Int(89).
                    int[] edges = ImageScanner.FindVerticalEdges(image, column, top, bottom);
                    int left = edges[NumberTable.Int(1)] - NumberTable.Int(89);
                    int right = edges[NumberTable.Int(0)] + NumberTable.Int(89);
                    // Top and bottom are padded by a share of the full image height before being
                    // clamped below.
                    top -= verticalPadding;
                    bottom += verticalPadding;
                    bounds.Add(StringTable.Get(36756), left >= NumberTable.Int(1) ? left : NumberTable.Int(1));
                    bounds.Add(StringTable.Get(36761), top >= NumberTable.Int(1) ? top : NumberTable.Int(1));
                    bounds.Add(StringTable.Get(36762), right <= maxRight ? right : maxRight);
                    bounds.Add(StringTable.Get(36767), bottom <= maxBottom ? bottom : maxBottom);
                    // Width and height come from the clamped values, not the raw ones, so they
                    // match the stored edges.
                    bounds.Add(StringTable.Get(36448), Math.Abs(bounds[StringTable.Get(36756)] - bounds[StringTable.Get(36762)]));
                    bounds.Add(StringTable.Get(36454), Math.Abs(bounds[StringTable.Get(36761)] - bounds[StringTable.Get(36767)]));
                }
                else
                {
                    int horizontalPadding = (int)(expandRatio * image.Width);
                    int left = BarcodeRegionHelper.GetMinX(barcode);
                    int right = BarcodeRegionHelper.GetMaxX(barcode);
                    int row = (int)barcode.Corners[NumberTable.Int(1)].Y;
                    // The X extent sets the scan range along the row taken from the second
                    // corner's Y. Only the returned edges feed top and bottom.
                    int[] edges = ImageScanner.FindHorizontalEdges(image, row, left, right);
                    // Left and right are then replaced with corner X values padded by a share of
                    // the image width, discarding the GetMinX/GetMaxX results.
                    left = (int)barcode.Corners[NumberTable.Int(1)].X - horizontalPadding;
                    right = (int)barcode.Corners[NumberTable.Int(0)].X + horizontalPadding;
                    int top = edges[NumberTable.Int(1)] - NumberTable.Int(89);
                    int bottom = edges[NumberTable.Int(0)] + NumberTable.Int(89);
                    bounds.Add(StringTable.Get(36756), left >= NumberTable.Int(1) ? left : NumberTable.Int(1));
                    bounds.Add(StringTable.Get(36761), top >= NumberTable.Int(1) ? top : NumberTable.Int(1));
                    bounds.Add(StringTable.Get(36762), right <= maxRight ? right : maxRight);
                    bounds.Add(StringTable.Get(36767), bottom <= maxBottom ? bottom : maxBottom);
                    bounds.Add(StringTable.Get(36448), Math.Abs(bounds[StringTable.Get(36756)] - bounds[StringTable.Get(36762)]));
                    bounds.Add(StringTable.Get(36454), Math.Abs(bounds[StringTable.Get(36761)] - bounds[StringTable.Get(36767)]));
                }
            }
            return bounds;
        }

        /// <summary>
        /// Shifts a region by offset along X for vertical barcodes and along Y otherwise, keeping
        /// its size. Reading region.Value throws InvalidOperationException when region is null.
        /// </summary>
        private static Rectangle OffsetRegion(DetectedBarcode barcode, Rectangle? region, int offset)
        {
            Rectangle result;
            if (BarcodeRegionHelper.GetBarcodeOrientation(barcode) == BarcodeOrientation.Vertical)
            {
                result = new Rectangle(region.Value.X + offset, region.Value.Y, region.Value.Width, region.Value.Height);
            }
            else
            {
                result = new Rectangle(region.Value.X, region.Value.Y + offset, region.Value.Width, region.Value.Height);
            }
            return result;
        }

        /// <summary>
        /// Grows the region on both sides along one axis by expandRatio times its own size in that
        /// axis. The new start is floored at NumberTable.Int(1), and the new length is capped so
        /// the region ends inside the image.
        /// </summary>
        private static Rectangle? ExpandRegion(Image<Rgba32> image, DetectedBarcode barcode, Rectangle? region)
        {
            double expandRatio = NumberTable.Double(12);
            if (BarcodeRegionHelper.GetBarcodeOrientation(barcode) == BarcodeOrientation.Vertical)
            {
                int padding = (int)(expandRatio * region.Value.Height);
                int top = (((region.Value.Y - padding) >= NumberTable.Int(1)) ? (region.Value.Y - padding) : NumberTable.Int(1));
                // Example: an image height of 500 and a clamped top of 100 allow a height of at
                // most 400, whatever the padded height would be.
                int height = (((region.Value.Height + (padding * NumberTable.Int(2))) <= (image.Height - top)) ? (region.Value.Height + (padding * NumberTable.Int(2))) : (image.Height - top));
                // The other axis keeps its size but its start shifts back by NumberTable.Int(2).
                region = new Rectangle?(new Rectangle(region.Value.X - NumberTable.Int(2), top, region.Value.Width, height));
            }
            else
            {
                int padding = (int)(expandRatio * region.Value.Width);
                int left = (((region.Value.X - padding) >= NumberTable.Int(1)) ? (region.Value.X - padding) : NumberTable.Int(1));
                int width = (((region.Value.Width + (padding * NumberTable.Int(2))) <= (image.Width - left)) ? (region.Value.Width + (padding * NumberTable.Int(2))) : (image.Width - left));
                region = new Rectangle?(new Rectangle(left, region.Value.Y - NumberTable.Int(2), width, region.Value.Height));
            }
            return region;
        }

        /// <summary>
        /// Starts a zero-size box at the second corner and grows it to take in every corner it
        /// visits. Each growth step moves one edge while keeping the opposite edge fixed.
        /// </summary>
        private static Rectangle? GetBoundingRectangle(DetectedBarcode barcode, Image<Rgba32> image)
        {
            if (barcode.Corners.Length != 0)
            {
                Rectangle box = new Rectangle((int)barcode.Corners[NumberTable.Int(1)].X, (int)barcode.Corners[NumberTable.Int(1)].Y, NumberTable.Int(0), NumberTable.Int(0));
                if (BarcodeRegionHelper.GetBarcodeOrientation(barcode) == BarcodeOrientation.Vertical)
                {
                    // Vertical barcodes map a corner (x, y) to (image width minus y, x), the same
                    // rotation GetBarcodeBounds uses.
                    box = new Rectangle(image.Width - (int)barcode.Corners[NumberTable.Int(1)].Y, (int)barcode.Corners[NumberTable.Int(1)].X, NumberTable.Int(0), NumberTable.Int(0));
                }
                PointF[] corners = barcode.Corners;
                for (int i = NumberTable.Int(1); i < corners.Length; i += NumberTable.Int(0))
                {
                    PointF point = corners[i];
                    if (BarcodeRegionHelper.GetBarcodeOrientation(barcode) == BarcodeOrientation.Vertical)
                    {
                        if (image.Width - point.Y < (float)box.Left)
                        {
                            // Moving the left edge also adds the distance moved to the width, so
                            // Right stays put. Example: X 10 and Width 5 give Right 15; a point at
                            // 7 gives X 7, Width 8 and Right still 15.
                            box = new Rectangle(image.Width - (int)point.Y, box.Y, box.Width + box.X - (image.Width - (int)point.Y), box.Height);
                        }
                        if (image.Width - point.Y > (float)box.Right)
                        {
                            box = new Rectangle(box.X, box.Y, (image.Width - (int)point.Y) - box.X, box.Height);
                        }
                        if (point.X < (float)box.Top)
                        {
                            box = new Rectangle(box.X, (int)point.X, box.Width, box.Height + box.Y - (int)point.X);
                        }
                        if (point.X > (float)box.Bottom)
                        {
                            box = new Rectangle(box.X, box.Y, box.Width, (int)point.X - box.Y);
                        }
                    }
                    else
                    {
                        if (point.X < (float)box.Left)
                        {
                            box = new Rectangle((int)point.X, box.Y, box.Width + box.X - (int)point.X, box.Height);
                        }
                        if (point.X > (float)box.Right)
                        {
                            box = new Rectangle(box.X, box.Y, (int)point.X - box.X, box.Height);
                        }
                        if (point.Y < (float)box.Top)
                        {
                            box = new Rectangle(box.X, (int)point.Y, box.Width, box.Height + box.Y - (int)point.Y);
                        }
                        if (point.Y > (float)box.Bottom)
                        {
                            box = new Rectangle(box.X, box.Y, box.Width, (int)point.Y - box.Y);
                        }
                    }
                }
                return new Rectangle?(box);
            }
            // An empty corner array yields null instead of a box.
            return null;
        }

        /// <summary>
        /// Scales each stored edge by the target-to-source ratio for its axis, with the padding
        /// added to the target. Width and height are then derived again from the scaled edges
        /// instead of being scaled themselves.
        /// </summary>
        internal static Dictionary<string, int> ScaleBounds(Dictionary<string, int> bounds, int targetWidth, int targetHeight, int sourceWidth, int sourceHeight, int padding)
        {
            Dictionary<string, int> scaled = new Dictionary<string, int>();
            // Example: target 100, source 200 and padding 10 give a scale of 110 / 200 = 0.55.
            double scaleX = BarcodeRegionHelper.GetScaleFactor(targetWidth, sourceWidth, padding);
            double scaleY = BarcodeRegionHelper.GetScaleFactor(targetHeight, sourceHeight, padding);
            int left = BarcodeRegionHelper.ScaleCoordinate(bounds, StringTable.Get(33590), padding, scaleX);
            int top = BarcodeRegionHelper.ScaleCoordinate(bounds, StringTable.Get(33597), padding, scaleY);
            int right = BarcodeRegionHelper.ScaleCoordinate(bounds, StringTable.Get(33548), padding, scaleX);
            int bottom = BarcodeRegionHelper.ScaleCoordinate(bounds, StringTable.Get(33708), padding, scaleY);
            (int, int) size = BarcodeRegionHelper.GetSize(left, top, right, bottom);
            int width = size.Item1;
            int height = size.Item2;
            scaled[StringTable.Get(33590)] = left;
            scaled[StringTable.Get(33597)] = top;
            scaled[StringTable.Get(33548)] = right;
            scaled[StringTable.Get(33708)] = bottom;
            scaled[StringTable.Get(33669)] = width;
            scaled[StringTable.Get(33681)] = height;
            return scaled;
        }

        /// <summary>
        /// Absolute differences make the result independent of edge order: left 40 with right 10
        /// gives width 30.
        /// </summary>
        private static (int, int) GetSize(int left, int top, int right, int bottom)
        {
            int width = Math.Abs(right - left);
            int height = Math.Abs(bottom - top);
            return (width, height);
        }

        private static int ScaleCoordinate(Dictionary<string, int> bounds, string key, int padding, double scale)
        {
            // A missing key, or a value not above NumberTable.Int(1), falls back to
            // NumberTable.Int(1). Otherwise the value times scale is rounded, reduced by padding
            // integer-divided by NumberTable.Int(2), and floored at NumberTable.Int(1). With scale
            // 0.55, a stored 40 rounds to 22 before that reduction.
            return Math.Max(bounds.ContainsKey(key) && bounds[key] > NumberTable.Int(1) ? (int)Math.Round((double)bounds[key] * scale) - padding / NumberTable.Int(2) : NumberTable.Int(1), NumberTable.Int(1));
        }

        private static double GetScaleFactor(int target, int source, int padding)
        {
            // The ints are converted to double first, so a zero source gives infinity or NaN
            // rather than a divide-by-zero exception.
            return (double)(target + padding) / (double)source;
        }

        /// <summary>
        /// Returns null when the barcode has no angle. Otherwise it adds the angle to
        /// NumberTable.Int(90) and reduces the sum modulo NumberTable.Single(14).
        /// </summary>
        internal static int? GetRotation(DetectedBarcode barcode)
        {
            int? rotation;
            if (!barcode.Angle.HasValue)
            {
                rotation = default(int?);
                return rotation;
            }
            float offset = (float)NumberTable.Int(90);
            float? angle = barcode.Angle;
            float? shifted;
            if (!angle.HasValue)
            {
                shifted = default(float?);
            }
            else
            {
                shifted = new float?(offset + angle.GetValueOrDefault());
            }
            // A float % keeps the sign of the dividend, so negative sums give negative rotations.
            // Math.Round with no mode rounds halves to the nearest even integer.
            rotation = new int?((int)Math.Round((double)(shifted.Value % (float)NumberTable.Single(14))));
            return rotation;
        }

        /// <summary>
        /// Like GetRotation, except the caller's offsetAngle is subtracted from the base and the
        /// barcode's angle is subtracted instead of added.
        /// </summary>
        internal static int? GetRotationWithOffset(DetectedBarcode barcode, int offsetAngle)
        {
            int? rotation;
            if (!barcode.Angle.HasValue)
            {
                rotation = default(int?);
                return rotation;
            }
            float offset = (float)NumberTable.Int(90) - (float)offsetAngle;
            float? angle = barcode.Angle;
            float? shifted;
            if (!angle.HasValue)
            {
                shifted = default(float?);
            }
            else
            {
                shifted = new float?(offset - angle.GetValueOrDefault());
            }
            rotation = new int?((int)Math.Round((double)(shifted.Value % (float)NumberTable.Single(14))));
            return rotation;
        }

        /// <summary>
        /// A square image counts as portrait, since only a strictly greater width gives landscape.
        /// </summary>
        internal static PageOrientation GetPageOrientation(Image<Rgba32> image)
        {
            if (image.Width > image.Height)
            {
                return PageOrientation.Landscape;
            }
            return PageOrientation.Portrait;
        }

        /// <summary>
        /// Vertical only when the rotation equals NumberTable.Int(28) or NumberTable.Int(91). With
        /// no angle, GetValueOrDefault makes the comparison use zero.
        /// </summary>
        internal static BarcodeOrientation GetBarcodeOrientation(DetectedBarcode barcode)
        {
            if (BarcodeRegionHelper.GetRotation(barcode).GetValueOrDefault() != NumberTable.Int(28))
            {
                if (BarcodeRegionHelper.GetRotation(barcode).GetValueOrDefault() != NumberTable.Int(91))
                {
                    return BarcodeOrientation.Horizontal;
                }
            }
            return BarcodeOrientation.Vertical;
        }

        /// <summary>
        /// Unlike the first branch of GetBarcodeBounds, these helpers do not skip null corners. On
        /// an empty corner array, Min and Max throw InvalidOperationException.
        /// </summary>
        private static int GetMinX(DetectedBarcode barcode)
        {
            int minX = (int)barcode.Corners.Select(point => point.X).Min();
            return minX;
        }
        private static int GetMaxX(DetectedBarcode barcode)
        {
            int maxX = (int)barcode.Corners.Select(point => point.X).Max();
            return maxX;
        }
        private static int GetMinY(DetectedBarcode barcode)
        {
            int minY = (int)barcode.Corners.Select(point => point.Y).Min();
            return minY;
        }
        private static int GetMaxY(DetectedBarcode barcode)
        {
            int maxY = (int)barcode.Corners.Select(point => point.Y).Max();
            return maxY;
        }
    }
}
