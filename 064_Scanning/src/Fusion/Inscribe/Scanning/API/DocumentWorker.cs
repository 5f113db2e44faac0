using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using Fusion.Inscribe.Scanning.Common;
using Fusion.Inscribe.Scanning.FluentAPI;
using Microsoft.Extensions.Logging;
using PdfSharp.Drawing;
using PdfSharp.Pdf;

namespace Fusion.Inscribe.Scanning.API
{
    /// <summary>
    /// Processes the image files of a scan folder: each file moves from the inbox to processing, its
    /// pages are split into documents at every page that carries a barcode, each document is raised
    /// through DocumentRecieved (its pages, and as data a PDF of them), and the file then moves to
    /// processed (or to error when it fails).
    /// </summary>
    public partial class DocumentWorker : DocumentEvents, IFluentInbox, IFluentProcessing, IFluentProcessed, IFluentError, IFluentCSVWorker
    {
        private readonly LoggerHelper loggerHelper = new LoggerHelper();
        private string _inbox;
        private string _processing;
        private string _processed;
        private string _error;

        /// <summary>
        /// Instances come only from Create. The fluent interfaces then require Inbox, Processing,
        /// Processed and Error in that order before ProcessFiles.
        /// </summary>
        private DocumentWorker()
        {
        }

        public static IFluentInbox Create()
        {
            return new DocumentWorker();
        }

        public IFluentProcessing Inbox(string inboxDirectory)
        {
            _inbox = inboxDirectory;
            return this;
        }

        public IFluentProcessed Processing(string processingDirectory)
        {
            _processing = processingDirectory;
            return this;
        }

        public IFluentError Processed(string processedDirectory)
        {
            _processed = processedDirectory;
            return this;
        }

        public IFluentCSVWorker Error(string errorDirectory)
        {
            _error = errorDirectory;
            return this;
        }

        /// <summary>
        /// With consolidateMatching, pages whose barcode matches an earlier document's are added to
        /// that document. scanSettingType (QR, 1D or ALL) chooses the barcodes that are read.
        /// </summary>
        public bool ProcessFiles(bool consolidateMatching, string scanSettingType, out int documentCount, out string errorMessage)
        {
            documentCount = 0;
            errorMessage = string.Empty;
            // Documents gather across all files of this call, so consolidation can join pages from
            // different files. Events are raised only after the last file.
            var documents = new List<KeyValuePair<string, List<Bitmap>>>();

            try
            {
                foreach (string file in FileHelper.GetFiles(_inbox))
                {
                    string processingFile = Path.Combine(_processing, Path.GetFileName(file));
                    // A failed move here is outside the per-file catch. It ends the whole run
                    // through the outer catch, and no document of this call is raised.
                    FileHelper.Move(file, processingFile);
                    try
                    {
                        List<Bitmap> current = null;
                        foreach (Bitmap page in LoadPages(processingFile))
                        {
                            string barcode = null;
                            ReadBarcode(page, scanSettingType, ref barcode);
                            // A document starts at the first page of every file and at every page
                            // with a barcode. Pages without a barcode join the current document.
                            if (current == null || !string.IsNullOrEmpty(barcode))
                            {
                                // Only a non-empty barcode can match an earlier document. Without
                                // consolidation, a repeated barcode gives a second document with
                                // the same key.
                                current = consolidateMatching && !string.IsNullOrEmpty(barcode)
                                    ? documents.FirstOrDefault(d => d.Key == barcode).Value
                                    : null;
                                if (current == null)
                                {
                                    current = new List<Bitmap>();
                                    // A document whose first page has no barcode gets an empty
                                    // key.
                                    documents.Add(new KeyValuePair<string, List<Bitmap>>(barcode ?? string.Empty, current));
                                }
                            }
                            current.Add(page);
                        }
                        FileHelper.Move(processingFile, Path.Combine(_processed, Path.GetFileName(file)));
                    }
                    catch (Exception ex)
                    {
                        // Other files still run. errorMessage keeps only the last failing file,
                        // and any failure makes the result false.
                        errorMessage = string.Format("{0}: {1}", Path.GetFileName(file), ex.Message);
                        loggerHelper.WriteLog(LogLevel.Error, ex, errorMessage);
                        FileHelper.Move(processingFile, Path.Combine(_error, Path.GetFileName(file)));
                    }
                }

                foreach (var document in documents)
                {
                    OnDocumentRecieved(new DocumentRecievedEventArgs
                    {
                        DocumentBarCode = document.Key,
                        DocumentData = ToBase64Pdf(document.Value),
                        Image = document.Value.ToArray()
                    });
                    documentCount++;
                }

                return string.IsNullOrEmpty(errorMessage);
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Reads the first barcode on the page into barcode; DocumentWorker.Barcodes.cs holds it.
        /// </summary>
        partial void ReadBarcode(Bitmap page, string scanSettingType, ref string barcode);

        private static List<Bitmap> LoadPages(string file)
        {
            var pages = new List<Bitmap>();
            using (var image = Image.FromFile(file))
            {
                int count = image.GetFrameCount(FrameDimension.Page);
                for (int i = 0; i < count; i++)
                {
                    image.SelectActiveFrame(FrameDimension.Page, i);
                    // Each frame is copied into its own Bitmap. The file lock from Image.FromFile
                    // is then released when the image is disposed, before the file moves on.
                    pages.Add(new Bitmap(image));
                }
            }
            return pages;
        }

        /// <summary>
        /// The document's pages as one PDF, a page for each image, base64-encoded.
        /// </summary>
        private static string ToBase64Pdf(List<Bitmap> pages)
        {
            using (var document = new PdfDocument())
            using (var output = new MemoryStream())
            {
                foreach (Bitmap page in pages)
                {
                    using (var png = new MemoryStream())
                    {
                        // XImage.FromStream reads an encoded image, so the page is written as PNG
                        // first. The position is reset so reading starts at the beginning.
                        page.Save(png, ImageFormat.Png);
                        png.Position = 0;
                        using (XImage image = XImage.FromStream(png))
                        {
                            PdfPage pdfPage = document.AddPage();
                            // Each page is the image's size in points, so the image fills it
                            // exactly. A 2480-pixel width at 300 dpi gives 2480 / 300 × 72 = 595.2
                            // points.
                            pdfPage.Width = XUnit.FromPoint(image.PointWidth);
                            pdfPage.Height = XUnit.FromPoint(image.PointHeight);
                            using (XGraphics graphics = XGraphics.FromPdfPage(pdfPage))
                            {
                                graphics.DrawImage(image, 0, 0, image.PointWidth, image.PointHeight);
                            }
                        }
                    }
                }
                // false leaves output open, so ToArray can still read it.
                document.Save(output, false);
                return Convert.ToBase64String(output.ToArray());
            }
        }
    }
}
