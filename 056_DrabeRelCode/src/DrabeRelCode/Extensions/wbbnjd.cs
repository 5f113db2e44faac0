using DrabeRelCode.b;
using DrabeRelCode.d;
namespace DrabeRelCode.Extensions
{
    /// <summary>
    /// Contains state and logic for a PDF417 encoding options.
    /// </summary>
    internal sealed class wbbnjd
    {
        /// <summary>
        /// Assigned only through uqjbhz here. The builder's byte-array path never calls it, so the
        /// field can be null.
        /// </summary>
        internal wbblvn xcchbp;
        /// <summary>
        /// Gets or sets desired Error Correction Level.
        /// </summary>
        internal wbbmlk xcchbq;
        /// <summary>
        /// Gets or sets data to encode.
        /// </summary>
        internal wbbocs xcchbr;
        internal wbbngv xcchbs;
        internal wbbngv xcchbt;
        /// <summary>
        /// Gets or sets true, if the stream is compacted.
        /// </summary>
        private bool isCompact;
        /// <summary>
        /// Initializes a new instance of the <see cref="wbbnjd"/> class.
        /// </summary>
        internal wbbnjd(wbbocs data, wbbmlk ecLevel)
            : this(data, ecLevel, wbbqdx.ivdtqr(3) != 0)
        {
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="wbbnjd"/> class.
        /// </summary>
        internal wbbnjd(wbbocs data, wbbmlk ecLevel, bool compact)
        {
            this.xcchbr = data;
            this.isCompact = compact;
            this.xcchbq = ecLevel;
            // In compact mode both helpers stay null. Otherwise a default wbbnih is supplied for
            // xcchbs, and xcchbt stays null.
            if (this.isCompact)
            {
                this.xcchbs = null;
                this.xcchbt = null;
                return;
            }
            this.xcchbs = new wbbnih();
            this.xcchbt = null;
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="wbbnjd"/> class.
        /// </summary>
        internal wbbnjd(wbbocs data, wbbmlk ecLevel, wbbngv dimensionsComputer, wbbngv diagramDrawer)
        {
            this.xcchbr = data;
            this.xcchbq = ecLevel;
            this.xcchbt = diagramDrawer;
            // The compact flag comes from wbbqdx.ivdtqr(3) rather than a parameter, and the
            // supplied helpers are kept whatever its value.
            this.isCompact = (wbbqdx.ivdtqr(3) != 0);
            this.xcchbs = dimensionsComputer;
        }
        /// <summary>
        /// Sets a <see cref="T:DrabeRelCode.wbblvn"/> that is used for storing barcode data.
        /// </summary>
        internal void uqjbhz(wbblvn container)
        {
            this.xcchbp = container;
        }
        public wbbnje uqjbia()
        {
            // Only the helpers and compact flag carry over; data, level and container are not.
            wbbnje result = new wbbnje();
            result.lcagnq(this.xcchbs);
            result.lcagnr(this.xcchbt);
            result.lcagnp(this.isCompact);
            return result;
        }
    }
}
