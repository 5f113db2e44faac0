#if NET8_0_OR_GREATER && ((WINDOWS && !ARM) || (LINUX && !ARM))

using System.Runtime.CompilerServices;
using SixLabors.ImageSharp;
using SixLabors.ImageSharp.PixelFormats;
using SixLabors.ImageSharp.Formats.Bmp;

namespace Iron.BarCode.Extensions;

/// <summary>
/// Rgba32 image extension to convert to Bgra32
/// </summary>
internal static class BgraExtension
{
    internal static void SwapRedAndBlueChannels(byte[] data, int width, int height, int channels = 4)
    {
        int step = data.Length / height;

        for (int y = 0; y < height; y++)
        {
            int row = step * y;

            for (int end = row + width * channels, i = row; i < end; i += channels)
            {
                ref byte firstByte = ref data[i];
                ref byte secondByte = ref data[i + 2];

                byte tmp = data[i + 2];
                byte tmp2 = data[i];

                firstByte = tmp;
                secondByte = tmp2;
            }
        }
    }

    internal static nint ProcessBgraImage(this Image<Rgba32> image)
    {
        var bytes = new byte[image.Width * image.Height * Unsafe.SizeOf<Rgba32>()];
        image.CopyPixelDataTo(bytes);

        SwapRedAndBlueChannels(bytes, image.Width, image.Height);

        nint ptr = System.Runtime.InteropServices.Marshal.AllocHGlobal(bytes.Length);
        System.Runtime.InteropServices.Marshal.Copy(bytes, 0, ptr, bytes.Length);

        return ptr;
    }

    internal static int GetStrideWidth(this Image<Rgba32> image)
    {
        int channelsNumber = 4; //The bitmap is made up of the values for Red, Green, Blue, and Alpha channels.
        int bytesPerChannel = 1; //Each channel is one byte in size.
        int strideWidth = bytesPerChannel * channelsNumber;

        return strideWidth * ((image.Width * image.PixelType.BitsPerPixel + 31) / 32);
    }

    /// <summary>
    /// Alpha channel of an Image<Rgba32> as a byte array
    /// </summary>
    internal static byte[] ExtractAlphaChannel(this Image<Rgba32> image)
    {
        List<byte> alphaChannelData = new List<byte>(image.Width * image.Height);

        Image<Rgba32>? clone = image ?? image.CloneAs<Rgba32>();
        clone.ProcessPixelRows(x =>
        {
            for (int y = 0; y < x.Height; y++)
            {
                var rowPixels = x.GetRowSpan(y);
                for (int i = 0; i < rowPixels.Length; i++)
                {
                    Rgba32 pixel = rowPixels[i];
                    alphaChannelData.Add(pixel.A);
                }
            }
        });

        return alphaChannelData.ToArray();
    }

    internal static byte[] ImageSharpBitMapSaver(this Image<Rgba32> image)
    {
        using var ms = new MemoryStream();
        image.Save(ms, new BmpEncoder());
        return ms.ToArray();
    }
}

#endif
