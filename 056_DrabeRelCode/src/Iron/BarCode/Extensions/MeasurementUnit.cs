/*
 * Units of measure; Extend and Resize in IPageInfo default to Millimeter.
 */
namespace Iron.BarCode.Extensions
{
    internal enum MeasurementUnit : int
    {
        Pixel = 0,
        Millimeter = 1,
        Centimeter = 2,
        Inch = 3,
        Point = 4,
        Percentage = 5,
    }
}
