/*
 * Derives a pixel rectangle for a detected barcode on a page bitmap and classifies page and
 * barcode orientation. FindBarcodeLocations returns a dictionary keyed x1, y1, x2, y2, Width and
 * Height. It takes either the bounding box of the region points or, for exactly nine points, scans
 * the image with ImageScanExtentions and pads the result. ReCalculatedToOriginalLocation can then
 * shift those corners back by the border width that was added around the image.
 * GetBarcodeOrientation reads the rotation stored in the barcode's additional info to choose
 * between the two scan directions.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;

namespace DrabeRelCode.Extensions
{
    internal class PageAndBarcodeTools
    {
        /// <summary>
        /// Returns an empty dictionary when fewer than nine non-null region points exist, so
        /// callers must check for keys before reading them.
        /// </summary>
        internal static Dictionary<string, int> FindBarcodeLocations(Barcode barcode, Bitmap original, int addedBorder)
        {
            var locations = new Dictionary<string, int>();
            // With more than nine points, the rectangle is the plain min and max of the points'
            // Left and Top, truncated to int, with no margin or clamping.
            if (barcode.BarcodeRegion.Count(rp => rp != null) > 9)
            {
                var
                b = (int)barcode.BarcodeRegion.Where(rp => rp != null).Min(rp => rp.Left);
                var
                d = (int)barcode.BarcodeRegion.Where(rp => rp != null).Max(rp => rp.Left);
                var
                c = (int)barcode.BarcodeRegion.Where(rp => rp != null).Min(rp => rp.Top);
                var
                e = (int)barcode.BarcodeRegion.Where(rp => rp != null).Max(rp => rp.Top);
                locations.Add("x1", b);
                locations.Add("y1", c);
                locations.Add("x2", d);
                locations.Add("y2", e);
                locations.Add("Width", Math.Abs(d - b));
                locations.Add("Height", Math.Abs(e - c));
            }
            else if (barcode.BarcodeRegion.Where(rp => rp != null).ToArray().Length == 9)
            {

                // Padding along the scanned direction is 5 pixels when the added border is at most
                // 5, otherwise 50; for example, addedBorder 20 gives 50.
                var margin = addedBorder <= 5 ? 5 : 50;

                if (GetBarcodeOrientation(barcode) == BarcodeOrientation.Degree90)
                {
                    // The first point's Top, measured from the image's right edge, gives the
                    // column passed to the horizontal bounds scan.
                    var right = original.Width - (int)barcode.BarcodeRegion[0].Top;
                    var y1 = ytop(barcode);
                    var y2 = ybottom(barcode);
                    int[] bounds = ImageScanExtentions.FindXBounds(original, right, y1, y2);
                    // The scanned bounds get a fixed 5-pixel pad, independent of margin.
                    var x1 = bounds[0] - 5;
                    var x2 = bounds[1] + 5;
                    y1 -= margin;
                    y2 += margin;

                    // Each corner is clamped to the image, so x1 of -12 becomes 0 and an x2 past
                    // Width becomes Width; Width and Height are computed from the clamped corners.
                    locations.Add("x1", x1 >= 0 ? x1 : 0);
                    locations.Add("y1", y1 >= 0 ? y1 : 0);
                    locations.Add("x2", x2 <= original.Width ? x2 : original.Width);
                    locations.Add("y2", y2 <= original.Height ? y2 : original.Height);
                    locations.Add("Width", Math.Abs(locations["x1"] - locations["x2"]));
                    locations.Add("Height", Math.Abs(locations["y1"] - locations["y2"]));

                }
                else
                {
                    var x1 = xBottom(barcode);
                    var x2 = xTop(barcode);
                    var top = (int)barcode.BarcodeRegion[0].Top;
                    // The vertical scan runs at the first point's Top between the two Left
                    // extremes, and then x1 and x2 are reset to the first and second points' Left,
                    // widened by margin.
                    int[] bounds = ImageScanExtentions.FindYBounds(original, top, x1, x2);
                    x1 = (int)barcode.BarcodeRegion[0].Left - margin;
                    x2 = (int)barcode.BarcodeRegion[1].Left + margin;
                    var yMin = bounds[0] - 5;
                    var yMax = bounds[1] + 5;
                    locations.Add("x1", x1 >= 0 ? x1 : 0);
                    locations.Add("y1", yMin >= 0 ? yMin : 0);
                    locations.Add("x2", x2 <= original.Width ? x2 : original.Width);
                    locations.Add("y2", yMax <= original.Height ? yMax : original.Height);
                    locations.Add("Width", Math.Abs(locations["x1"] - locations["x2"]));
                    locations.Add("Height", Math.Abs(locations["y1"] - locations["y2"]));
                }
            }

            return locations;
        }

        /// <summary>
        /// Subtracts addedBorder from each corner key that is present; for example, x1 of 60 with a
        /// border of 50 becomes 10. Width and Height stay unchanged because both corners move
        /// equally, and an empty dictionary passes through untouched.
        /// </summary>
        internal static void ReCalculatedToOriginalLocation(ref Dictionary<string, int> locations, int addedBorder)
        {
            if (locations.ContainsKey("y1")) // If located...
                locations["y1"] = locations["y1"] - addedBorder;
            if (locations.ContainsKey("x1"))
                locations["x1"] = locations["x1"] - addedBorder;
            if (locations.ContainsKey("x2"))
                locations["x2"] = locations["x2"] - addedBorder;
            if (locations.ContainsKey("y2"))
                locations["y2"] = locations["y2"] - addedBorder;
        }

        internal static int? GetBarcodeRotation(Barcode barcode)
        {
            // Yields a value only when the stored rotation is a boxed int; an absent key or any
            // other type gives null.
            if (barcode.BarcodeAdditionalInfo.Keys.Contains(BarcodeAdditionalInfoNameFields.BarcodeRotation))
            {
                var to = barcode.BarcodeAdditionalInfo[BarcodeAdditionalInfoNameFields.BarcodeRotation];
                if (to is int)
                    return (int)to;
            }

            return null;
        }

        internal static PageOrientation GetPageOrientation(Bitmap image)
        {
            // A square image counts as portrait.
            if (image.Width > image.Height)
            {
                return PageOrientation.LandScape;
            }

            return PageOrientation.Portrait;
        }

        internal static BarcodeOrientation GetBarcodeOrientation(Barcode barcode)
        {
            var rot = GetBarcodeRotation(barcode);
            // Only 90 and -270 map to Degree90; null, 0, 180, 270 and any other value fall through
            // to Degree0.
            switch (rot)
            {
                case 90:
                case -270:
                    return BarcodeOrientation.Degree90;
                default:
                    return BarcodeOrientation.Degree0;
            }
        }
        /// <summary>
        /// Each helper returns the smaller or larger Left of the first two region points, truncated
        /// to int.
        /// </summary>
        private static int xBottom(Barcode cy) => (int)Math.Min(cy.BarcodeRegion[0].Left, cy.BarcodeRegion[1].Left);
        private static int xTop(Barcode cz) => (int)Math.Max(cz.BarcodeRegion[0].Left, cz.BarcodeRegion[1].Left);
        private static int ytop(Barcode da) => (int)Math.Min(da.BarcodeRegion[0].Left, da.BarcodeRegion[1].Left);
        private static int ybottom(Barcode db) => (int)Math.Max(db.BarcodeRegion[0].Left, db.BarcodeRegion[1].Left);
    }
}
