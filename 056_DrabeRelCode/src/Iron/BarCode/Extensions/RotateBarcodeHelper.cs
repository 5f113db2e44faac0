/*
 * Checks a detected barcode again by cropping the image around its corner points and reading the
 * crop, and turns those points into crop bounds and rescaled values. RotateCropForDetection drives
 * the check: CalculateTemporaryArea builds a bounding rectangle, ExpandArea widens it by 33%
 * across the barcode, and ShiftArea moves it by 0 to 3 pixels before each read. Each step picks
 * its axis from GetBarcodeOrientation, which turns the result's rotation into Left or Top. For
 * Left, a corner point (X, Y) is used as (image width minus Y, X). CalculateAreaValues and
 * CalculateValueFromCropOutPut also return string-keyed dictionaries of bounds and scaled values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DrabeRelCode;
using SixLabors.ImageSharp.PixelFormats;
using SixLabors.ImageSharp.Processing;
using CropRectangle = SixLabors.ImageSharp.Rectangle;
using Image = SixLabors.ImageSharp.Image<SixLabors.ImageSharp.PixelFormats.Rgba32>;

namespace Iron.BarCode.Extensions;

/// <summary>
/// The rotate barcode helper.
/// </summary>
internal partial class RotateBarcodeHelper
{
    #region For This Project 
    /// <summary>
    /// Crops the area around the detected barcode at small offsets and reads it again.
    /// Returns true when the same barcode is read again more than once.
    /// </summary>
    /// <param name="sourceImage">The source image</param>
    /// <param name="singleBarcode">The single barcode</param>
    /// <param name="options">The barcode reader options</param>
    /// <returns>A bool</returns>
    internal static bool RotateCropForDetection(Image sourceImage, BarcodeResults singleBarcode, BarcodeReaderOptions options)
    {
        // Gives null only when the barcode has no corner points, so there is nothing to crop.
        var temparea = CalculateTemporaryArea(singleBarcode, sourceImage);

        if (temparea is null)
        {
            return false;
        }

        // ExpandArea reads temparea.Value, so it must run only after the null check above.
        temparea = ExpandArea(sourceImage, singleBarcode, temparea);
        // Counts crops whose read gives the same value and type; one match alone is not enough.
        var matchCount = 0;

        // try four offsets of the crop area
        for (var i = 0; i <= 3; i++)
        {
            // For Left the crop moves right by the offset, otherwise down, so the four tries cover
            // shifts of 0, 1, 2 and 3 pixels.
            var newArea = ShiftArea(singleBarcode, temparea, i);

            try
            {
                // Clone leaves the source image untouched; the crop is disposed at the end of each
                // try.
                using var croppedImage = sourceImage.Clone(x => x.Crop(newArea));
                // Only the first result of the crop is compared. Any exception from cropping or
                // detecting is caught below, and that offset counts as no match.
                var barcodeResult = BarcodeDetector.DetectBarcodes(croppedImage, true, false, false, false, false, true, options)[0];

                if (barcodeResult.Value == singleBarcode.Value && barcodeResult.BarcodeType == singleBarcode.BarcodeType)
                {
                    matchCount += 1;

                    // Returns as soon as a second offset matches. For example, matches at offsets
                    // 1 and 2 return true without trying offset 3.
                    if (matchCount > 1)
                    {
                        return true;
                    }
                }
            }
            catch (Exception e)
            {
                // The error is only printed, and the loop goes on to the next offset.
                Console.WriteLine(e.Message);
            }
        }

        return false;
    }

    /// <summary>
    /// Builds crop bounds as a dictionary. More than two corner points are treated as 2D, exactly
    /// two as 1D, and fewer give an empty dictionary.
    /// </summary>
    internal static Dictionary<string, int> CalculateAreaValues(BarcodeResults barcode, Image sourceImage, int padding)
    {
        // With an image 1000 pixels wide, the Top branch gets a margin of (int)(0.33 * 1000) = 330
        // pixels on each side.
        double cropMargin = 0.33; // 33% bigger
        Dictionary<string, int> areaValues = new();

        // The bounding box takes only the non-null corner points, and each value is raised to at
        // least 0.
        if (barcode.CornerPoints.Length > 2) // 2D Barcode
        {
            // set bounding area of detected points
            var xMin = Math.Max((int)barcode.CornerPoints.Where(p => p is not null).Min(p => p.X), 0);
            var xMax = Math.Max((int)barcode.CornerPoints.Where(p => p is not null).Max(p => p.X), 0);
            var yMin = Math.Max((int)barcode.CornerPoints.Where(p => p is not null).Min(p => p.Y), 0);
            var yMax = Math.Max((int)barcode.CornerPoints.Where(p => p is not null).Max(p => p.Y), 0);

            areaValues.Add("ymin", xMin);
            areaValues.Add("xmin", yMin);
            areaValues.Add("ymax", xMax);
            areaValues.Add("xmax", yMax);
            areaValues.Add("height", Math.Abs(xMax - xMin));
            areaValues.Add("width", Math.Abs(yMax - yMin));
        }
        else if (barcode.CornerPoints.Length == 2) // 1D Barcode
        {
            // Upper bounds are capped at the image size minus padding. Lower bounds are only
            // raised to 0.
            var maxRight = sourceImage.Width - padding;
            var maxBottom = sourceImage.Height - padding;

            if (GetBarcodeOrientation(barcode) == BarcodeOrientation.Left)
            {
                // In the Left case the long side runs along the image height, so the margin is
                // taken from the height.
                var marginX = (int)(cropMargin * sourceImage.Height);

                // Calculate corner points
                var column = sourceImage.Width - (int)barcode.CornerPoints[0].Y; // xMax - corner.Down.y
                var yMin = GetLeftFromCropOutput(barcode);
                var yMax = GetRightFromCropOutput(barcode);
                var bounds = ImageBoundsHelper.GetHorizontalBounds(sourceImage, column, yMin, yMax);
                // The span across the barcode comes from the image bounds helper, widened by a
                // fixed 84 pixels on each side.
                var xMin = bounds[0] - 84;
                var xMax = bounds[1] + 84;

                // Add Margin 33%
                yMin = yMin - marginX;
                yMax = yMax + marginX;

                areaValues.Add("ymin", xMin >= 0 ? xMin : 0);
                areaValues.Add("xmin", yMin >= 0 ? yMin : 0);
                areaValues.Add("ymax", xMax <= maxRight ? xMax : maxRight);
                areaValues.Add("xmax", yMax <= maxBottom ? yMax : maxBottom);
                areaValues.Add("height", Math.Abs(areaValues["ymin"] - areaValues["ymax"]));
                areaValues.Add("width", Math.Abs(areaValues["xmin"] - areaValues["xmax"]));
            }
            else
            {
                var marginY = (int)(cropMargin * sourceImage.Width);
                var xMin = GetLeftFromCropOutput(barcode);
                var xMax = GetRightFromCropOutput(barcode);
                var row = (int)barcode.CornerPoints[0].Y;
                // The bounds are computed from the X range before the margin is added; xMin and
                // xMax are then replaced by the two corners' X plus or minus the margin.
                var bounds = ImageBoundsHelper.GetVerticalBounds(sourceImage, row, xMin, xMax);

                // Add Margin 33%
                xMin = (int)barcode.CornerPoints[0].X - marginY;
                xMax = (int)barcode.CornerPoints[1].X + marginY;
                var yMin = bounds[0] - 84;
                var yMax = bounds[1] + 84;

                areaValues.Add("ymin", xMin >= 0 ? xMin : 0);
                areaValues.Add("xmin", yMin >= 0 ? yMin : 0);
                areaValues.Add("ymax", xMax <= maxRight ? xMax : maxRight);
                areaValues.Add("xmax", yMax <= maxBottom ? yMax : maxBottom);
                areaValues.Add("height", Math.Abs(areaValues["ymin"] - areaValues["ymax"]));
                areaValues.Add("width", Math.Abs(areaValues["xmin"] - areaValues["xmax"]));
            }
        }

        return areaValues;
    }

    /// <summary>
    /// Returns a new rectangle of the same size, moved by offset along X for Left or along Y for
    /// Top. temparea must not be null.
    /// </summary>
    private static CropRectangle ShiftArea(BarcodeResults barcode, CropRectangle? temparea, int offset)
    {
        CropRectangle newArea;

        if (GetBarcodeOrientation(barcode) == BarcodeOrientation.Left)
        {
            newArea = new(temparea.Value.X + offset, temparea.Value.Y, temparea.Value.Width, temparea.Value.Height);
        }
        else
        {
            newArea = new(temparea.Value.X, temparea.Value.Y + offset, temparea.Value.Width, temparea.Value.Height);
        }

        return newArea;
    }

    /// <summary>
    /// Adds 33% of the rectangle's short side on both ends, clipped to the image. For example, Y
    /// 100 and Height 60 give margin 19, top 81 and height 98 when that fits. The other axis is
    /// moved back by 2 pixels.
    /// </summary>
    private static CropRectangle? ExpandArea(Image sourceImage, BarcodeResults barcode, CropRectangle? temparea)
    {
        double cropMargin = 0.33; // 33% bigger

        if (GetBarcodeOrientation(barcode) == BarcodeOrientation.Left)
        {
            var margin = (int)(cropMargin * temparea.Value.Height);
            var top = temparea.Value.Y - margin >= 0 ? temparea.Value.Y - margin : 0;
            // If the grown height would run past the bottom of the image, it stops at the image
            // edge, measured from the clipped top.
            var height = temparea.Value.Height + margin * 2 <= sourceImage.Height - top ? temparea.Value.Height + margin * 2 : sourceImage.Height - top;
            temparea = new CropRectangle(temparea.Value.X - 2, top, temparea.Value.Width, height);
        }
        else
        {
            var margin = (int)(cropMargin * temparea.Value.Width);
            var left = temparea.Value.X - margin >= 0 ? temparea.Value.X - margin : 0;
            var width = temparea.Value.Width + margin * 2 <= sourceImage.Width - left ? temparea.Value.Width + margin * 2 : sourceImage.Width - left;
            temparea = new CropRectangle(left, temparea.Value.Y - 2, width, temparea.Value.Height);
        }

        return temparea;
    }

    /// <summary>
    /// Starts from a 1 by 1 rectangle at the first corner and grows it to take in every other
    /// corner. For example, (10,20) then (50,20) give X 10, Width 40.
    /// </summary>
    private static CropRectangle? CalculateTemporaryArea(BarcodeResults barcode, Image sourceImage)
    {
        if (barcode.CornerPoints.Length > 0)
        {
            var area = new CropRectangle((int)barcode.CornerPoints[0].X, (int)barcode.CornerPoints[0].Y, 1, 1);

            if (GetBarcodeOrientation(barcode) == BarcodeOrientation.Left)
            {
                area = new CropRectangle(sourceImage.Width - (int)barcode.CornerPoints[0].Y, (int)barcode.CornerPoints[0].X, 1, 1);
            }

            foreach (var point in barcode.CornerPoints)
            {
                if (GetBarcodeOrientation(barcode) == BarcodeOrientation.Left)
                {
                    if (sourceImage.Width - point.Y < area.Left)
                    {
                        // Moves the left edge out while the right edge stays put, by adding the
                        // difference to the width.
                        area = new CropRectangle(sourceImage.Width - (int)point.Y, area.Y, area.Width + area.X - (sourceImage.Width - (int)point.Y), area.Height);
                    }

                    if (sourceImage.Width - point.Y > area.Right)
                    {
                        area = new CropRectangle(area.X, area.Y, (sourceImage.Width - (int)point.Y) - area.X, area.Height);
                    }

                    if (point.X < area.Top)
                    {
                        area = new CropRectangle(area.X, (int)point.X, area.Width, area.Height + area.Y - (int)point.X);
                    }

                    if (point.X > area.Bottom)
                    {
                        area = new CropRectangle(area.X, area.Y, area.Width, (int)point.X - area.Y);
                    }
                }
                else
                {
                    if (point.X < area.Left)
                    {
                        area = new CropRectangle((int)point.X, area.Y, area.Width + area.X - (int)point.X, area.Height);
                    }

                    if (point.X > area.Right)
                    {
                        area = new CropRectangle(area.X, area.Y, (int)point.X - area.X, area.Height);
                    }

                    if (point.Y < area.Top)
                    {
                        area = new CropRectangle(area.X, (int)point.Y, area.Width, area.Height + area.Y - (int)point.Y);
                    }

                    if (point.Y > area.Bottom)
                    {
                        area = new CropRectangle(area.X, area.Y, area.Width, (int)point.Y - area.Y);
                    }
                }
            }

            return area;
        }

        // default of a nullable rectangle is null, which RotateCropForDetection treats as "nothing
        // to crop".
        return default;
    }

    /// <summary>
    /// Scales four values of areaValues by (original size + i) / size with quiet zone, then adds
    /// two spans between them. The keys come from MapKeyValue and are used as they stand.
    /// </summary>
    internal static Dictionary<string, int> CalculateValueFromCropOutPut(
        Dictionary<string, int> areaValues,
        int originalWidth,
        int originalHeight,
        int widthWithQuietZone,
        int heightWithQuietZone,
        int i)
    {
        var newValues = new Dictionary<string, int>();

        double widthCalculation = CalculateUnSuccessfulReadArea(originalWidth, widthWithQuietZone, i);
        double heightCalculation = CalculateUnSuccessfulReadArea(originalHeight, heightWithQuietZone, i);
        int valueForArea = GetValueForComparison(areaValues, MapKeyValue(33762), i, widthCalculation);
        int valueSubtracted = GetValueForComparison(areaValues, MapKeyValue(33317), i, heightCalculation);
        int valueForAreaEnd = GetValueForComparison(areaValues, MapKeyValue(33318), i, widthCalculation);
        int valueSubtractedEnd = GetValueForComparison(areaValues, MapKeyValue(33323), i, heightCalculation);

        // The two spans are absolute differences, between the first and third values and between
        // the second and fourth, so they never come out negative.
        var (intLess, intHighar) = GetLessAndHigher(valueForArea, valueSubtracted, valueForAreaEnd, valueSubtractedEnd);

        newValues[MapKeyValue(33762)] = valueForArea;
        newValues[MapKeyValue(33317)] = valueSubtracted;
        newValues[MapKeyValue(33318)] = valueForAreaEnd;
        newValues[MapKeyValue(33323)] = valueSubtractedEnd;
        newValues[MapKeyValue(33324)] = intLess;
        newValues[MapKeyValue(33401)] = intHighar;

        return newValues;
    }

    private static (int, int) GetLessAndHigher(int firstStart, int secondStart, int firstEnd, int secondEnd)
    {
        int intLess = Math.Abs(firstEnd - firstStart);
        int intHighar = Math.Abs(secondEnd - secondStart);

        return (intLess, intHighar);
    }

    /// <summary>
    /// A missing or non-positive entry gives 0. Otherwise the result is round(value * factor) - key
    /// / 2, raised to at least 0. For example, 200 * 0.52 = 104, and key 4 gives 102. Integer
    /// division makes key 5 subtract 2.
    /// </summary>
    private static int GetValueForComparison(Dictionary<string, int> areaValues, string valueComparing, int key, double areaCalculation)
    {
        return (int)Math.Max(areaValues.ContainsKey(valueComparing) && areaValues[valueComparing] > 0
            ? (int)Math.Round(areaValues[valueComparing] * areaCalculation) - (key / 2) : 0, 0);
    }

    /// <summary>
    /// For example, originalHeigh 100, i 4 and heightWithQuite 200 give 104 / 200 = 0.52.
    /// </summary>
    private static double CalculateUnSuccessfulReadArea(int originalHeigh, int heightWithQuite, int i)
    {
        return ((double)(originalHeigh + i) / heightWithQuite);
    }

    internal static int? GetValueFromQuiteZone(BarcodeResults results)
    {
        if (results.RotationOrientation is not null)
        {
            // For example, rotation 1 gives 86 % 90 = 86, and rotation 5 gives 90 % 90 = 0.
            // Math.Round rounds halves to even.
            return (int)Math.Round((double)((results.RotationOrientation.Value + 85f) % 90f));
        }

        return null;
    }

    internal static int? GetValueFromNullQuietzone(BarcodeResults results, int value)
    {
        if (results.RotationOrientation is not null)
        {
            // The C# remainder keeps the sign of the dividend, so this can be negative. For
            // example, value 0 and rotation 100 give -15.
            return (int)Math.Round((double)((85 - value - results.RotationOrientation.Value) % 90f));
        }

        return null;
    }

    /// <summary>
    /// Get the orientation of the Page ( image or other document).
    /// </summary>
    /// <param name="sourceImage">sourceImage</param>
    /// <returns>An orientation</returns>
    internal static PageOrientation GetOrientationOfPage(Image sourceImage)
    {
        // A square image counts as Portrait.
        return sourceImage.Width > sourceImage.Height ? PageOrientation.Landscape : PageOrientation.Portrait;
    }

    /// <summary>
    /// Get the orientation of the barcode.
    /// </summary>
    /// <param name="barcodeResults"> the barcode whose rotation is used for getting the orientation.</param>
    /// <returns>BarcodeOrientation</returns>
    internal static BarcodeOrientation GetBarcodeOrientation(BarcodeResults barcodeResults)
    {
        // Left only when the rounded (rotation + 85) % 90 is 27 or 86, for example rotation 32 or
        // 1. A null rotation gives 0 and so Top.
        if (GetValueFromQuiteZone(barcodeResults).GetValueOrDefault() != 27 &&
            GetValueFromQuiteZone(barcodeResults).GetValueOrDefault() != 86)
        {
            return BarcodeOrientation.Top;
        }
        else
        {
            return BarcodeOrientation.Left;
        }
    }

    private static int GetLeftFromCropOutput(BarcodeResults barcode)
    {
        // The minimum X is cut down to an int, not rounded.
        return (int)barcode.CornerPoints.Min(p => p.X);
    }

    private static int GetRightFromCropOutput(BarcodeResults barcode)
    {
        return (int)barcode.CornerPoints.Max(p => p.X);
    }

    private static int GetTopFromCropOutput(BarcodeResults barcode)
    {
        return (int)barcode.CornerPoints.Min(p => p.Y);
    }

    private static int GetBottomFromCropOutput(BarcodeResults barcode)
    {
        return (int)barcode.CornerPoints.Max(p => p.Y);
    }

    #endregion
}
