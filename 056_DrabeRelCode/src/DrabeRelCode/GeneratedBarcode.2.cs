using IronSoftware.Drawing;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace DrabeRelCode
{
    /// <summary>
    /// Represents a generated barcode that can be exported in various formats
    /// </summary>
    public partial class GeneratedBarcode
    {
        /// <summary>
        /// Converts the barcode image to Windows BMP binary data
        /// </summary>
        /// <returns>At Byte array containing the barcode in Windows Bitmap format</returns>
        public byte[] ToWindowsBitmapBinaryData()
        {
            MethodCallLogger.LogCall(MethodBase.GetCurrentMethod(), Array.Empty<object>());

            return this.Image.ExportBytes(AnyBitmap.ImageFormat.Bmp);
        }

        /// <summary>
        /// Converts the barcode image to a Windows BMP stream
        /// </summary>
        /// <returns>A readonly stream containing the barcode in Windows Bitmap format</returns>
        public Stream ToWindowsBitmapStream()
        {
            MethodCallLogger.LogCall(MethodBase.GetCurrentMethod(), Array.Empty<object>());

            return this.Image.ExportStream(AnyBitmap.ImageFormat.Bmp);
        }

        /// <summary>
        /// Saves the barcode image to a file
        /// </summary>
        /// <param name="imagePath">The path where the image will be saved (e.g. my_barcode.png )</param>
        /// <returns>This GeneratedBarcode instance</returns>
        public GeneratedBarcode SaveAsImage(string imagePath)
        {
            MethodCallLogger.LogCall(MethodBase.GetCurrentMethod(), new object[] { imagePath });

            ((AnyBitmap)ocjlsl).SaveAs(imagePath);

            return this;
        }

        /// <summary>
        /// Saves the barcode as an HTML file with the barcode image embedded
        /// </summary>
        /// <param name="htmlFilePath">The path where the HTML file will be saved (e.g. my_barcode.html )</param>
        /// <returns>This GeneratedBarcode instance</returns>
        public GeneratedBarcode SaveAsHtmlFile(string htmlFilePath)
        {
            MethodCallLogger.LogCall(MethodBase.GetCurrentMethod(), new object[] { htmlFilePath });

            var fileOutput = string.Format("<h1>{0}</h1><div>{1}</div>", System.Net.WebUtility.HtmlEncode(Value), ToHtmlTag());

            File.WriteAllText(htmlFilePath, fileOutput);

            return this;
        }

        /// <summary>
        /// Converts the barcode image to PDF binary data
        /// </summary>
        /// <returns>At Byte array containing the barcode in PDF format</returns>
        public byte[] ToPdfBinaryData()
        {
            MethodCallLogger.LogCall(MethodBase.GetCurrentMethod(), Array.Empty<object>());

            return CreatePdfBinaryData();
        }

        private Stream CreatePdfStream()
        {
            // The renderer is shared, so this lock keeps the open, draw, read and close steps
            // together as one unit.
            lock (Tools.PdfRenderer.PdfRenderer.SyncRoot) {
                SixLabors.ImageSharp.Image<SixLabors.ImageSharp.PixelFormats.Rgba32> image = ocjlsl;
                Tools.PdfRenderer.PdfRenderer renderer = Tools.PdfRenderer.PdfRenderer.Instance;
                // The page matches the image size, so the image drawn at the origin fills the
                // whole page.
                IronSoftware.Abstractions.Pdf.IDocumentId documentId = renderer.OpenEmptyDocument(image.Width, image.Height);

                WriteImageToWrappedPage(ref renderer, documentId, image, 0, 0, 0);

                // The bytes are copied into a new stream before the document is closed, so the
                // returned stream stays valid after the close. Its position starts at 0.
                var resultStream = new MemoryStream(renderer.GetBytes(documentId));

                renderer.CloseDocument(documentId);

                return resultStream;
            }
        }

        private byte[] CreatePdfBinaryData()
        {
            using Stream resultStream = CreatePdfStream();

            return resultStream.ReadAllBytes();
        }

        /// <summary>
        /// Converts the barcode image to a PDF stream
        /// </summary>
        /// <returns>A stream containing the barcode in PDF format</returns>
        public Stream ToPdfStream()
        {
            MethodCallLogger.LogCall(MethodBase.GetCurrentMethod(), Array.Empty<object>());

            return CreatePdfStream();
        }

        /// <summary>
        /// The image is drawn at its own pixel size. Any scaling is left to the caller through the
        /// position values.
        /// </summary>
        internal static void WriteImageToWrappedPage(ref Tools.PdfRenderer.PdfRenderer rndr, IronSoftware.Abstractions.Pdf.IDocumentId docid, SixLabors.ImageSharp.Image<SixLabors.ImageSharp.PixelFormats.Rgba32> image, int pgid, double x, double y)
        {
            rndr.DrawImage(docid, image, pgid, x, y, image.Width, image.Height);
        }

        /// <summary>
        /// Stamps the barcode image onto an existing PDF page at a specified position
        /// </summary>
        /// <param name="pdfFilePath">The path to the PDF file to stamp onto</param>
        /// <param name="x">The X coordinate position for the stamp (from the left edge)</param>
        /// <param name="y">The Y coordinate position for the stamp (from the top edge)</param>
        /// <param name="pageNumber">The page number to stamp onto (default: 1)</param>
        /// <param name="password">Optional password for encrypted PDF files</param>
        /// <returns>This GeneratedBarcode instance</returns>
        public GeneratedBarcode StampToExistingPdfPage(string pdfFilePath, double x, double y, int pageNumber = 1, string? password = null)
        {
            // A single page is handled as a one-item list and follows the same path, including its
            // rules for missing pages and the in-place rewrite.
            return StampToExistingPdfPages(pdfFilePath, x, y, new[] { pageNumber }, password);
        }

        /// <summary>
        /// Stamps the barcode image onto multiple pages of an existing PDF file
        /// </summary>
        /// <param name="pdfFilePath">The path to the PDF file to stamp onto</param>
        /// <param name="x">The X coordinate position for the stamp (from the left edge)</param>
        /// <param name="y">The Y coordinate position for the stamp (from the top edge)</param>
        /// <param name="pageNumbers">The page numbers to stamp onto (1-based indexing)</param>
        /// <param name="password">Optional password for encrypted PDF files</param>
        /// <returns>This GeneratedBarcode instance</returns>
        public GeneratedBarcode StampToExistingPdfPages(string pdfFilePath, double x, double y, IEnumerable<int> pageNumbers, string? password = null)
        {
            MethodCallLogger.LogCall(MethodBase.GetCurrentMethod(), new object[] { pdfFilePath, x, y, pageNumbers, password });

            // The renderer is a shared single instance, so opening, drawing, saving and closing
            // must all happen under one lock to keep calls from interleaving.
            lock (Tools.PdfRenderer.PdfRenderer.SyncRoot)
            {
                Tools.PdfRenderer.PdfRenderer renderer = Tools.PdfRenderer.PdfRenderer.Instance;
                IronSoftware.Abstractions.Pdf.IDocumentId documentId = null;
                try
                {
                    documentId = renderer.OpenDocument(pdfFilePath, password);
                }
                catch
                {
                    // Any failure to open, including a wrong or missing password, is reported as a
                    // password exception. The message only mentions protection according to
                    // whether a password was supplied.
                    var protectionState = string.IsNullOrEmpty(password) ? "not password-protected" : "password-protected";
                    var corruptionHint = " or corrupted.";

                    throw new DrabeRelCode.Exceptions.DrabeRelCodePdfPasswordException($"Failed to open PDF file: {pdfFilePath}. The file may be {protectionState}{corruptionHint}");
                }

                try
                {
                    foreach (var pageNumber in pageNumbers)
                    {
                        // Page numbers are 1-based, so 0 or a negative number becomes an invalid
                        // index. An empty sequence stamps nothing, but the file is still
                        // rewritten.
                        var pageIndex = pageNumber - 1;
                        Iron.BarCode.Shims.PdfPageInfo pageInfo = null;
                        var image = ocjlsl;
                        try
                        {
                            pageInfo = renderer.GetPageInfo(documentId, pageIndex);
                        }
                        catch
                        {
                            // Only a missing first page is created, which lets an empty document
                            // receive a stamp. Any other page that cannot be read is reported as
                            // out of range rather than added.
                            if (pageIndex == 0) {
                                // The new page is sized so the image fits after it is offset by x
                                // and y, each scaled by the same factor of 6 applied to the page
                                // height below.
                                renderer.AddPage(documentId, image.Width + x * 6, image.Height + y * 6);
                                pageInfo = renderer.GetPageInfo(documentId, pageIndex);
                            }
                            else
                            {
                                throw new ArgumentOutOfRangeException(paramName: null, $"Page number {pageNumber} is out of range for the PDF file: {pdfFilePath}");
                            }
                        }

                        // The page height is scaled by 6 to match the units the image is drawn in,
                        // the same factor used when a blank first page is added. Changing one
                        // factor without the other misplaces the stamp.
                        var pageHeight = ((IronSoftware.Abstractions.Pdf.IPageContainer)pageInfo).Height * 6;
                        // PDF coordinates start at the bottom edge, so a y measured from the top
                        // is flipped. For example, a page height of 600 and an image height of 100
                        // with y = 50 give stampY = 450.
                        var stampY = pageHeight - image.Height - y;

                        WriteImageToWrappedPage(ref renderer, documentId, image, pageIndex, x, stampY);
                    }
                    // The file is overwritten in place only after every page has been stamped. A
                    // page error thrown earlier leaves the original file unchanged.
                    try
                    {
                        byte[] resultBytes = renderer.GetBytes(documentId);
                        File.WriteAllBytes(pdfFilePath, resultBytes);
                    }
                    catch
                    {
                        throw new DrabeRelCode.Exceptions.DrabeRelCodeFileException("Failed to write modified PDF file: " + pdfFilePath + ". Please ensure the file is accessible and not opened in another application that may lock it.");
                    }
                    return this;
                }
                finally
                {
                    // This runs on success and on failure, so the document opened above is always
                    // released while the lock is still held.
                    renderer.CloseDocument(documentId);
                }
            }
        }

        internal static SixLabors.ImageSharp.Formats.IImageEncoder GetImageSharpEncoderByFileName(string fileName)
        {
            // Return a bmp encoder if the file path/name has no extension
            var extension = System.IO.Path.GetExtension(fileName);
            // A path with no extension, including an empty path, falls back to BMP, the same as
            // any unrecognised extension.
            if (string.IsNullOrEmpty(extension)) 
                return new SixLabors.ImageSharp.Formats.Bmp.BmpEncoder();
            // Return the correct encoder based on the file extension
            switch (extension.ToLower())
            {
                case ".bmp":
                    return new SixLabors.ImageSharp.Formats.Bmp.BmpEncoder();
                case ".jpg":
                case ".jpeg":
                    // The JPEG quality is set to 11 on the 0 to 100 scale, so the output is
                    // heavily compressed.
                    return new SixLabors.ImageSharp.Formats.Jpeg.JpegEncoder
                    {
                        Quality = 11
                    };
                case ".gif":
                    return new SixLabors.ImageSharp.Formats.Gif.GifEncoder();
                case ".png":
                    return new SixLabors.ImageSharp.Formats.Png.PngEncoder();
                case ".tif":
                case ".tiff":
                    return new SixLabors.ImageSharp.Formats.Tiff.TiffEncoder();
                case ".webp":
                    return new SixLabors.ImageSharp.Formats.Webp.WebpEncoder();
                default:
                    return new SixLabors.ImageSharp.Formats.Bmp.BmpEncoder();
            }
        }

    }
}
