/*
 * Makes the drawing factory produce WriteableBitmap results by installing a
 * WriteableBitmapImageGenerator as its generator.
 */
using System.Windows.Media.Imaging;

namespace DrabeRelCode.Extensions
{
    internal sealed class WriteableBitmapDrawingFactory : IDrawingFactory<WriteableBitmap>
    {
        public WriteableBitmapDrawingFactory()
        {
            m_ResultImageGenerator = new WriteableBitmapImageGenerator();
        }
    }
}
