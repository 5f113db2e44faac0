/*
 * Converts an ImageSharp image into BMP-encoded memory streams, either at once through ToStream or
 * on demand through ToStreamFactory; both cast the image to AnyBitmap and export it at quality
 * 100.
 */
using System;
using System.IO;
using IronSoftware.Drawing;
using SixLabors.ImageSharp;

namespace Iron.BarCode.Extensions;

internal static class ImageStreamExtensions
{
    public static Func<Stream> ToStreamFactory(this Image image)
    {
        try
        {
            // Each call of the returned delegate encodes the image again and hands back a fresh
            // stream that the caller must dispose.
            return delegate
            {
                MemoryStream memoryStream = new MemoryStream();
                ((AnyBitmap)image).ExportStream(memoryStream, AnyBitmap.ImageFormat.Bmp, 100);
                // Both methods rewind after exporting because the export leaves the position at
                // the end, and a reader starting there would see no bytes.
                memoryStream.Position = 0L;
                return memoryStream;
            };
        }
        catch (Exception ex) when (ex is MissingMethodException || ex is TypeInitializationException)
        {
            throw new NotSupportedException("mkoufd.dtnslp", ex);
        }
    }

    public static Stream ToStream(this Image image)
    {
        try
        {
            MemoryStream memoryStream = new MemoryStream();
            ((AnyBitmap)image).ExportStream(memoryStream, AnyBitmap.ImageFormat.Bmp, 100);
            memoryStream.Position = 0L;
            return memoryStream;
        }
        catch (Exception ex) when (ex is MissingMethodException || ex is TypeInitializationException)
        {
            throw new NotSupportedException("mkoufd.dtnslq", ex);
        }
    }
}
