/*
 * Checks license state, renders PDF pages to bitmaps through Pdfium, converts images to streams
 * and raw pixel bytes, hashes strings, and adapts an ILicense to the component-model License type.
 * PdfToImage sets up the native Pdfium library only once, on the first call, through
 * EnsurePdfiumInitialized. LicenseGuard keeps a static flag: MarkLicenseInvalid sets it and
 * ThrowIfLicenseInvalid reads it. Nothing shown here clears the flag once it is set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using Torsavex.Licensing;
using DrabeRelCode;
using DrabeRelCode.Extensions;
using IronPdf.Pdfium;
using IronSoftware.Licenses.Exceptions;
namespace DrabeRelCode.Extensions
{
    /// <summary>
    /// Holds process-wide license state; the static constructor runs its call before any member of
    /// this class is first used.
    /// </summary>
    internal sealed class LicenseGuard
    {
        #region Constructors and Destructors

        static LicenseGuard()
        {wbbqdy.ivdtqz();}

        #endregion

        #region Static Fields

        /// <summary>Whether the license was invalid.</summary>
        private static bool licenseInvalid;

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Throws a LicensingException while the flag is set, and returns without effect otherwise.
        /// </summary>
        public static void ThrowIfLicenseInvalid()
        {
            if (licenseInvalid == true)
            {
                LicensingException.Throw(wbbqea.ivdtrb("", 62378));
            }
        }

        #endregion

        #region Methods

        internal static void MarkLicenseInvalid()
        {licenseInvalid = wbbqdx.ivdtqr(2) != 0;}

        #endregion
    }

    /// <summary>
    /// Returns whether the executing assembly's full name, which carries its name, version, culture
    /// and public key token, contains a fixed string.
    /// </summary>
    internal sealed class AssemblySignature
    {
        #region Methods

        // ReSharper disable once InconsistentNaming
        internal static bool CheckAssemblySignature() { return (System.Reflection.Assembly.GetExecutingAssembly().GetName().FullName.ToString().Contains(wbbqea.ivdtrb("", 58755))); }

        #endregion
    }

    internal static class PdfRasterizer
    {
        #region Static Fields

        /// <summary>
        /// Shared by all callers, so the native setup in EnsurePdfiumInitialized runs only until
        /// this flag is assigned.
        /// </summary>
        private static bool pdfiumInitialized;

        #endregion

        #region Public Properties

        /// <summary>
        /// PdfToImage fills only bitmap, so text stays null for entries it returns.
        /// </summary>
        internal class PdfiumPageExtractedData
        {
            public Bitmap bitmap;

            public string text;
        }

        #endregion

        #region Public Methods and Operators

        // ReSharper disable once InconsistentNaming
        internal static void DeployNativeZips(string dll_deployment_path)
        {
            // Unpacks native files for the assembly that defines BarcodeEncoding into the given
            // path; a false result becomes an exception that names the full deployment folder.
            if (wbboiq.bvhwzb(wbbqea.ivdtrb("", 63621), typeof(BarcodeEncoding).Assembly, dll_deployment_path) == false)
            {throw new DrabeRelCodeException(wbbqea.ivdtrb("", 58367) + Path.GetFullPath(wbblbz.kvnhku) + wbbqea.ivdtrb("", 57618));}
        }

        // ReSharper disable once InconsistentNaming
        internal static List<PdfiumPageExtractedData> PdfToImage(Stream PdfData, string password = null, double scale = 4, double maxDimension = 10000, IEnumerable<int> which_pages = null)
        {
            // The native library must be deployed and loaded before PdfDocument.Load can run.
            EnsurePdfiumInitialized();

            var output = new List<PdfiumPageExtractedData>();

            // A null or empty password loads the document as unprotected.
            using (var document = string.IsNullOrEmpty(password) == true ? PdfDocument.Load(PdfData) : PdfDocument.Load(PdfData, password))
            {
                var pageCount = document.PageCount;
                // With no page list given, every index from the lower bound up to pageCount is
                // collected, using the same lower bound the range check below applies.
                if (which_pages == null)
                {
                    var allPages = new List<int>();
                    for (var index = wbbqdx.ivdtqr(3); index < pageCount; index += wbbqdx.ivdtqr(2))
                    {allPages.Add(index);}

                    which_pages = allPages;
                }

                foreach (var pageIndex in which_pages)
                {
                    // An index outside the document throws, whereas a failed render further down
                    // is skipped silently.
                    if (pageIndex < wbbqdx.ivdtqr(3) || pageIndex >= pageCount)
                    {throw new IndexOutOfRangeException(string.Format(wbbqea.ivdtrb("", 58309), pageIndex, pageCount));}

                    var pageSize = document.PageSizes[pageIndex];
                    // For example, a 600 by 800 page at scale 4 gives 2400 by 3200, which is under
                    // maxDimension and is kept as is.
                    var width = pageSize.Width * scale;
                    var height = pageSize.Height * scale;
                    var dpi = wbbqdx.ivdtqr(34);
                    var largest = Math.Max(width, height);
                    // For example, a 3000 by 4000 page at scale 4 gives 12000 by 16000; the ratio
                    // is 10000/16000 = 0.625, so the size becomes 7500 by 10000. The aspect ratio
                    // is kept, and flooring stops the result from going over the limit.
                    if (largest > maxDimension)
                        // Clamp(width, height) <= maxDimension
                    {
                        var ratio = maxDimension / largest;
                        width = Math.Floor(ratio * width);
                        height = Math.Floor(ratio * height);
                    }

                    // A page that fails to render is left out, so the output can be shorter than
                    // which_pages and positions no longer match page indexes. The caller owns the
                    // returned bitmaps.
                    try
                    {
                        var bitmap = (Bitmap)document.Render(pageIndex, (int)width, (int)height, dpi, dpi, PdfRenderFlags.Annotations);

                        output.Add(new PdfiumPageExtractedData() {bitmap = bitmap});
                    }
                    catch (Exception)
                    {
                    }
                }
            }

            return output;
        }

        #endregion

        #region Methods

        /// <summary>
        /// If deployment or the loader assertion throws, the flag assignment is never reached, so a
        /// later call repeats the setup.
        /// </summary>
        private static void EnsurePdfiumInitialized()
        {
            if (pdfiumInitialized == true)
            {return;}

            DeployNativeZips(wbblbz.kvnhku);
            IronPdf.Pdfium.PdfiumLoader.AssertPdfiumInitialized(wbblbz.kvnhku);
            pdfiumInitialized = wbbqdx.ivdtqr(2) != 0;
            wbblbw.okioup();
        }

        #endregion
    }

    internal static class ImageConversions
    {
        #region Public Methods and Operators

        /// <summary>
        /// Returns a new bitmap and leaves the source untouched; the int casts cut each scaled
        /// dimension toward zero.
        /// </summary>
        public static Bitmap Scale(this Bitmap bitmap, float factor)
        {return new Bitmap(bitmap, new Size((int)(bitmap.Width * (factor / wbbqdx.ivdtqt(12)))
                                      , (int)(bitmap.Height * (factor / wbbqdx.ivdtqt(12)))));}

        /// <summary>
        /// Encodes the image once; every call of the returned factory gives back that same
        /// MemoryStream, so its read position carries over from one reader to the next.
        /// </summary>
        public static Func<Stream> ToStreamFactory(this Image image, ImageFormat format)
        {
            var stream = new MemoryStream();

            image.Save(stream, format);

            // Save leaves the position at the end of the written data, so it is moved before the
            // stream is handed out.
            stream.Position = wbbqdx.ivdtqr(3);

            return () => stream;
        }

        public static Stream ToStream(this Image image, ImageFormat format)
        {
            var stream = new MemoryStream();

            image.Save(stream, format);

            stream.Position = wbbqdx.ivdtqr(3);

            return stream;
        }

        /// <summary>
        /// Copies Stride × Height bytes in the bitmap's own PixelFormat, row padding included. For
        /// example, a 3-pixel-wide 24bpp row is 9 bytes, padded to a stride of 12, so 2 rows give
        /// 24 bytes.
        /// </summary>
        public static byte[] GetRawBytes(this Bitmap bitmap)
        {
            BitmapData bitmapData = null;

            try
            {
                bitmapData = bitmap.LockBits(new Rectangle(wbbqdx.ivdtqr(3), wbbqdx.ivdtqr(3), bitmap.Width, bitmap.Height)
                                       , ImageLockMode.ReadOnly, bitmap.PixelFormat);
                var length = bitmapData.Stride * bitmap.Height;
                var bytes = new byte[length];
                Marshal.Copy(bitmapData.Scan0, bytes, wbbqdx.ivdtqr(3), length);
                return bytes;
            }
            finally
            {
                // Unlocks only if LockBits succeeded, even when the copy throws.
                if (bitmapData != null)
                {bitmap.UnlockBits(bitmapData);}
            }
        }

        #endregion
    }

    internal sealed class StringHash
    {
        #region Public Methods and Operators

        /// <summary>
        /// A null string returns 0. Otherwise each UTF-16 code unit is XORed into the seed and the
        /// result multiplied, wrapping modulo 2^32. An empty string returns the seed itself.
        /// </summary>
        internal static uint ComputeHash(string text)
        {
            var hash = default(uint);
            if (text == null)
            {return hash;}

            hash = unchecked((uint)wbbqdx.ivdtqr(86));
            for (var index = wbbqdx.ivdtqr(3); index < text.Length; index += wbbqdx.ivdtqr(2))
            {hash = unchecked((hash ^ text[index]) * (uint)wbbqdx.ivdtqr(87));}

            return hash;
        }

        #endregion
    }

    /// <summary>
    /// Every ILicense member forwards to the wrapped instance, letting it serve as a
    /// System.ComponentModel.License.
    /// </summary>
    internal sealed class LicenseWrapper : System.ComponentModel.License, ILicense
    {
        #region Fields

        private ILicense innerLicense;

        #endregion

        #region Constructors and Destructors

        ~LicenseWrapper() { Dispose(wbbqdx.ivdtqr(3) != 0); }

        public LicenseWrapper(ILicense license)
        {
            // Rejects null here because every property dereferences innerLicense.
            if (license == null)
            {throw new ArgumentNullException(wbblpp.rdcboz(wbbqea.ivdtrb("", 58169), wbbqdx.ivdtqr(117)));}

            innerLicense = license;
        }

        #endregion

        #region Public Properties

        public ICollection<string> Assemblies => innerLicense.Assemblies;

        public ICollection<string> Components => innerLicense.Components;

        public DateTime? ExpireDate
        {
            get => innerLicense.ExpireDate;
            set => innerLicense.ExpireDate = value;
        }

        public DateTime? SupportExpireDate
        {
            get => innerLicense.SupportExpireDate;
            set => innerLicense.SupportExpireDate = value;
        }

        public ICollection<Feature> Features => innerLicense.Features;

        public ICollection<Field> Fields => innerLicense.Fields;

        public string Id
        {
            get => innerLicense.Id;
            set => innerLicense.Id = value;
        }

        public DateTime? IssueDate
        {
            get => innerLicense.IssueDate;
            set => innerLicense.IssueDate = value;
        }

        public Licensee Licensee
        {
            get => innerLicense.Licensee;
            set => innerLicense.Licensee = value;
        }

        public override string LicenseKey => innerLicense.LicenseKey;

        public Product Product
        {
            get => innerLicense.Product;
            set => innerLicense.Product = value;
        }

        public ICollection<Restriction> Restrictions => innerLicense.Restrictions;

        public string Type
        {
            get => innerLicense.Type;
            set => innerLicense.Type = value;
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Suppressing finalization after explicit disposal keeps the finalizer from running
        /// Dispose(bool) again.
        /// </summary>
        public override void Dispose()
        {
            Dispose(wbbqdx.ivdtqr(2) != 0);
            GC.SuppressFinalize(this);
        }

        #endregion

        #region Methods

        /// <summary>
        /// The inner license is disposed only when it implements IDisposable. The field is not
        /// cleared, so a repeated Dispose reaches it again.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (disposing == false)
            {return;}

            if (innerLicense is IDisposable)
                ((IDisposable)innerLicense).Dispose();
        }

        #endregion
    }
}
