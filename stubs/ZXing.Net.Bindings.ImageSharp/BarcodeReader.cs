// Stand-in for the BarcodeReader of ZXing.Net's ImageSharp binding, which no registry serves: a ZXing.Net
// reader (decoding options, auto-rotate, single and multiple decode) whose input is an ImageSharp image,
// read through its 32-bit RGBA pixels.
using System;
using SixLabors.ImageSharp;
using SixLabors.ImageSharp.PixelFormats;

namespace ZXing.ImageSharp
{
    public class BarcodeReader<TPixel> : ZXing.BarcodeReader<Image<TPixel>> where TPixel : unmanaged, IPixel<TPixel>
    {
        public BarcodeReader() : base(null, ToLuminanceSource, null)
        {
        }

        private static LuminanceSource ToLuminanceSource(Image<TPixel> image)
        {
            using (var rgba = image.CloneAs<Rgba32>())
            {
                var pixels = new byte[rgba.Width * rgba.Height * 4];
                rgba.CopyPixelDataTo(pixels);
                return new RGBLuminanceSource(pixels, rgba.Width, rgba.Height, RGBLuminanceSource.BitmapFormat.RGBA32);
            }
        }
    }
}
