using IronSoftware.Drawing;

namespace Iron.BarCode.Extensions
{
    internal static class cntige
    {
        /// <summary>
        /// 返回指定的 Color 结构。
        /// </summary>
        /// <param name="xwehxb">Color</param>
        /// <returns>IColor</returns>
        internal static cntigf gdokxb(this IronSoftware.Drawing.Color xwehxb)
        {
            // IronSoftware Color stores alpha with the components; here it is moved last to match
            // the native byte order R, G, B, A.
            return new cntigf(xwehxb.R, xwehxb.G, xwehxb.B, xwehxb.A);
        }
    }
}
