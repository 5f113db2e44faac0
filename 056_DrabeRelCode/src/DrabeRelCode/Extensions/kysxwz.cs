using DrabeRelCode.Exceptions;
using IronPdf.Pdfium;
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Drawing;

namespace DrabeRelCode.Extensions
{
    /// <summary>
    /// This shunts off into Iron packages that do things not in .NET 4
    /// </summary>
    internal static class kysxwz
    {
        private static bool dependenciesResolved;

        /// <summary>
        /// Ensures the native Pdfium libraries are deployed to the given path.
        /// </summary>
        /// <param name="dll_deployment_path">Parent folder + {*.nugetpackagename}_{*.nugetversion}</param>
        internal static void DeployNativeZips(string dll_deployment_path)
        {
            var res = kytbpe.ujjudm(Installation.NativeUnzippedFolderName,
                                    typeof(BarcodeEncoding).Assembly,
                                    dll_deployment_path);

            if (res == false)
                throw new DrabeRelCodeException("Native unzipped folder is absent from " + Path.GetFullPath(Installation.InstallationPath) + Installation.NativeUnzippedFolderName);
        }

        private static void ResolveDependency()
        {
            if (dependenciesResolved)
                return;
            dependenciesResolved = true;

            DeployNativeZips(Installation.DeploymentPath);
            kysxwp.jtqonw();
            PdfiumLoader.AssertPdfiumInitialized(Installation.InstallationPath);
            return;
        }


        /// <summary>
        /// Converts PDF data to n number of images
        /// </summary>
        /// <param name="PdfData">PDF data stream for conversion</param>
        /// <param name="password">Pdf encryption password</param>
        /// <param name="scale">Image scaling factor (float)</param>
        /// <param name="maxDimension">Maximum single side dimension of produced image</param>
        /// <param name="which_pages">Optional enumerator of ints which contains specific pages</param>
        /// <param name="Dpi">Dots per inch of the resolution of the resulting image</param>
        /// <returns>List of image pages as images</returns>
        internal static List<PdfiumPageExtractedData> PdfToImage(Stream PdfData, 
            string password = null,
            double scale = 3.5, double maxDimension = 10000, 
            IEnumerable<int> which_pages = null,
            int Dpi=96)
        {
            ResolveDependency();
            List<PdfiumPageExtractedData> lst = new List<PdfiumPageExtractedData>();
            PdfDocument pdfData = string.IsNullOrEmpty(password) ? PdfDocument.Load(PdfData) : PdfDocument.Load(PdfData, password);
            try
            {
                var pc = pdfData.PageCount;
                if (which_pages == null)
                {
                    var lstx = new List<int>();
                    for (int i = 0; i < pc; i++)
                    {
                        lstx.Add(i);
                    }
                    which_pages = lstx;
                }
                foreach (int i in which_pages)
                {
                    if (i < 0)
                        throw new System.IndexOutOfRangeException($"PDF Element {i} cannot be less than 0");
                    if (i > pc)
                        throw new System.IndexOutOfRangeException($"PDF Element {i} cannot be greater than actual page count {pc}");
                    
                    var dims = pdfData.PageSizes[i];
                    var renderWidth = dims.Width * scale;
                    var renderHeight = dims.Height * scale;

                    var localmax = Math.Max(renderWidth, renderHeight);
                    if (localmax > maxDimension)
                    {
                        var LocalScale = maxDimension / localmax;
                        renderWidth = Math.Floor(LocalScale * renderWidth);
                        renderHeight = Math.Floor(LocalScale * renderHeight);
                    }
                    try
                    {
                        var render = (Bitmap)pdfData.Render(i, (int)renderWidth, (int)renderHeight, (float)Dpi, (float)Dpi, PdfRenderFlags.DoNotAntialias);
                        lst.Add(new PdfiumPageExtractedData { bitmap = render, pageNumber = i + 1 });
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            finally
            {
                pdfData?.Dispose();
            }
            return lst;
        }

        internal class PdfiumPageExtractedData
        {
            public Bitmap bitmap;
            public int pageNumber;
        }
    }
}
