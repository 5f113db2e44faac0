/*
 * Starts the second chain by calling orrauw.sdlfkj with seed orrbkn.jcomog(352) and the caller's
 * text and option.
 */
#nullable disable
using IronSoftware.Drawing;
namespace Iron.BarCode.Extensions
{
    internal static class orrauv
    {
        public static void scromr(string text, orrash option)
        {
            var seed = (ulong)orrbkn.jcomog(352);
            orrauw.sdlfkj(seed, text, option);
        }
    }
}
