namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// 数字
    /// </summary>
    internal static class cntigj
    {
        /// <summary>
        /// 1mark=1/72英寸
        /// </summary>
        const double dfmciy = 0.0138888888746798;

        /// <summary>
        /// 1毫米=2.8346456693pdfmark
        /// </summary>
        const double dfmciz = 2.8346456693;

        /// <summary>
        /// 厘米转Marks
        /// </summary>
        /// <param name="xwehxb">厘米</param>
        /// <param name="xwehxc">尺寸</param>
        /// <returns>Marks</returns>
        internal static double qkwxtk(this double xwehxb, int xwehxc)
        {
            // The result scales linearly with the size argument, so a size of 0 always gives 0.
            return xwehxb * cntiik.hvdwhl(23) * xwehxc;
        }

        /// <summary>
        /// Pdf厘米转Pdf标记
        /// </summary>
        /// <param name="xwehxb">厘米</param>
        /// <returns>Marks</returns>
        internal static double qkwxtl(this double xwehxb)
        {
            return xwehxb * cntiik.hvdwhl(24);
        }

        /// <summary>
        /// Pdf标记转Pdf厘米
        /// </summary>
        /// <param name="xwehxb">厘米</param>
        /// <returns>Marks</returns>
        internal static double qkwxtm(this double xwehxb)
        {
            // This is the inverse of qkwxtl, so converting one way and then back returns the
            // original value apart from rounding.
            return xwehxb / cntiik.hvdwhl(24);
        }
    }
}
