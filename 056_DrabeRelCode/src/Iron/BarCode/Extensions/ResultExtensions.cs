using ZXing;

namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// Which way a decoded barcode runs: written for the build from ImageExtensions.GetResultRectangle,
    /// which swaps the axes of a vertical result; the first commit does not hold the class. As in
    /// Extensions.GetBarcodeOrientation, a rotation of exactly 90 or 270 degrees is vertical and any
    /// other, or none, horizontal.
    /// </summary>
    internal static class ResultExtensions
    {
        internal static BarcodeOrientation BarcodeType(Result result)
        {
            if (result.ResultMetadata != null && result.ResultMetadata.TryGetValue(ResultMetadataType.ORIENTATION, out object rotation)
                && rotation is int degrees && (degrees == 90 || degrees == 270))
            {
                return BarcodeOrientation.Vertical;
            }

            return BarcodeOrientation.Horizontal;
        }
    }

    internal enum BarcodeOrientation
    {
        Horizontal,
        Vertical
    }
}
