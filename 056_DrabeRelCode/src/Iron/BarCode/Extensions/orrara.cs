/*
 * Estimates a barcode's pixel region from the points held in an orrarg result and an ImageSharp
 * image, and rescales such regions for zoomed images. pvsift returns a dictionary of side
 * positions plus width and height. How it builds them depends on the scan orientation from pvsige,
 * which in turn reads the angle that pvsigb derives from the result's rotation brafut. In the
 * two-point case it calls orraqx.yailyc or orraqx.yailyb to find edges along a scan line, then
 * clamps every side inside the image. pvsifx maps such a dictionary through zoom factors and
 * padding. The rectangle helpers follow the same orientation test and, for the orientation picked
 * by orrbkn.jcomog(2), map a point to (image.Width - Y, X).
 */
using static System.Math;
using static System.Linq.Enumerable;
using DrabeRelCode;
using System.Collections.Generic;
using SixLabors.ImageSharp;
namespace Iron.BarCode.Extensions
{
    internal class orrara
    {
        /// <summary>Estimates the barcode bounding box from the known points of a result.</summary>
        internal static Dictionary<string, int> pvsift(orrarg result, Image<SixLabors.ImageSharp.PixelFormats.Rgba32> image, int margin)
        {
            // Both branches add the same six keys, taken from orrbkm.jcomod. If the point count
            // matches neither test, the dictionary is returned empty, so callers must check for
            // keys before indexing.
            var v = new Dictionary<string, int>();
            if (result.brafuu.Length > orrbkn.jcomog(0))
            {
                // Bounding calculation when known points are available
                int left = Max((int)result.brafuu.Where(point => point != null).Min(point => point.X), orrbkn.jcomog(1));
                int right = Max((int)result.brafuu.Where(point => point != null).Max(point => point.X), orrbkn.jcomog(1));
                int top = Max((int)result.brafuu.Where(point => point != null).Min(point => point.Y), orrbkn.jcomog(1));
                int bottom = Max((int)result.brafuu.Where(point => point != null).Max(point => point.Y), orrbkn.jcomog(1));
                v.Add(orrbkm.jcomod(36766), left);
                v.Add(orrbkm.jcomod(36765), top);
                v.Add(orrbkm.jcomod(36752), right);
                v.Add(orrbkm.jcomod(36759), bottom);
                // Width and height are absolute differences, so left 10 and right 90 give 80 even
                // if the order were reversed.
                v.Add(orrbkm.jcomod(34922), Abs(right - left));
                v.Add(orrbkm.jcomod(34924), Abs(bottom - top));
            }
            else if (result.brafuu.Length == orrbkn.jcomog(0))
            {
                // Bounding calculation when only two points are known
                double factor = orrbkn.jcomoj(13);
                // Upper caps for right and bottom keep the region margin pixels clear of the far
                // edges: an 800 px wide image with margin 20 allows right up to 780.
                int maxX = image.Width - margin;
                int maxY = image.Height - margin;
                if ((int)pvsige(result) == orrbkn.jcomog(2))
                {
                    // Padding is a fraction of the image height: with factor f and height 500, it
                    // is (int)(500·f), later added to both ends of the vertical span.
                    int padding = (int)(factor * image.Height);
                    // Scan column mirrored from the point's Y, matching the (Width - Y, X) mapping
                    // used in GetPointBounds for this orientation.
                    int scanLine = image.Width - (int)result.brafuu[orrbkn.jcomog(1)].Y;
                    // In this orientation the points' X runs along the image's vertical axis, so
                    // the X extremes serve as top and bottom.
                    int top = GetMinX(result);
                    int bottom = GetMaxX(result);
                    // Edges are searched between the unpadded top and bottom; padding is applied
                    // only afterwards. Elements orrbkn.jcomog(1) and orrbkn.jcomog(2) of the
                    // result are read, so the array must have at least that many entries.
                    int[] edges = orraqx.yailyc(image, scanLine, top, bottom);
                    int left = edges[orrbkn.jcomog(1)] - orrbkn.jcomog(105);
                    int right = edges[orrbkn.jcomog(2)] + orrbkn.jcomog(105);
                    top -= padding;
                    bottom += padding;
                    // Each side is stored clamped: left and top no lower than orrbkn.jcomog(1),
                    // right no more than maxX, bottom no more than maxY.
                    v.Add(orrbkm.jcomod(36766), left >= orrbkn.jcomog(1) ? left : orrbkn.jcomog(1));
                    v.Add(orrbkm.jcomod(36765), top >= orrbkn.jcomog(1) ? top : orrbkn.jcomog(1));
                    v.Add(orrbkm.jcomod(36752), right <= maxX ? right : maxX);
                    v.Add(orrbkm.jcomod(36759), bottom <= maxY ? bottom : maxY);
                    // Width and height come from the stored, clamped sides rather than the raw
                    // ones, so they agree with the dictionary's own corners.
                    v.Add(orrbkm.jcomod(34922), Abs(v[orrbkm.jcomod(36766)] - v[orrbkm.jcomod(36752)]));
                    v.Add(orrbkm.jcomod(34924), Abs(v[orrbkm.jcomod(36765)] - v[orrbkm.jcomod(36759)]));
                }
                else
                {
                    // In this orientation the padding is a fraction of the image width instead of
                    // its height.
                    int padding = (int)(factor * (double)image.Width);
                    int left = GetMinX(result);
                    int right = GetMaxX(result);
                    int scanLine = (int)result.brafuu[orrbkn.jcomog(1)].Y;
                    // Edges are found along the row of the point between the X extremes. Left and
                    // right are then replaced by the two points' X plus padding, so the edges only
                    // feed top and bottom.
                    int[] edges = orraqx.yailyb(image, scanLine, left, right);
                    left = (int)result.brafuu[orrbkn.jcomog(1)].X - padding;
                    right = (int)result.brafuu[orrbkn.jcomog(2)].X + padding;
                    int top = edges[orrbkn.jcomog(1)] - orrbkn.jcomog(105);
                    int bottom = edges[orrbkn.jcomog(2)] + orrbkn.jcomog(105);
                    v.Add(orrbkm.jcomod(36766), left >= orrbkn.jcomog(1) ? left : orrbkn.jcomog(1));
                    v.Add(orrbkm.jcomod(36765), top >= orrbkn.jcomog(1) ? top : orrbkn.jcomog(1));
                    v.Add(orrbkm.jcomod(36752), right <= maxX ? right : maxX);
                    v.Add(orrbkm.jcomod(36759), bottom <= maxY ? bottom : maxY);
                    v.Add(orrbkm.jcomod(34922), Abs(v[orrbkm.jcomod(36766)] - v[orrbkm.jcomod(36752)]));
                    v.Add(orrbkm.jcomod(34924), Abs(v[orrbkm.jcomod(36765)] - v[orrbkm.jcomod(36759)]));
                }
            }
            return v;
        }

        /// <summary>Shifts the bounding rectangle by an offset in the scan direction.</summary>
        private static Rectangle AddScanOffset(orrarg result, Rectangle? bounds, int offset)
        {
            // Reading bounds.Value throws InvalidOperationException when bounds is null.
            Rectangle shifted;
            // The offset moves X in the orientation picked by orrbkn.jcomog(2) and moves Y in
            // every other case.
            if ((int)pvsige(result) == orrbkn.jcomog(2))
            {
                shifted = new Rectangle(bounds.Value.X + offset, bounds.Value.Y, bounds.Value.Width, bounds.Value.Height);
            }
            else
            {
                shifted = new Rectangle(bounds.Value.X, bounds.Value.Y + offset, bounds.Value.Width, bounds.Value.Height);
            }
            return shifted;
        }

        /// <summary>Pads the bounding rectangle across the scan direction, kept inside the image.</summary>
        private static Rectangle? PadRectangle(Image<SixLabors.ImageSharp.PixelFormats.Rgba32> image, orrarg result, Rectangle? bounds)
        {
            // The same factor as in pvsift, here scaled by the rectangle's own size, not the
            // image's.
            double factor = orrbkn.jcomoj(13);
            // Add some space to make allowance for cases when scan is called before rotation done perfectly
            if ((int)pvsige(result) == orrbkn.jcomog(2))
            {
                int padding = (int)(factor * bounds.Value.Height);
                // Top moves up by the padding but stops at orrbkn.jcomog(1). The height then grows
                // by padding times orrbkn.jcomog(0), cut down so the rectangle ends at
                // image.Height at most.
                int top = bounds.Value.Y - padding >= orrbkn.jcomog(1) ? bounds.Value.Y - padding : orrbkn.jcomog(1);
                int height = bounds.Value.Height + (padding * orrbkn.jcomog(0)) <= image.Height - top ? bounds.Value.Height + (padding * orrbkn.jcomog(0)) : image.Height - top;
                // Only the vertical extent is padded; X is shifted by orrbkn.jcomog(0) and the
                // width is kept.
                bounds = new Rectangle(bounds.Value.X - orrbkn.jcomog(0), top, bounds.Value.Width, height);
            }
            else
            {
                int padding = (int)(factor * bounds.Value.Width);
                // Mirrors the branch above on the horizontal axis: left stops at orrbkn.jcomog(1),
                // width is capped at image.Width - left, and Y is shifted by orrbkn.jcomog(0).
                int left = bounds.Value.X - padding >= orrbkn.jcomog(1) ? bounds.Value.X - padding : orrbkn.jcomog(1);
                int width = bounds.Value.Width + (padding * orrbkn.jcomog(0)) <= image.Width - left ? bounds.Value.Width + (padding * orrbkn.jcomog(0)) : image.Width - left;
                bounds = new Rectangle(left, bounds.Value.Y - orrbkn.jcomog(0), width, bounds.Value.Height);
            }
            return bounds;
        }

        /// <summary>Calculates a pixel bounding box around the barcode points.</summary>
        private static Rectangle? GetPointBounds(orrarg result, Image<SixLabors.ImageSharp.PixelFormats.Rgba32> image)
        {
            // No points gives null rather than an empty rectangle.
            if (result.brafuu.Length != 0)
            {
                // Start with a small rectangle at the first known point
                Rectangle bounds = new Rectangle((int)result.brafuu[orrbkn.jcomog(1)].X, (int)result.brafuu[orrbkn.jcomog(1)].Y, orrbkn.jcomog(2), orrbkn.jcomog(2));
                if ((int)pvsige(result) == orrbkn.jcomog(2))
                {
                    bounds = new Rectangle(image.Width - (int)result.brafuu[orrbkn.jcomog(1)].Y, (int)result.brafuu[orrbkn.jcomog(1)].X, orrbkn.jcomog(2), orrbkn.jcomog(2));
                }
                IronSoftware.Drawing.PointF[] points = result.brafuu;
                // The loop starts and steps by constants from orrbkn, so which points are visited
                // depends on those values.
                for (int index = orrbkn.jcomog(1); index < points.Length; index += orrbkn.jcomog(2))
                {
                    IronSoftware.Drawing.PointF point = points[index];
                    if ((int)pvsige(result) == orrbkn.jcomog(2))
                    {
                        // Growing a side keeps the opposite edge fixed. With X 50 and Width 10
                        // (Right 60), a point at 40 gives X 40 and Width 20, and Right stays 60.
                        if (image.Width - point.Y < bounds.Left)
                            bounds = new Rectangle(image.Width - (int)point.Y, bounds.Y, bounds.Width + bounds.X - (image.Width - (int)point.Y), bounds.Height);
                        if (image.Width - point.Y > bounds.Right)
                            bounds = new Rectangle(bounds.X, bounds.Y, (image.Width - (int)point.Y) - bounds.X, bounds.Height);
                        if (point.X < bounds.Top)
                            bounds = new Rectangle(bounds.X, (int)point.X, bounds.Width, bounds.Height + bounds.Y - (int)point.X);
                        if (point.X > bounds.Bottom)
                            bounds = new Rectangle(bounds.X, bounds.Y, bounds.Width, (int)point.X - bounds.Y);
                    }
                    else
                    {
                        if (point.X < bounds.Left)
                            bounds = new Rectangle((int)point.X, bounds.Y, bounds.Width + bounds.X - (int)point.X, bounds.Height);
                        if (point.X > bounds.Right)
                            bounds = new Rectangle(bounds.X, bounds.Y, (int)point.X - bounds.X, bounds.Height);
                        if (point.Y < bounds.Top)
                            bounds = new Rectangle(bounds.X, (int)point.Y, bounds.Width, bounds.Height + bounds.Y - (int)point.Y);
                        if (point.Y > bounds.Bottom)
                            bounds = new Rectangle(bounds.X, bounds.Y, bounds.Width, (int)point.Y - bounds.Y);
                    }
                }
                return bounds;
            }
            return null;
        }

        /// <summary>Computes zoom multipliers and post-zoom region offsets from barcode grid size and bounding box.</summary>
        internal static Dictionary<string, int> pvsifx(Dictionary<string, int> region, int width, int height, int zoomedWidth, int zoomedHeight, int padding)
        {
            var v = new Dictionary<string, int>();
            // Calculate multipliers from zoom factors
            double horizontalFactor = GetZoomFactor(width, zoomedWidth, padding);
            double verticalFactor = GetZoomFactor(height, zoomedHeight, padding);

            // Sides are read from region under the same keys they are written to, so output keys
            // match input keys.
            int left = GetScaledOffset(region, orrbkm.jcomod(34919), padding, horizontalFactor);
            int top = GetScaledOffset(region, orrbkm.jcomod(34938), padding, verticalFactor);
            int right = GetScaledOffset(region, orrbkm.jcomod(34937), padding, horizontalFactor);
            int bottom = GetScaledOffset(region, orrbkm.jcomod(34940), padding, verticalFactor);

            var(spanWidth, spanHeight) = GetSpan(left, top, right, bottom);
            v[orrbkm.jcomod(34919)] = left;
            v[orrbkm.jcomod(34938)] = top;
            v[orrbkm.jcomod(34937)] = right;
            v[orrbkm.jcomod(34940)] = bottom;
            v[orrbkm.jcomod(34931)] = spanWidth;
            v[orrbkm.jcomod(34933)] = spanHeight;
            return v;
        }

        /// <summary>Returns the width and height between left/right and top/bottom offsets.</summary>
        private static (int width, int height) GetSpan(int left, int top, int right, int bottom)
        {
            int width = Abs(right - left);
            int height = Abs(bottom - top);
            return (width, height);
        }

        /// <summary>Computes a padded, zoom-scaled offset for one side of the region.</summary>
        private static int GetScaledOffset(Dictionary<string, int> region, string key, int padding, double factor)
        {
            // A side that is missing or not above orrbkn.jcomog(1) becomes orrbkn.jcomog(1).
            // Otherwise it is scaled and rounded, then reduced by padding divided by
            // orrbkn.jcomog(0) using integer division. The result is clamped below again, so 200
            // at factor 0.5 gives 100 minus that share of padding.
            return Max(region.ContainsKey(key) && region[key] > orrbkn.jcomog(1) ? (int)Round(region[key] * factor) - (padding / orrbkn.jcomog(0)) : orrbkn.jcomog(1), orrbkn.jcomog(1));
        }

        /// <summary>Returns the scaling factor between the padded size and the zoomed size.</summary>
        private static double GetZoomFactor(int size, int zoomedSize, int padding)
        {
            // Floating-point division means a zoomedSize of zero gives infinity or NaN rather than
            // an exception.
            return ((double)size + padding) / zoomedSize;
        }

        /// <summary>Normalises the barcode rotation into a scan angle.</summary>
        internal static int? pvsigb(orrarg result)
        {
            // With no rotation on the result, no angle is produced, and callers get null.
            if (result.brafut.HasValue)
            {
                float angle = orrbkn.jcomog(106) + result.brafut.Value;
                // C# % keeps the sign of the dividend, so a negative sum stays negative. Rounding
                // happens after the remainder is taken.
                int scanAngle = (int)Round(angle % orrbkn.jcomoi(14));
                return scanAngle;
            }
            return null;
        }

        /// <summary>Calculates the remaining rotation offset between the given angle and the barcode rotation.</summary>
        internal static int? pvsigc(orrarg result, int angle)
        {
            if (result.brafut.HasValue)
            {
                // Same normalisation as pvsigb, but the given angle is subtracted along with the
                // rotation.
                float offset = orrbkn.jcomog(106) - angle - result.brafut.Value;
                int scanAngle = (int)Round(offset % orrbkn.jcomoi(14));
                return scanAngle;
            }
            return null;
        }

        /// <summary>Returns landscape or portrait based on whether image width exceeds height.</summary>
        internal static PageOrientation pvsigd(Image<SixLabors.ImageSharp.PixelFormats.Rgba32> image)
        {
            // Only a strictly wider image takes the first value; square images get the second.
            if (image.Width > image.Height)
                return (PageOrientation)orrbkn.jcomog(1);
            else
                return (PageOrientation)orrbkn.jcomog(2);
        }

        /// <summary>Returns horizontal or vertical orientation from the scan angle.</summary>
        internal static BarcodeOrientation pvsige(orrarg result)
        {
            // A null angle becomes 0 through GetValueOrDefault before the comparison. pvsigb is
            // evaluated again on each call, and pvsige itself is called repeatedly by the methods
            // above.
            if (pvsigb(result).GetValueOrDefault() == orrbkn.jcomog(28) || pvsigb(result).GetValueOrDefault() == orrbkn.jcomog(107))
                return (BarcodeOrientation)orrbkn.jcomog(2);
            else
                return (BarcodeOrientation)orrbkn.jcomog(1);
        }

        /// <summary>
        /// These extremes include every point, with no null filter, and Min or Max throws on an
        /// empty array.
        /// </summary>
        private static int GetMinX(orrarg result) => (int)result.brafuu.Min(point => point.X);

        private static int GetMaxX(orrarg result) => (int)result.brafuu.Max(point => point.X);

        /// <summary>
        /// Y counterparts of the two helpers above, with the same empty-array behaviour.
        /// </summary>
        private static int GetMinY(orrarg result) => (int)result.brafuu.Min(point => point.Y);

        private static int GetMaxY(orrarg result) => (int)result.brafuu.Max(point => point.Y);
    }
}
