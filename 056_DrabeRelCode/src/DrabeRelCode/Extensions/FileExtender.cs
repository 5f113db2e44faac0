using System;
using System.Collections.Generic;
using System.IO;
using DrabeRelCode.Warnings;
using IronPdf.Pdfium.NativeMethods;

namespace DrabeRelCode.Extensions
{
    internal static class FileExtender
    {
        internal static void ThrowIfEmbeddedAssemblyNotExisted(string pdfiumDllPath)
        {
            if (!EmbeddedResourceExtractor.TryExtract("DrabeRelCodeExtension", typeof(BarcodeEncoding).Assembly, pdfiumDllPath))
            {
                throw new DrabeRelCodeException("The Slim DLL version of Iron Barcode is missing the dependent file: " + Path.GetFullPath(PdfiumLocation.DllPath) + ". Install the full version of Iron Barcode for validate code without native image support to avoid this warning.");
            }
        }

        private static void CreateTextProcessor()
        {
            var pdfiumDllPath = PdfiumLocation.DllPath;

            ThrowIfEmbeddedAssemblyNotExisted(pdfiumDllPath);

            IronPdf.Pdfium.PdfiumLoader.AssertPdfiumInitialized(PdfiumLocation.DllPath);

            AssertFrameworkCanCreateBitmaps();
        }

        /// <summary>
        ///     Converts all pages in a PDF into Bitmap (GDI.NET)
        /// </summary>
        /// <param name="Content">PDF content</param>
        /// <param name="Password">PDF password</param>
        /// <param name="RenderDPI">
        ///     Default (recommended) is 4.
        /// </param>
        /// <param name="maxDPI">
        ///     Largest image size allowed in pixels.
        /// </param>
        /// <param name="pagesToConvert">
        ///     (Default) Null to convert all pages or a range of page numbers in an <see cref="T:System.Int32[]" /> or
        ///     <see cref="T:System.Collections.Generic.List`1" />.
        /// </param>
        /// <returns>Sequential <see cref="T:DrabeRelCode.Extensions.FileExtender.FrameImage" /> objects</returns>
        internal static List<FrameImage> ConvertPdfToImages(Stream Content, string Password = null, double RenderDPI = 4, double maxDPI = 10000, IEnumerable<int> pagesToConvert = null)
        {
            CreateTextProcessor();
            var allBitmaps = new List<FrameImage>();

            using (var pdfDoc = string.IsNullOrEmpty(Password) ? IronPdf.Pdfium.PdfDocument.Load(Content) : IronPdf.Pdfium.PdfDocument.Load(Content, Password))
            {
                var pageCount = pdfDoc.PageCount;

                if (pagesToConvert == null)
                {
                    var pageArray = new List<int>();

                    for (var pageNumber = 0; pageNumber < pageCount; pageNumber += 1)
                    {
                        pageArray.Add(pageNumber);
                    }

                    pagesToConvert = pageArray;
                }

                foreach (var pageNumber in pagesToConvert)
                {
                    if (pageNumber < 0 || pageNumber >= pageCount)
                    {
                        throw new IndexOutOfRangeException(string.Format("Page {0} is out of range. The document has {1} pages.", pageNumber, pageCount));
                    }

                    // Calculate the size in a normal DPI rendering
                    var pageSize = pdfDoc.PageSizes[pageNumber];

                    var width = pageSize.Width * RenderDPI;
                    var height = pageSize.Height * RenderDPI;

                    var largestSize = Math.Max(width, height);

                    if (largestSize > maxDPI)
                    {
                        var scale = maxDPI / largestSize;
                        width = Math.Floor(scale * width);
                        height = Math.Floor(scale * height);
                    }

                    try
                    {
                        var bitmap = (System.Drawing.Bitmap)pdfDoc.Render(pageNumber, (int)width, (int)height, 96f, 96f, IronPdf.Pdfium.PdfRenderFlags.Annotations);
                        allBitmaps.Add(new FrameImage{ GdiFrame = bitmap });
                    }
                    catch (Exception)
                    {
                    }
                }
            }

            return allBitmaps;
        }

        /// <summary>
        /// This method simulates the internal behaviour of System.Drawing.Bitmap. 
        /// This method attempts to create a Bitmap. 
        /// If an exception occurs during that process then the framework cannot use Bitmaps. 
        /// </summary>
        private static void AssertFrameworkCanCreateBitmaps()
        {
            try
            {
                using (var bitmapSimulator = new System.Drawing.Bitmap(15, 15))
                {
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        internal class FrameImage
        {
            public System.Drawing.Bitmap GdiFrame;
            public string SourcePath;
        }
    }
}
