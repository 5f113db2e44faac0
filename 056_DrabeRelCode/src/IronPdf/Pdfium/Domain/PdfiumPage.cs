/*
 * Wraps a native Pdfium page handle and exposes its rendering, text extraction, stamping and form
 * through calls on the binding Provider. The constructor stores the handle and owner document,
 * then builds a form bound to this page. Every native call passes Handle.Value, so the handle must
 * still be set. Dispose closes the text page and then the page, and clears Handle, after which
 * Handle.Value throws. Accept visits the page first and then its form, if the form accepts
 * visitors.
 */
using IronPdf.Pdfium.Domain.Native;
using IronPdf.Pdfium.Domain.Native.Marshaling;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Text;

namespace IronPdf.Pdfium.Domain
{
    using Behavior;
    using Forms;


    internal class PdfiumPage : IPdfiumPage, INativeObject, IPdfiumVisitorAcceptor, IDisposable
    {
        private readonly IPdfiumDocument m_OwnerDoc;
        #region Implementation of INativeObject
        private IntPtr? m_Handle;
        public IntPtr? Handle
        {
            get
            {
                return m_Handle;
            }
            private set
            {
                m_Handle = value;
            }
        }
        private IPdfiumForm m_Form;
        public PdfiumPage(IntPtr handle, IPdfiumDocument document)
        {
            Handle = handle;
            m_OwnerDoc = document;
            Form = new PdfiumForm(this);
        }

        #endregion
        #region Implementation of IPdfiumPage

        public IPdfiumDocument Document
        {
            get { return m_OwnerDoc; }
        }
        public IPdfiumForm Form
        {
            get
            {
                return m_Form;
            }
            private set
            {
                m_Form = value;
            }
        }
        private IntPtr textPageHandle;

        /// <summary>
        /// Builds two lists of enum names in native index order: one entry for each page object's
        /// type and one for each annotation's subtype. For example, a page with three objects and
        /// one annotation gives "Inner" three names and "Annotations" one; a count of zero or less
        /// leaves a list empty.
        /// </summary>
        private IDictionary<string, object> LoadDictionary()
        {
            List<object> objects = new List<object>();

            var count = Provider.FPDFPage_CountObjects(Handle.Value);
            for (int i = 0; i < count; i++)
            {
                var obj = Provider.FPDFPage_GetObject(Handle.Value, i);
                var type = (PageObjectType)Provider.FPDFPageObj_GetType(obj);
                objects.Add(type.ToString());
            }
            var annotCount = Provider.FPDFPage_GetAnnotCount(Handle.Value);
            List<object> names = new List<object>();
            for (int i = 0; i < annotCount; i++)
            {
                var annotHandle = Provider.FPDFPage_GetAnnot(Handle.Value, i);
                var subtype = (FPDF_ANNOTATION_SUBTYPE)Provider.FPDFAnnot_GetSubtype(annotHandle);
                names.Add(subtype.ToString());
            }
            return new Dictionary<string, object>
            {
                { "Inner", objects },
                { "Annotations", names }
            };
        }
        public IDictionary<string, object> Dictionary
        {
            get;
            private set;
        }
        public int Index { get; internal set; }
        public INativeBindingProvider Provider { get; protected set; }

        /// <summary>
        /// Pdfium renders straight into the GDI+ bitmap's locked pixel memory: the native bitmap
        /// wraps data.Scan0 with a stride of w*4, four bytes per 32bpp pixel. A 612 by 792 page has
        /// a stride of 2448. When a size is omitted, Width or Height is truncated to an int.
        /// </summary>
        public Image ToImage(int? width = null, int? height = null, int dpiX = 300, int dpiY = 300)
        {
            int w = width ?? (int)Width;
            int h = height ?? (int)Height;
            var bitmap = new Bitmap(w, h, PixelFormat.Format32bppArgb);
            var data = bitmap.LockBits(new Rectangle(0, 0, w, h), ImageLockMode.ReadWrite, bitmap.PixelFormat);


            var bmp = Provider.FPDFBitmap_CreateEx(w, h, 4, data.Scan0, w * 4);

            // The white fill comes before rendering, so areas the page leaves unpainted come out
            // white.
            Provider.FPDFBitmap_FillRect(bmp, 0, 0, w, h, Color.White.ToArgb());
            Provider.FPDF_RenderPageBitmap(bmp, Handle.Value, 0, 0, w, h, 0, FPDF.FPDFRenderAnnotations);
            // The native bitmap only borrows the locked memory, so it is destroyed before
            // UnlockBits releases that memory.
            Provider.FPDFBitmap_Destroy(bmp);
            bitmap.UnlockBits(data);
            // This sets only the resolution metadata; the pixel size stays w by h whatever dpi is
            // given.
            bitmap.SetResolution(dpiX, dpiY);
            return bitmap;
        }


        /// <summary>
        /// The page is visited before its form; a null visitor skips the page visit but is still
        /// passed on to the form.
        /// </summary>
        public void Accept<TResult>(IPdfiumVisitor<TResult> visitor)
        {
            visitor?.Visit(this);
            (Form as IPdfiumVisitorAcceptor)?.Accept<TResult>(visitor);
        }


        public double Width { get; protected set; }

        public double Height { get; protected set; }

        public void Stamp(Image image, Matrix matrix = default)
        {
            var imageObject = Provider.FPDFPageObj_NewImageObj(Document.Handle.Value);
            // Matrix is a reference type, so the default is null and no transform is applied;
            // otherwise the six elements go in order m11, m12, m21, m22, dx, dy.
            if (matrix != null)
            {
                Provider.FPDFPageObj_Transform(imageObject, matrix.Elements[0], matrix.Elements[1], matrix.Elements[2], matrix.Elements[3], matrix.Elements[4], matrix.Elements[5]);
            }
            Provider.FPDFPage_InsertObject(Handle.Value, imageObject);
            // The content is regenerated after insertion so that the new object is written into
            // the page's content stream.
            Provider.FPDFPage_GenerateContent(Handle.Value);
        }

        public void Stamp(string text, Matrix matrix = default, Color color = default, Font font = default)
        {
            // An omitted color (Color.Empty) becomes opaque black, ARGB 255,0,0,0.
            color = color == Color.Empty ? Color.FromArgb(0xFF, 0, 0, 0) : color;
            font = font ?? (new Font("Arial", 12));
            var textObject = Provider.FPDFPageObj_NewTextObj(Document.Handle.Value, font.Name, font.Size);
            // The same color is used for both stroke and fill, so outlined glyphs match their
            // fill.
            Provider.FPDFPageObj_SetStrokeColor(textObject, color.R, color.G, color.B, color.A);
            Provider.FPDFPageObj_SetFillColor(textObject, color.R, color.G, color.B, color.A);
            Provider.FPDFText_SetText(textObject, text);
            if (matrix != null)
            {
                Provider.FPDFPageObj_Transform(textObject, matrix.Elements[0], matrix.Elements[1], matrix.Elements[2], matrix.Elements[3], matrix.Elements[4], matrix.Elements[5]);
            }
            Provider.FPDFPage_InsertObject(Handle.Value, textObject);
            Provider.FPDFPage_GenerateContent(Handle.Value);
        }

        public void Dispose()
        {
            if (Provider != null)
            {
                Provider.FPDFText_ClosePage(textPageHandle);
            }
            if (Provider != null)
            {
                var result = Provider.FPDF_ClosePage(Handle.Value);
            }
            Handle = null;
        }

        public string Text
        {
            get
            {
                return LoadText();
            }
        }

        /// <summary>
        /// The buffer holds buflen+1 UTF-16 units to leave room for a terminator, but only buflen*2
        /// bytes are decoded, which drops it. For example, 5 characters give a 12-byte buffer of
        /// which 10 bytes are decoded. A negative count returns null.
        /// </summary>
        private string LoadText()
        {
            var numberOfCharacters = Provider.FPDFText_CountChars(textPageHandle);
            int buflen = numberOfCharacters;
            if (buflen >= 0)
            {
                byte[] bytes = new byte[(buflen + 1) * 2];
                Provider.FPDFText_GetText(textPageHandle, 0, bytes, (UInt32)buflen);
                return Encoding.Unicode.GetString(bytes, 0, buflen * 2);
            }
            return null;
        }
        #endregion
    }
}
