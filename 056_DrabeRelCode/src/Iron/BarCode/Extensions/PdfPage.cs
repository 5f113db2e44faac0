/*
 * Holds the size, layout and zero-based index of one page as plain values that only the internal
 * constructors set. Real and scaled dimensions can be given together, or the real ones can be
 * derived from the scaled ones through dobujq.mnukcz. A scaled dimension stored at or below
 * dobuln.cqlxas(11) is instead worked out when read, by applying dobujq.mnukcy to the matching
 * real dimension.
 */
using System;


using IronSoftware.Drawing;

namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// Represents one page in a <see cref="dobujt"/>.
    /// </summary>
    internal class PdfPage : dobukp, IronSoftware.hph<dobujt>, IronSoftware.Abstractions.hpz
    {
        /// <summary>
        /// A stored value at or below dobuln.cqlxas(11), including the default zero, makes the
        /// ScaledHeight getter compute from Height instead of returning this field.
        /// </summary>
        private double scaledHeight;

        /// <summary>
        /// Follows the same threshold rule as scaledHeight, with Width as the source for the
        /// fallback.
        /// </summary>
        private double scaledWidth;

        private double height;

        private dobukx layout;

        private double width;

        private int pageIndex;

        /// <summary>
        /// Leaves every field at its default, so both scaled getters fall back to mnukcy applied to
        /// zero sizes.
        /// </summary>
        internal PdfPage() { }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.Bindable(false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        internal PdfPage(int pageIndex, double width, double height, dobukx layout)
        {
            // This is the only constructor that sets PageIndex; the others leave it at zero. The
            // scaled sizes are not stored here, so they are derived from Height and Width when
            // read.
            this.PageIndex = pageIndex;
            this.Height = height;
            this.Width = width;

            this.Layout = layout;
        }

        /// <summary>
        /// Height comes before width here, while the index constructor takes width first, so the
        /// arguments must follow each signature.
        /// </summary>
        internal PdfPage(double height, double width, double scaledHeight, double scaledWidth, dobukx layout)
        {
            this.Height = height;
            this.Width = width;
            this.ScaledHeight = scaledHeight;
            this.ScaledWidth = scaledWidth;
            this.Layout = layout;
        }

        internal PdfPage(double scaledHeight, double scaledWidth, dobukx layout)
        {
            this.ScaledHeight = scaledHeight;
            this.ScaledWidth = scaledWidth;
            // Height and Width are filled from the scaled inputs through dobujq.mnukcz, so two
            // arguments fill all four size values.
            this.Height = dobujq.mnukcz(this.ScaledHeight);
            this.Width = dobujq.mnukcz(this.ScaledWidth);
            this.Layout = layout;
        }

        internal PdfPage(double scaledHeight, double scaledWidth, dobukx layout, int index)
        {
            this.ScaledHeight = scaledHeight;
            this.ScaledWidth = scaledWidth;
            // Same derivation as the three-argument scaled constructor above.
            this.Height = dobujq.mnukcz(this.ScaledHeight);
            this.Width = dobujq.mnukcz(this.ScaledWidth);
            this.Layout = layout;
        }

        /// <summary>
        /// Height of the page.
        /// </summary>
        public double Height { get => height; private set => height = value; }

        /// <summary>
        /// Set only by the constructors and stored exactly as given.
        /// </summary>
        public dobukx Layout { get => layout; private set => layout = value; }

        /// <summary>
        /// Height of the page.
        /// </summary>
        public double ScaledHeight { get => scaledHeight > dobuln.cqlxas(11) ? this.scaledHeight : dobujq.mnukcy(this.Height); private set => scaledHeight = value; }

        /// <summary>
        /// Width of the page.
        /// </summary>
        public double ScaledWidth { get => scaledWidth > dobuln.cqlxas(11) ? this.scaledWidth : dobujq.mnukcy(this.Width); private set => scaledWidth = value; }

        /// <summary>
        /// Width of the page.
        /// </summary>
        public double Width { get => width; private set => width = value; }

        /// <summary>
        /// Zero indexed page number.
        /// </summary>
        public int PageIndex { get => pageIndex; private set => pageIndex = value; }

        public dobujt ObjectModel => throw new NotImplementedException(dobulm.cqlxam(3499));

        public string Text => throw new System.NotImplementedException(dobulm.cqlxam(3578));
        public dobuib Objects => throw new System.NotImplementedException(dobulm.cqlxam(3132));
        public IronSoftware.hox Bounds => throw new System.NotImplementedException(dobulm.cqlxam(3139));
        public dobuib Images => throw new System.NotImplementedException(dobulm.cqlxam(3207));

        public void SetCropBox(double x, double y, double width, double height, dobukv mode = dobukv.jfyvxc)
        { throw new NotImplementedException(dobulm.cqlxam(3268)); }

        public void Resize(double width, double height, dobukv mode = dobukv.jfyvxc) =>
        throw new NotImplementedException(dobulm.cqlxam(3844));

        public void SetMargins(double left, double top, double right, double bottom)
        { throw new NotImplementedException(dobulm.cqlxam(3908));
        }
    }
}
