/*
 * Two image placement choices; DrawImage and DrawImages default to FitInBounds.
 */
namespace Iron.BarCode.Extensions
{
    internal enum ImagePlacement : int
    {
        PreservePosition = 139273,
        FitInBounds = 2498570
    }
}
