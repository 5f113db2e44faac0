/*
 * Converts a Drawing rectangle into a cntigh in points for passing to native code; a null
 * rectangle gives null.
 */
using IronSoftware.Drawing;

namespace Iron.BarCode.Extensions
{
    internal static class cntigg
    {
        /// <summary>
        /// 从此 Rectangle 结构创建 Rect 结构
        /// </summary>
        /// <param name="xwehxb">Rectangle</param>
        /// <returns>IRectangle</returns>
        internal static cntigh epwjyk(this IronSoftware.Drawing.Rectangle xwehxb)
        {
            if (xwehxb is null)
            {
                return null;
            }

            // ConvertTo is given Point as the target unit and a number from cntiik as its second
            // argument.
            var pointRectangle = xwehxb?.ConvertTo(IronSoftware.Drawing.MeasurementUnits.Point, cntiik.hvdwhi(9));
            return new cntigh(pointRectangle.X, pointRectangle.Y, pointRectangle.Width, pointRectangle.Height);
        }
    }
}
