// Stand-in for IronSoftware.Drawing.AnyBitmap, which no registry serves: an encoded image (its file
// bytes) that loads from a file, a stream, bytes or (on .NET Framework) a System.Drawing bitmap, saves
// and hands out its bytes, and converts to and from an ImageSharp image.
using System;
using System.IO;
using SixLabors.ImageSharp;
using SixLabors.ImageSharp.Formats.Png;
using SixLabors.ImageSharp.PixelFormats;

namespace IronSoftware.Drawing
{
    public partial class AnyBitmap : IDisposable
    {
        private readonly byte[] bytes;

        public AnyBitmap(byte[] bytes)
        {
            this.bytes = bytes ?? throw new ArgumentNullException(nameof(bytes));
            using (var image = Image.Load(bytes))
            {
                Width = image.Width;
                Height = image.Height;
            }
        }

        public int Width { get; }

        public int Height { get; }

        public static AnyBitmap FromFile(string file) => new AnyBitmap(File.ReadAllBytes(file));

        public static AnyBitmap FromBytes(byte[] bytes) => new AnyBitmap(bytes);

        public static AnyBitmap FromStream(Stream stream)
        {
            using (var copy = new MemoryStream())
            {
                stream.CopyTo(copy);
                return new AnyBitmap(copy.ToArray());
            }
        }

        public byte[] GetBytes() => (byte[])bytes.Clone();

        public MemoryStream ToStream() => new MemoryStream(GetBytes());

        public void SaveAs(string file) => File.WriteAllBytes(file, bytes);

        /// <summary>
        /// Writes the image to the stream in the format asked (PNG for Default), JPEG at the quality given.
        /// </summary>
        public void ExportStream(Stream stream, ImageFormat format = ImageFormat.Default, int quality = 100)
        {
            using (var image = Image.Load<Rgba32>(bytes))
            {
                switch (format)
                {
                    case ImageFormat.Bmp: image.Save(stream, new SixLabors.ImageSharp.Formats.Bmp.BmpEncoder()); break;
                    case ImageFormat.Gif: image.Save(stream, new SixLabors.ImageSharp.Formats.Gif.GifEncoder()); break;
                    case ImageFormat.Tiff: image.Save(stream, new SixLabors.ImageSharp.Formats.Tiff.TiffEncoder()); break;
                    case ImageFormat.Jpeg: image.Save(stream, new SixLabors.ImageSharp.Formats.Jpeg.JpegEncoder { Quality = quality }); break;
                    case ImageFormat.Webp: image.Save(stream, new SixLabors.ImageSharp.Formats.Webp.WebpEncoder()); break;
                    default: image.Save(stream, new PngEncoder()); break;
                }
            }
        }

        public static explicit operator Image<Rgba32>(AnyBitmap bitmap) => Image.Load<Rgba32>(bitmap.bytes);

        public static explicit operator AnyBitmap(Image<Rgba32> image)
        {
            using (var stream = new MemoryStream())
            {
                image.Save(stream, new PngEncoder());
                return new AnyBitmap(stream.ToArray());
            }
        }

        public void Dispose()
        {
        }

        public enum ImageFormat
        {
            Default = -1,
            Bmp = 0,
            Gif = 1,
            Tiff = 2,
            Jpeg = 3,
            Png = 4,
            Wbmp = 5,
            Webp = 6,
            Icon = 7,
            Wmf = 8,
            RawFormat = 9,
        }
    }
}
