/*
 * Declares state for a partial class: a pixel byte width field and a jagged int table.
 */
namespace DrabeRelCode.Extensions
{
    internal sealed partial class PixelRowConverter
    {
        private short bytesPerPixel;
        /// <summary>
        /// Jagged, so each inner array may have its own length.
        /// </summary>
        private int[][] byteExpansionTable;
    }
}
