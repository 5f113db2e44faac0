using IronSoftware.Drawing;
namespace Iron.BarCode.Extensions
{
    internal static class jfnmdd
    {
        /// <summary>
        /// Converts the caller's color into the engine's own drawing color,
        /// copying the red, green, blue and alpha channels.
        /// </summary>
        internal static jfnmde mryyav(this Color scqxeb)
        {
            // jfnmde takes channels in red, green, blue, alpha order; each value is copied
            // unchanged.
            return new jfnmde(
                scqxeb.R,
                scqxeb.G,
                scqxeb.B,
                scqxeb.A);
        }
    }
}
