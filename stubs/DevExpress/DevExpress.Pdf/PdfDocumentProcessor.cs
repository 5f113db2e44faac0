// Stand-in for DevExpress.Pdf.PdfDocumentProcessor, PdfDocument, PdfPage and PdfRectangle, on PDFsharp.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using PdfSharp.Pdf.IO;

namespace DevExpress.Pdf
{
    public class PdfDocumentProcessor : IDisposable
    {
        public PdfDocument Document { get; private set; }

        /// <summary>
        /// Reads the whole stream, so it may be closed afterwards whatever detachStream says.
        /// </summary>
        public void LoadDocument(Stream stream, bool detachStream)
        {
            Document = new PdfDocument(PdfReader.Open(stream, PdfDocumentOpenMode.Modify));
        }

        public PdfGraphics CreateGraphics()
        {
            return new PdfGraphics();
        }

        public void SaveDocument(Stream stream, bool leaveOpen)
        {
            Document.Inner.Save(stream, !leaveOpen);
        }

        public void Dispose()
        {
            Document?.Inner.Dispose();
        }
    }

    public class PdfDocument
    {
        internal PdfDocument(PdfSharp.Pdf.PdfDocument inner)
        {
            Inner = inner;
            Pages = inner.Pages.Cast<PdfSharp.Pdf.PdfPage>().Select(page => new PdfPage(page)).ToList();
        }

        internal PdfSharp.Pdf.PdfDocument Inner { get; }

        public IList<PdfPage> Pages { get; }
    }

    public class PdfPage
    {
        internal PdfPage(PdfSharp.Pdf.PdfPage inner)
        {
            Inner = inner;
        }

        internal PdfSharp.Pdf.PdfPage Inner { get; }

        /// <summary>
        /// A page without a crop box is cropped to its media box.
        /// </summary>
        public PdfRectangle CropBox
        {
            get
            {
                PdfSharp.Pdf.PdfRectangle box = Inner.HasCropBox ? Inner.CropBox : Inner.MediaBox;
                return new PdfRectangle(box.Width, box.Height);
            }
        }
    }

    public class PdfRectangle
    {
        internal PdfRectangle(double width, double height)
        {
            Width = width;
            Height = height;
        }

        public double Width { get; }

        public double Height { get; }
    }
}
