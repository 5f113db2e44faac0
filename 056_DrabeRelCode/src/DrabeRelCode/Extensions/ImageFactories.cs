/*
 * Holds option objects for drawing barcodes and QR codes, and static helpers that split a
 * multi-frame bitmap into separate images. kysxwk carries the shared barcode settings, and kysxwl
 * adds QR-only settings on top of them. kysxwj describes one text annotation that kysxwk can place
 * above or below the code. kysxwm detects multiple frames and extracts each one by selecting it on
 * the source bitmap, saving it to PNG in memory and reloading it. Callers get independent images,
 * but the source bitmap's active frame changes as a side effect.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;

namespace DrabeRelCode.Extensions
{
    /// <summary>
    /// Describes one annotation line: its text, its font, its colour (black unless set) and the
    /// space kept above and below it. Fontface has no default, so it is null until assigned.
    /// </summary>
    internal class kysxwj
    {
        internal System.Drawing.Color Fontcolor = System.Drawing.Color.Black;
        internal string AnnotationText;
        internal System.Drawing.Font Fontface;
        internal int TopTextSpacing;
        internal int BottomTextSpacing;
    }

    /// <summary>
    /// Provides options for writing a basic barcode.
    /// </summary> 
    internal class kysxwk
    {
        /// <summary>
        /// The size and DPI defaults come from kytdkl.bpqynq through field initializers, which run
        /// again for each new options object.
        /// </summary>
        internal int MaxWidth = kytdkl.bpqynq(33);
        internal int MaxHeight = kytdkl.bpqynq(33);
        /// <summary>
        /// InchHeight defaults to one inch, and because it is nullable it can be set to null to
        /// leave it unset.
        /// </summary>
        internal double? InchHeight = 1;
        internal int DPI = kytdkl.bpqynq(34);
        internal System.Drawing.Color BarcodeColor = System.Drawing.Color.Black;
        internal System.Drawing.Color BackgroundColor = System.Drawing.Color.White;
        private string valueText;
        internal string Value
        {
            get { return valueText; }
            // The setter always stores the new value but copies it into InitialValueNoChecksum
            // only while that field is still null. Assigning "123" and then "1234" leaves
            // InitialValueNoChecksum at "123".
            set
            {
                valueText = value;
                if (InitialValueNoChecksum == null)
                {
                    InitialValueNoChecksum = value;
                }
            }
        }

        /// <summary>
        /// This field is filled either directly or by the first assignment to Value. If it is set
        /// before Value, the Value setter never overwrites it.
        /// </summary>
        internal string InitialValueNoChecksum;
        internal byte[] BinaryData;
        internal double? MilWidth;
        internal bool KeepAspectRatio;
        internal BarCodeAspectSide BarCodeAspectSideToKeep;
        internal BarcodeEncoding BarcodeType;
        /// <summary>
        /// Both annotations are null by default, which means no text above or below the code, and
        /// the four margins start at zero.
        /// </summary>
        internal kysxwj AnnotationAbove = null;
        internal kysxwj AnnotationBelow = null;
        internal int MarginTop = 0;
        internal int MarginBottom = 0;
        internal int MarginLeft = 0;
        internal int MarginRight = 0;

        /// <summary>
        /// Formatting is passed to kytcbd.rmncxk, which receives the whole options object.
        /// </summary>
        public override string ToString()
        {
            return kytcbd.rmncxk(this);
        }
    }

    /// <summary>
    /// Provides options for writing a QR code.
    /// </summary>
    internal class kysxwl : kysxwk
    {
        /// <summary>
        /// Gets or sets the QR code error correction level for a QR code
        /// </summary>
        internal QRCodeWriter.QrErrorCorrectionLevel ErrorCorrection;
        /// <summary>
        /// Gets or sets the QR code logo image for a QR code
        /// </summary>
        internal System.Drawing.Image LogoImage;
        /// <summary>
        /// Gets or sets the QR code version for a QR code
        /// </summary>
        internal int? QrVersion;

        public override string ToString()
        {
            return kytcbd.rmncxk(this);
        }
    }
    #region Helper Methods


    internal static class kysxwm
    {

        /// <summary>
        /// Tries the Page dimension first. If that throws or reports one frame, it falls back to
        /// the first entry in FrameDimensionsList. Every exception is swallowed, including an empty
        /// dimension list, so an unreadable bitmap gives false instead of an error.
        /// </summary>
        internal static bool ImageHasMultipleFrames(Bitmap bitmap)
        {
            try
            {
                if (bitmap.GetFrameCount(System.Drawing.Imaging.FrameDimension.Page) > 1)
                {
                    return true;
                }
            }
            catch
            {
            }
            try
            {
                var dimension = new System.Drawing.Imaging.FrameDimension(bitmap.FrameDimensionsList[0]);
                if (bitmap.GetFrameCount(dimension) > 1)
                {
                    return true;
                }
            }
            catch
            {
            }
            return false;
        }

        internal static List<Image> GetAllPages(Bitmap bitmap)
        {
            var pages = new List<Image>();
            bool usePageDimension = true;
            int count = 0;
            try
            {
                // A failure here is swallowed and leaves count at 0, which sends control to the
                // fallback below.
                count = bitmap.GetFrameCount(System.Drawing.Imaging.FrameDimension.Page);
            }
            catch
            {
            }
            System.Drawing.Imaging.FrameDimension dimension = null;
            if (count == 0)
            {
                // Unlike the Page attempt, this fallback is not guarded, so any exception from it
                // reaches the caller. If it also reports 0 frames, the loop never runs and an
                // empty list is returned.
                dimension = new System.Drawing.Imaging.FrameDimension(bitmap.FrameDimensionsList[0]);
                count = bitmap.GetFrameCount(dimension);
                usePageDimension = false;
            }

            for (int i = 0; i < count; i++)
            {
                var stream = new System.IO.MemoryStream();
                try
                {
                    // SelectActiveFrame changes the source bitmap itself, so after the loop that
                    // bitmap is left on its last frame.
                    if (usePageDimension)
                    {
                        bitmap.SelectActiveFrame(System.Drawing.Imaging.FrameDimension.Page, i);
                    }
                    else
                    {
                        bitmap.SelectActiveFrame(dimension, i);
                    }

                    // Saving the active frame as PNG and loading it back gives each page its own
                    // image, unaffected by later frame selections on the source.
                    bitmap.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
                    pages.Add(System.Drawing.Image.FromStream(stream, true, true));
                    // The page image reads from this stream for its lifetime, so it stays open.
                    stream = null;
                }

                finally
                {
                    // The stream is disposed here only when saving or loading threw before the
                    // stream was handed to a page image.
                    if (stream != null)
                    {
                        stream.Dispose();
                    }
                }
            }

            // Each returned image still reads from its own memory stream.
            return pages;
        }
        #endregion
    }
}
