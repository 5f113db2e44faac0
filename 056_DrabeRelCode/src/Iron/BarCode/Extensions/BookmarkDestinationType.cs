/*
 * Bookmark destination kinds numbered 0 through 7; IBookmark exposes one through DestinationType.
 */
namespace Iron.BarCode.Extensions
{
    internal enum BookmarkDestinationType : int
    {
        Xyz = 0,
        Fit = 1,
        FitHorizontal = 2,
        FitVertical = 3,
        FitRectangle = 4,
        FitBoundingBox = 5,
        FitBoundingBoxHorizontal = 6,
        FitBoundingBoxVertical = 7,
    }
}
