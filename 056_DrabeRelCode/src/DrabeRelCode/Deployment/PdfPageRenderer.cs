namespace DrabeRelCode.Deployment
{
    using SixLabors.ImageSharp;
    using SixLabors.ImageSharp.PixelFormats;
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    using DrabeRelCode;

    using IronSoftware.Pdfium;

    /// <summary>
    /// Utility class containing methods for using PDFium.
    /// </summary>
    internal static class PdfPageRenderer
    {
        /// <summary>
        /// One rendered page. PageNumber counts from 1, while the index used to look up PageInfo
        /// counts from 0.
        /// </summary>
        internal class RenderedPage
        {
            public Image<Rgb24> PageImage;

            public string Text;

            public PdfPageInfo PageInfo;

            public int PageNumber;
        }

        /// <summary>
        /// targetPages holds zero-based page indexes, and null means every page. The same password
        /// is passed for both the user and the owner password.
        /// </summary>
        internal static List<RenderedPage> RenderPages(byte[] pdfBytes, double resolution, List<int> targetPages = null, int? width = null, int? height = null, string password = null)
        {
            BarcodePdfClient instance = BarcodePdfClient.Instance;
            var document = instance.OpenDocument(pdfBytes, password, password, PdfDocumentOpenFlags.None);
            var texts = instance.GetPageInfo(document);
            int i;
            if (targetPages == null)
            {
                int pageCount = instance.GetPageCount(document);
                targetPages = new List<int>();
                for (i = 0; i < pageCount; ++i)
                {
                    targetPages.Add(i);
                }
            }

            // Check if there is any form fields.
            var formFields = instance.GetFormFields(document);

            // If there are, flatten them.
            if (formFields.Count > 0)
            {
                // Flattening draws form field contents into the page content. The document is then
                // saved and reopened so the render uses the flattened bytes.
                instance.FlattenPages(document, targetPages, PdfForceFlattenFlags.Display);
                var tempBytes = instance.GetBytes(document);
                instance.CloseDocument(document);
                // The page info was read before flattening, so PageInfo comes from the unflattened
                // document.
                document = instance.OpenDocument(tempBytes, password, password, PdfDocumentOpenFlags.None);
            }

            var instances = new List<RenderedPage>();
            foreach (int targetPage in targetPages)
            {
                string text = instance.GetPageText(document, new[] { targetPage });
                //Reset clip parameters since they can be overwritten each loop.
                int imageWidth,
                    imageHeight,
                    resultBytesCount;
                float dpi = (float)resolution;
                // The DPI is truncated to an int. For example, 150.9 becomes 150.
                IntPtr resultPointer = BarcodePdfClient.Instance.RenderPageImage(document, targetPage, width, height, PdfRotation.None, (int)dpi, out imageWidth, out imageHeight, out resultBytesCount, renderFormFields: true);

                var resultBytes = new byte[resultBytesCount];

                // Copies bytes of image from unmanaged memory pointer to managed array.
                Marshal.Copy(resultPointer, resultBytes, 0, resultBytesCount);

                // Frees bytes from unmanaged memory pointer.
                instance.FreeBytes(resultPointer, false);

                // Wraps the bytes around an Image instance.
                var image = Image.Load<Rgb24>(resultBytes);

                // We are finally ready to create our result instance.
                var result = new RenderedPage
                {
                    Text = text,
                    PageImage = image,
                    PageInfo = texts[targetPage],
                    PageNumber = targetPage + 1
                };
                // If an earlier step throws, the document is not closed and pages already rendered
                // are not disposed.
                instances.Add(result);
            }

            instance.CloseDocument(document);
            return instances;
        }
    }
}
