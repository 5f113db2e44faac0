// Stand-in for DevExpress.XtraPdfViewer.PdfViewer and DevExpress.Pdf.PdfPrinterSettings: the viewer
// holds the loaded document and prints it page by page through System.Drawing.Printing, each page
// rendered by PDFium (Docnet.Core). It is a Component, not a Control: the print server creates it in a
// service, where Mono's Windows Forms would need a display.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Runtime.InteropServices;
using Docnet.Core;
using Docnet.Core.Models;
using Docnet.Core.Readers;

namespace DevExpress.Pdf
{
    public class PdfPrinterSettings
    {
        public PdfPrinterSettings(PrinterSettings settings)
        {
            Settings = settings;
        }

        public PrinterSettings Settings { get; }

        public bool EnableLegacyPrinting { get; set; }
    }
}

namespace DevExpress.XtraPdfViewer
{
    using DevExpress.Pdf;

    public class PdfViewer : Component
    {
        private byte[] _document;

        public bool DetachStreamAfterLoadComplete { get; set; }

        public void LoadDocument(string path)
        {
            _document = File.ReadAllBytes(path);
        }

        public void LoadDocument(Stream stream)
        {
            using (var copy = new MemoryStream())
            {
                stream.CopyTo(copy);
                _document = copy.ToArray();
            }
        }

        /// <summary>
        /// Prints every page, scaled to fit the printable area, on the printer the settings name.
        /// </summary>
        /// <summary>Prints on the default printer.</summary>
        public void Print() => Print(new PdfPrinterSettings(new PrinterSettings()));

        public void Print(PdfPrinterSettings settings)
        {
            using (IDocReader reader = DocLib.Instance.GetDocReader(_document, new PageDimensions(2.0)))
            using (var printDocument = new PrintDocument { PrinterSettings = settings.Settings })
            {
                int pageIndex = 0;
                printDocument.PrintPage += (sender, e) =>
                {
                    using (IPageReader page = reader.GetPageReader(pageIndex))
                    using (Bitmap image = ToBitmap(page))
                    {
                        Rectangle bounds = e.MarginBounds;
                        float scale = Math.Min((float)bounds.Width / image.Width, (float)bounds.Height / image.Height);
                        e.Graphics.DrawImage(image, bounds.X, bounds.Y, image.Width * scale, image.Height * scale);
                    }
                    pageIndex++;
                    e.HasMorePages = pageIndex < reader.GetPageCount();
                };
                printDocument.Print();
            }
        }

        internal static Bitmap ToBitmap(IPageReader page)
        {
            int width = page.GetPageWidth();
            int height = page.GetPageHeight();
            byte[] pixels = page.GetImage();
            var bitmap = new Bitmap(width, height, PixelFormat.Format32bppArgb);
            BitmapData data = bitmap.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
            for (int row = 0; row < height; row++)
            {
                Marshal.Copy(pixels, row * width * 4, data.Scan0 + row * data.Stride, width * 4);
            }
            bitmap.UnlockBits(data);
            return bitmap;
        }
    }
}
