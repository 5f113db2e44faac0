/*
 * Converts BitmapSource values through a chained constructor given a WriteableBitmapWrapper
 * factory and two null arguments.
 */
using System.Windows.Media.Imaging;
using ZXing.Common;

namespace DrabeRelCode.Extensions
{
    internal sealed partial class BitmapSourceImageGenerator : AbstractImageConverter<BitmapSource>
    {
        public BitmapSourceImageGenerator()
            : this(null, (bitmapSource) => new WriteableBitmapWrapper(bitmapSource), null)
        {
        }
    }
}
