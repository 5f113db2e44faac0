using System;
using System.Collections.Generic;
using System.Drawing;

namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// Geometric helpers for finding which crop regions reach into the top or bottom
    /// edge band of a detection rectangle.
    /// </summary>
    internal static class StitchedRegionMatcher
    {
        /// <summary>
        /// Default per-edge tolerance, in pixels.
        /// </summary>
        public const double DefaultPlayerEdgeTolerancePixels = 0.5;

        /// <summary>
        /// Checks each crop in <paramref name="playerCropBounds"/> against the top band and the
        /// bottom band of the detection rectangle and counts the crops that reach into each band.
        /// Crops with NaN bounds are skipped; a null enumerable gives an empty result.
        /// </summary>
        public static RegionEdgeOverlap FindEdgeOverlaps(
            double top,
            double bottom,
            double bottomBandHeight,
            double topBandHeight,
            IEnumerable<(double Top, double Bottom)> playerCropBounds,
            double playerEdgeTolerancePixels = DefaultPlayerEdgeTolerancePixels)
        {
            RegionEdgeOverlap result = default(RegionEdgeOverlap);
            if (playerCropBounds == null)
            {
                return result;
            }

            // Callers may pass the edges in either order; taking min and max makes regionTop the
            // smaller coordinate, so the band arithmetic below never runs backwards.
            double regionTop = Math.Min(top, bottom);
            double regionBottom = Math.Max(top, bottom);
            // A band height below the pooled floor is raised to it, so a negative or NaN-free
            // small height cannot shrink the band under that floor.
            double topBand = Math.Max(ConstantPool.GetDouble(8), topBandHeight);
            double bottomBand = Math.Max(ConstantPool.GetDouble(8), bottomBandHeight);
            // The top band spans from regionTop to topBandEnd, and the bottom band from
            // bottomBandStart to regionBottom; on a short region the two bands may overlap each
            // other.
            double topBandEnd = regionTop + topBand;
            double bottomBandStart = regionBottom - bottomBand;

            foreach (var (cropTop, cropBottom) in playerCropBounds)
            {
                // Each crop is normalised the same way as the region, so a crop given bottom-first
                // still compares correctly.
                double containerTop = Math.Min(cropTop, cropBottom);
                double containerBottom = Math.Max(cropTop, cropBottom);

                // Comparisons with NaN are always false, but the crop is skipped outright so that
                // neither count can change for it.
                if (double.IsNaN(containerTop) || double.IsNaN(containerBottom))
                {
                    continue;
                }

                // A crop counts only when it reaches more than the tolerance into the band from
                // both sides; with a tolerance of 0.5, a crop whose bottom sits at regionTop + 0.5
                // exactly does not count.
                if (topBand > ConstantPool.GetDouble(8)
                    && containerTop < topBandEnd - playerEdgeTolerancePixels
                    && containerBottom > regionTop + playerEdgeTolerancePixels)
                {
                    result.TopOverlaps = true;
                    // One crop may add to both counts when it reaches into both bands.
                    result.TopOverlapCount++;
                }

                // Mirror of the top test: the crop must pass bottomBandStart by more than the
                // tolerance and begin above regionBottom by more than the tolerance.
                if (bottomBand > ConstantPool.GetDouble(8)
                    && containerBottom > bottomBandStart + playerEdgeTolerancePixels
                    && containerTop < regionBottom - playerEdgeTolerancePixels)
                {
                    result.BottomOverlaps = true;
                    result.BottomOverlapCount++;
                }
            }

            return result;
        }

        /// <summary>
        /// Projects a <see cref="RectangleF"/> to the (Top, Bottom) tuple shape that
        /// <see cref="FindEdgeOverlaps"/> accepts, with Top never below Bottom.
        /// </summary>
        public static (double Top, double Bottom) BoundsOf(RectangleF rect)
        {
            // A negative height gives a bottom above the top; the min and max below put them back
            // in order.
            double top = rect.Y;
            double bottom = rect.Y + rect.Height;
            return (Math.Min(top, bottom), Math.Max(top, bottom));
        }
    }
}
