/*
 * Turns an ImageSharp image into a readable BMP memory stream, either at once (ToStream) or
 * through a factory that makes a fresh stream each time it is invoked (ToStreamFactory). Both
 * convert through the AnyBitmap cast, export at quality 100, and rewind the stream so callers read
 * from the start. A MissingMethodException or TypeInitializationException caught in either method
 * is rethrown as NotSupportedException carrying the method name.
 */
using System;
using System.IO;
using System.Reflection;
using SixLabors.ImageSharp;

namespace Iron.BarCode.Extensions
{
    internal static class ImageStreamExtensions
    {
        /// <summary>
        /// Each call of the returned delegate builds and exports a new stream, so every consumer
        /// gets its own stream positioned at zero.
        /// </summary>
        public static Func<Stream> ToStreamFactory(this Image image)
        {
            try
            {
                return () =>
                        {
                            var s = new MemoryStream();
                            ((IronSoftware.Drawing.AnyBitmap)image).ExportStream(s, IronSoftware.Drawing.AnyBitmap.ImageFormat.Bmp, 100);
                            s.Position = 0;
                            return s;
                        };
            }
            catch (Exception ex) when (ex is MissingMethodException || ex is TypeInitializationException)
            {
                throw new NotSupportedException($"The method '{MethodBase.GetCurrentMethod().Name}' require .Net Standard 2.0 or above.", ex);
            }
        }

        public static Stream ToStream(this Image image)
        {
            try
            {
                var s = new MemoryStream();
                ((IronSoftware.Drawing.AnyBitmap)image).ExportStream(s, IronSoftware.Drawing.AnyBitmap.ImageFormat.Bmp, 100);
                // Without this rewind the stream would sit at its end after export and a reader
                // would see no bytes.
                s.Position = 0;
                return s;
            }
            catch (Exception ex) when (ex is MissingMethodException || ex is TypeInitializationException)
            {
                throw new NotSupportedException($"The method '{MethodBase.GetCurrentMethod().Name}' require .Net Standard 2.0 or above.", ex);
            }
        }
    }
}
