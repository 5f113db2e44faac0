/*
 * Renders PDF pages to ImageSharp images through the shared BarcodePdfClient. It opens the bytes
 * with the password as both user and owner password, takes the page info for the whole document,
 * and defaults to every page when no indices are given. If the document has form fields, the
 * chosen pages are flattened with their annotations, saved and reopened, so later renders draw
 * that flattened content. Each page's text and rendered bitmap are then collected with its page
 * info, and the document is closed before returning.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Xml.Linq;
using IronSoftware.Drawing;
using IronSoftware.Pdfium;
using SixLabors.ImageSharp;
using SixLabors.ImageSharp.PixelFormats;

namespace Iron.BarCode.Extensions
{
    internal static class PdfImageExtractor
    {

        internal static List<ImagePdfiumContainer> ExtractPageImages(byte[] pdfBytes, double dpi, List<int> pageIndices = null, int? imageWidth = null, int? imageHeight = null, string password = null)
        {
            var pdfDocument = BarcodePdfClient.Instance;
            var pdfDocumentId = pdfDocument.OpenDocument(pdfBytes, password, password);
            // Page info is read once up front and later indexed by the zero-based page index.
            var pdfPagedimensions = pdfDocument.GetPageInfo(pdfDocumentId);
            if (pageIndices == null)
            {
                var totalPage = pdfDocument.GetPageCount(pdfDocumentId);
                pageIndices = new List<int>();
                for (int i = 0; i < totalPage; i++)
                {
                    pageIndices.Add(i);
                }
            }

            //get Fields from form, and flatten
            if (pdfDocument.GetFormFields(pdfDocumentId).Count > 0)
            {
                // Flattening changes the open document, so its bytes are saved and the document is
                // reopened under a new id that all later calls use.
                pdfDocument.FlattenPages(pdfDocumentId, pageIndices, IronSoftware.Pdfium.Flatten.PageFlatten.BothFormAndAnnotations);
                var bytes = pdfDocument.GetBytes(pdfDocumentId);
                pdfDocument.CloseDocument(pdfDocumentId);
                pdfDocumentId = pdfDocument.OpenDocument(bytes, password, password);
            }

            List<ImagePdfiumContainer> imagesList = new List<ImagePdfiumContainer>();
            foreach (var pageIndex in pageIndices)
            {
                var text = pdfDocument.GetPageText(pdfDocumentId, new[] { pageIndex });

                // The render returns a native buffer; its bytes are copied into a managed array
                // before the buffer is freed, and only then decoded by ImageSharp.
                var ptrImage = BarcodePdfClient.Instance.RenderPageImage(pdfDocumentId, pageIndex, imageWidth, imageHeight, ImageRenderFormat.Default, (int)dpi, out int renderedWidth, out int renderedHeight, out int imageSize, false);
                var bytes = new byte[imageSize];
                Marshal.Copy(ptrImage, bytes, 0, imageSize);
                BarcodePdfClient.Instance.FreeBytes(ptrImage, true);
                var image = SixLabors.ImageSharp.Image.Load<Rgba32>(bytes);
                // The stored pageIndex is one-based: page index 0 is recorded as 1.
                imagesList.Add(new ImagePdfiumContainer()
                {
                    text = text,
                    image = image,
                    pdfPageDemensions = pdfPagedimensions[pageIndex],
                    pageIndex = pageIndex + 1
                });
            }
            pdfDocument.CloseDocument(pdfDocumentId);

            return imagesList;
        }

        /// <summary>
        /// Holds one rendered page: its image, extracted text, page info and one-based page number.
        /// </summary>
        internal class ImagePdfiumContainer
        {
            public Image<Rgba32> image;
            public string text;
            public PdfPageInfo pdfPageDemensions;
            public int pageIndex;
        }
    }
}
