// Stand-in for DevExpress.Pdf.PdfGraphics, PdfStringFormat and PdfStringAlignment, on PDFsharp's
// XGraphics: drawing is recorded in world units and played onto a page by AddToPageForeground (over its
// content) or AddToPageBackground (under it).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using PdfSharp.Drawing;
using PdfSharp.Fonts;

namespace DevExpress.Pdf
{
    public enum PdfStringAlignment
    {
        Near,
        Center,
        Far
    }

    public class PdfStringFormat
    {
        public static PdfStringFormat GenericTypographic => new PdfStringFormat();

        public PdfStringAlignment Alignment { get; set; }

        public PdfStringAlignment LineAlignment { get; set; }
    }

    public class PdfGraphics : IDisposable
    {
        private readonly List<Action<XGraphics>> _operations = new List<Action<XGraphics>>();

        static PdfGraphics()
        {
            if (Environment.OSVersion.Platform != PlatformID.Win32NT && GlobalFontSettings.FontResolver == null)
            {
                GlobalFontSettings.FontResolver = new FontConfigResolver();
            }
        }

        public SizeF MeasureString(string text, Font font)
        {
            using (XGraphics measure = XGraphics.CreateMeasureContext(new XSize(1000, 1000), XGraphicsUnit.Point, XPageDirection.Downwards))
            {
                XSize size = measure.MeasureString(text, ToXFont(font));
                return new SizeF((float)size.Width, (float)size.Height);
            }
        }

        /// <summary>
        /// Images are embedded as JPEG when set, else as PNG.
        /// </summary>
        public bool ConvertImagesToJpeg { get; set; }

        public void DrawImage(Image image, RectangleF bounds)
        {
            var data = new MemoryStream();
            image.Save(data, ConvertImagesToJpeg ? ImageFormat.Jpeg : ImageFormat.Png);
            DrawImage(data.ToArray(), bounds);
        }

        /// <summary>
        /// The data is an image file (JPEG, PNG or BMP), embedded as it is.
        /// </summary>
        public void DrawImage(byte[] image, RectangleF bounds)
        {
            var data = new MemoryStream(image);
            _operations.Add(g =>
            {
                using (XImage ximage = XImage.FromStream(data))
                {
                    g.DrawImage(ximage, bounds.X, bounds.Y, bounds.Width, bounds.Height);
                }
            });
        }

        public void TranslateTransform(float dx, float dy)
        {
            _operations.Add(g => g.TranslateTransform(dx, dy));
        }

        public void RotateTransform(float degrees)
        {
            _operations.Add(g => g.RotateTransform(degrees));
        }

        public void DrawString(string text, Font font, SolidBrush brush, RectangleF layout, PdfStringFormat format)
        {
            XFont xfont = ToXFont(font);
            var xbrush = new XSolidBrush(XColor.FromArgb(brush.Color.A, brush.Color.R, brush.Color.G, brush.Color.B));
            var xformat = new XStringFormat
            {
                Alignment = (XStringAlignment)format.Alignment,
                LineAlignment = (XLineAlignment)format.LineAlignment
            };
            _operations.Add(g => g.DrawString(text, xfont, xbrush, new XRect(layout.X, layout.Y, layout.Width, layout.Height), xformat));
        }

        /// <summary>
        /// World units are 1/dpi inch; the page's origin is its top left corner.
        /// </summary>
        public void AddToPageForeground(PdfPage page, float dpiX, float dpiY)
        {
            AddToPage(page, dpiX, dpiY, XGraphicsPdfPageOptions.Append);
        }

        public void AddToPageBackground(PdfPage page, float dpiX, float dpiY)
        {
            AddToPage(page, dpiX, dpiY, XGraphicsPdfPageOptions.Prepend);
        }

        private void AddToPage(PdfPage page, float dpiX, float dpiY, XGraphicsPdfPageOptions options)
        {
            using (XGraphics graphics = XGraphics.FromPdfPage(page.Inner, options))
            {
                graphics.ScaleTransform(72.0 / dpiX, 72.0 / dpiY);
                foreach (Action<XGraphics> operation in _operations)
                {
                    operation(graphics);
                }
            }
        }

        private static XFont ToXFont(Font font)
        {
            return new XFont(font.Name, font.SizeInPoints, (XFontStyleEx)(int)font.Style);
        }

        public void Dispose()
        {
            _operations.Clear();
        }
    }
}
