/*
 * Turns ImageSharp Rgba32 images into raw forms: an unmanaged pixel buffer, a row stride, a flat
 * array of alpha bytes, and BMP-encoded bytes. CopyToUnmanagedMemory copies the pixels into a
 * managed array and passes it through SwapRedAndBlue before copying it to memory from
 * AllocHGlobal. The caller owns that pointer and has to release it with Marshal.FreeHGlobal.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using SixLabors.ImageSharp;
using SixLabors.ImageSharp.Formats;
using SixLabors.ImageSharp.Formats.Bmp;
using SixLabors.ImageSharp.PixelFormats;
namespace Iron.BarCode.Extensions;

internal static class ImageHelperCommon
{
	/// <summary>
	/// Row length is the buffer length divided by height, so bytes past width*bytesPerPixel at the
	/// end of each row are skipped. A height of zero throws DivideByZeroException. Within each
	/// pixel it exchanges the first byte with the byte at the offset from rvedlt.kjgjbw(2).
	/// </summary>
	internal static void SwapRedAndBlue(byte[] pixels, int width, int height, int bytesPerPixel = 4)
	{
		int rowLength = pixels.Length / height;
		for (int row = rvedlt.kjgjbw(1); row < height; row += rvedlt.kjgjbw(0))
		{
			int rowStart = rowLength * row;
			int rowEnd = rowStart + width * bytesPerPixel;
			for (int j = rowStart; j < rowEnd; j += bytesPerPixel)
			{
				ref byte reference = ref pixels[j];
				ref byte reference2 = ref pixels[j + rvedlt.kjgjbw(2)];
				// Both bytes are read before either write, so neither value is lost in the
				// exchange.
				byte b = pixels[j + rvedlt.kjgjbw(2)];
				byte b2 = pixels[j];
				reference = b;
				reference2 = b2;
			}
		}
	}

	internal static nint CopyToUnmanagedMemory(this Image<Rgba32> image)
	{
		// Sized for Width*Height pixels of Rgba32 with no row padding, which is the layout
		// CopyPixelDataTo writes.
		byte[] array = new byte[image.Width * image.Height * Unsafe.SizeOf<Rgba32>()];
		image.CopyPixelDataTo(array);
		SwapRedAndBlue(array, image.Width, image.Height, rvedlt.kjgjbw(3));
		// This memory is not tracked by the garbage collector, so it lives until freed explicitly.
		nint num = Marshal.AllocHGlobal(array.Length);
		Marshal.Copy(array, rvedlt.kjgjbw(1), num, array.Length);
		return num;
	}

	internal static int GetStride(this Image<Rgba32> image)
	{
		return rvedlt.kjgjbw(3) * ((image.Width * image.PixelType.BitsPerPixel + rvedlt.kjgjbw(17)) / rvedlt.kjgjbw(18));
	}

	internal static byte[] GetAlphaValues(this Image<Rgba32> source)
	{
		// Capacity is preset to the pixel count so the list does not reallocate while it fills.
		List<byte> alphaValues = new List<byte>(source.Width * source.Height);
		Image<Rgba32> image = source ?? source.CloneAs<Rgba32>();
		image.ProcessPixelRows(accessor =>
		{
			for (int y = rvedlt.kjgjbw(1); y < accessor.Height; y += rvedlt.kjgjbw(0))
			{
				Span<Rgba32> row = accessor.GetRowSpan(y);
				for (int x = rvedlt.kjgjbw(1); x < row.Length; x += rvedlt.kjgjbw(0))
				{
					Rgba32 pixel = row[x];
					alphaValues.Add(pixel.A);
				}
			}
		});
		return alphaValues.ToArray();
	}

	internal static byte[] ToBmpBytes(this Image<Rgba32> image)
	{
		using MemoryStream memoryStream = new MemoryStream();
		// Encodes with BmpEncoder's default settings. The using declaration disposes the stream
		// once ToArray has copied the bytes out.
		image.Save(memoryStream, new BmpEncoder());
		return memoryStream.ToArray();
	}
}
