/*
 * Opens PDF bytes through the shared BarcodePdfClient, flattens the chosen pages, and returns each
 * page's text, a decoded RGBA image and its page info. Page indices are zero-based, while the
 * PageNumber handed back is one-based.
 */
using System.Collections.Generic;
using SixLabors.ImageSharp;
using SixLabors.ImageSharp.PixelFormats;

namespace Iron.BarCode.Extensions;

internal static class PdfPageRenderer
{
    internal class RenderedPage
    {
        public Image<Rgba32> Image;

        public string Text;

        public PageInfo Info;

        public int PageNumber;
    }

    internal static List<RenderedPage> RenderPages(byte[] pdfData, double dpi, List<int> pageIndices = null, int? width = null, int? height = null, string password = null)
    {
        BarcodePdfClient pdfClient = BarcodePdfClient.Instance;
        IronSoftware.IPdfDocumentId pdfDocId = pdfClient.OpenDocument(pdfData, password, password, DocumentLoadMode.Default);
        List<PdfPageInfo> pageInfo = pdfClient.GetPageInfo(pdfDocId);
        List<RenderedPage> list;
        // A null list means every page, built as 0 to page count minus one.
        if (pageIndices == null)
        {
            int pageCount = pdfClient.GetPageCount(pdfDocId);
            pageIndices = new List<int>();
            for (int i = 0; i < pageCount; i++)
            {
                pageIndices.Add(i);
            }
        }
        // Flattening comes before text extraction and rendering, so both work on the flattened
        // pages.
        pdfClient.FlattenPages(pdfDocId, pageIndices, FlattenMode.Default);
        list = new List<RenderedPage>();
        foreach (int item in pageIndices)
        {
            string pageText = pdfClient.GetPageText(pdfDocId, new int[1] { item });
            // The dpi is cast to int, so 150.7 renders at 150; only the first image returned for
            // the single page is decoded.
            Image<Rgba32> image = Image.Load<Rgba32>(pdfClient.RenderPageImages(pdfDocId, new int[1] { item }, width, height, PdfRenderFlags.Default, (int)dpi)[0]);
            RenderedPage page = new RenderedPage
            {
                Text = pageText,
                Image = image,
                Info = pageInfo[item],
                PageNumber = item + 1
            };
            list.Add(page);
        }
        pdfClient.CloseDocument(pdfDocId);
        return list;
    }
}
