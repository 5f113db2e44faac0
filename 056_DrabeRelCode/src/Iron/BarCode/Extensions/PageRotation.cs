/*
 * Each step is 90 degrees clockwise, so the value times 90 gives the angle: Clockwise270 = 3 gives
 * 270.
 */
namespace Iron.BarCode.Extensions
{
    internal enum PageRotation : int
    {
        None = 0,
        Clockwise90 = 1,
        Clockwise180 = 2,
        Clockwise270 = 3
    }
}
