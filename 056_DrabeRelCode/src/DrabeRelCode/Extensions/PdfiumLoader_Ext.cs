/*
 * Renders pages of a PDF stream to bitmaps through the IronPdf Pdfium wrapper. Each extraction
 * first checks that pdfium.dll is present in Globals.PdfiumFolder, asserts Pdfium is initialized
 * from that folder and creates a throwaway bitmap. It then loads the document and renders the
 * requested pages at a scaled, size-capped resolution.
 */
#region

using System;
using System.Drawing;
using System.IO;
using System.Management;
using System.Reflection;
using IronPdf.Pdfium;
using static System.Linq.Enumerable;
using static System.Math;
using static IronPdf.Pdfium.PdfRenderFlags;

#endregion

namespace DrabeRelCode.Extensions
{
    internal static class PdfiumLoader_Ext
    {
        internal class ImageObject
        {
            public Bitmap image;
            public string userPassword;
        }

        /// <summary>
        ///     Checks for pdfium.dll in-place.
        /// </summary>
        /// <param name="pdfiumFolderPath">
        ///     The bin folder of the executing assembly.
        /// </param>
        internal static void EnsurePdfiumFilesDeployed(string pdfiumFolderPath)
        {
            // Deployment is checked against the assembly that defines BarcodeEncoding, and a
            // missing file stops the call with DrabeRelCodeException before Pdfium is used.
            if (!NativeDeployment.IsFileDeployed("pdfium.dll", typeof(BarcodeEncoding).Assembly, pdfiumFolderPath))
                throw new DrabeRelCodeException(@"The pdfium binary file is missing from the " +
                                               Path.GetFullPath(Globals.PdfiumFolder) +
                                               @" bin folder. Please reinstall the DrabeRelCode Nuget package or reach out to support@vendor.example.");
        }

        /// <summary>
        /// Runs on every extraction, with the file check placed before the initialization assert
        /// that loads from the same folder.
        /// </summary>
        private static void EnsurePdfiumOptions()
        {
            var location = Globals.PdfiumFolder;
            EnsurePdfiumFilesDeployed(location);
            PdfiumLoader.AssertPdfiumInitialized(Globals.PdfiumFolder);

            TryInitPdfium();
        }

        private static void TryInitPdfium()
        {
            try
            {
                // Creating and disposing a small bitmap makes System.Drawing failures surface
                // here, and the catch rethrows them unchanged.
                using (var tempImg = new Bitmap(5, 5))
                {
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        internal static System.Collections.Generic.List<ImageObject> ExtractBitmapsAsPdf(Stream inputStream,string password = null, double scale = 4, double maxWidth = 10000, 
            System.Collections.Generic.IEnumerable<int> pageNumbers = null)
        {
            EnsurePdfiumOptions();
            var temporaryImageList = new System.Collections.Generic.List<ImageObject>();
            using (var pdfDoc = string.IsNullOrEmpty(password) ? PdfDocument.Load(inputStream) : PdfDocument.Load(inputStream, password))
            {
                // With no page list, every page is rendered. Numbers are zero-based, so a 3-page
                // file gives 0, 1 and 2.
                if (pageNumbers == null)
                {
                    var pageCount = pdfDoc.PageCount;
                    var result = new System.Collections.Generic.List<int>();

                    for (var i = 0; i < pageCount; i++)
                    {
                        result.Add(i);
                    }
                    pageNumbers = result;
                }
                foreach (var pageNum in pageNumbers)
                {
                    // Any requested number outside 0 to PageCount-1, negatives included, aborts
                    // the whole call rather than being skipped.
                    if (pageNum < 0 || pageNum >= pdfDoc.PageCount)
                        throw new IndexOutOfRangeException($"{pageNum} is greater than the page count: {pdfDoc.PageCount}");

                    var size = pdfDoc.PageSizes[pageNum];
                    double w;
                    double h;
                    var dpi = 3;
                    double maxDimension;
                    // Example: a 400 by 800 page at scale 25 gives 10000 by 20000. The longer side
                    // exceeds 10000, so both sides are multiplied by 0.5 to give 5000 by 10000,
                    // which keeps the aspect ratio.
                    if (Max(w = size.Width * scale, h = size.Height * scale) > maxWidth)
                    {
                        maxDimension = Max(w, h);
                        var maxRescaleMultiplier = maxWidth / maxDimension;
                        w = Floor(maxRescaleMultiplier * w);
                        h = Floor(maxRescaleMultiplier * h);
                    }

                    try
                    {
                        var img = (Bitmap)pdfDoc.Render(pageNum, (int)w, (int)h, dpi, dpi, ForPrinting);

                        temporaryImageList.Add(new ImageObject
                        {
                            image = img
                        });
                    }
                    catch (Exception)
                    {
                        // A page that fails to render is dropped silently, so the list can be
                        // shorter than the pages requested and its indexes need not match page
                        // numbers.
                        continue;
                    }
                }
            }
            return temporaryImageList;
        }      
    }
}
