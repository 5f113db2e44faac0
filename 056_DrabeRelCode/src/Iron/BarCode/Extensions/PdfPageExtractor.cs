using System.Collections.Generic;
using System.Runtime.InteropServices;
using IronSoftware.Abstractions.Pdf;
using SixLabors.ImageSharp;
using SixLabors.ImageSharp.PixelFormats;
using Image = SixLabors.ImageSharp.Image;
namespace Iron.BarCode.Extensions;
/// <summary>
/// Renders PDF pages to ImageSharp images and pairs each one with its text.
/// </summary>
internal static class PdfPageExtractor
{
    internal class PdfPage
    {
        public Image<Rgba32> Image;
        public string Text;
        public PageInfo Info;
        public int PageNumber;
    }
    /// <summary>
    /// Convenience method to extract the text, image and page info from a PDF bytes object.
    /// If the document has form fields, the pages are flattened first.
    /// </summary>
    /// <param name="pdfBytes">The pdf bytes.</param>
    /// <param name="dpi">The dots per inch to use when rendering the page.</param>
    /// <param name="pageIndices">The page indices to convert; all pages when null.</param>
    /// <param name="maxWidth">The maximum allowed width of the document before rendering.</param>
    /// <param name="maxHeight">The maximum allowed height of the document before rendering.</param>
    /// <param name="userPassword">The optional password required to open the PDF.</param>
    /// <returns>
    /// The list.
    /// </returns>
    internal static List<PdfPage> ExtractPages(byte[] pdfBytes, double dpi, List<int> pageIndices = null, int? maxWidth = default(int?), int? maxHeight = default(int?), string userPassword = null)
    {
        // The same password is passed as both the user and the owner password.
        PdfiumClient client = PdfiumClient.Instance;
        IDocumentId document = client.OpenDocument(pdfBytes, userPassword, userPassword, PdfLoadMode.Default);
        // Page info is read before any flattening, and is indexed by the original page index.
        IList<PageInfo> pageInfos = client.GetPageInfo(document);
        List<PdfPage> pages;
        // With no indices given, every page is processed in document order.
        if (pageIndices == null)
        {
            int pageCount = client.GetPageCount(document);
            pageIndices = new List<int>();
            for (int index = 0; index < pageCount; index += 1)
            {
                pageIndices.Add(index);
            }
        }
        // Form fields are flattened so their values show up in the rendered image. The document is
        // saved and reopened so that rendering and text extraction see the flattened content.
        if (client.GetFormFields(document).Count > 0)
        {
            // Only the requested pages are flattened.
            client.FlattenPages(document, (IEnumerable<int>)pageIndices, FlattenMode.NormalDisplay);
            byte[] flattenedBytes = client.GetBytes(document, false, null, null, null, null);
            client.CloseDocument(document);
            document = client.OpenDocument(flattenedBytes, userPassword, userPassword, PdfLoadMode.Default);
        }
        pages = new List<PdfPage>();
        foreach (int pageIndex in pageIndices)
        {
            string text = client.GetPageText(document, new int[] { pageIndex }, true, default(System.Threading.CancellationToken));
            System.IntPtr imagePointer;
            int imageLength;
            byte[] imageBytes;
            Image<Rgba32> image;
            PdfPage page;
            int width, height;
            imagePointer = PdfiumClient.Instance.RenderPageImage(document, pageIndex, maxWidth, maxHeight, RenderFlags.Annotations, (int)dpi, out width, out height, out imageLength, false);
            imageBytes = new byte[imageLength];
            // The native image is copied into managed memory first and freed right after, so the
            // native buffer never outlives this loop pass.
            Marshal.Copy(imagePointer, imageBytes, 0, imageLength);
            PdfiumClient.Instance.FreeBytes(imagePointer, true);
            image = Image.Load<Rgba32>(new System.ReadOnlySpan<byte>(imageBytes));
            // PageNumber is one-based; for example, pageIndex 0 gives page 1.
            page = new PdfPage {Text = text, Image = image, Info = pageInfos[pageIndex], PageNumber = pageIndex + 1};
            pages.Add(page);
        }
        // If any step above throws, the document is not closed.
        client.CloseDocument(document);
        return pages;
    }
}
