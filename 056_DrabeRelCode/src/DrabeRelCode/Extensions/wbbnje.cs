using DrabeRelCode.b;
using DrabeRelCode.d;
namespace DrabeRelCode.Extensions
{
    /// <summary>
    /// A builder to simplify instantiation of new encoder options.
    /// </summary>
    internal sealed class wbbnje
    {
        /// <summary>
        /// Indicates if the stream should be compacted.
        /// </summary>
        private bool compact;
        /// <summary>
        /// The dimensions computer instance. May be set by <see cref="M:DrabeRelCode.wbbnje.lcagnq(DrabeRelCode.wbbngv)"/>.
        /// </summary>
        private wbbngv dimensionsComputer;
        /// <summary>
        /// The diagram drawer instance. May be set by <see cref="M:DrabeRelCode.wbbnje.lcagnr(DrabeRelCode.wbbngv)"/>.
        /// </summary>
        private wbbngv diagramDrawer;
        /// <summary>
        /// Initializes a new instance of the <see cref="wbbnje"/> class.
        /// </summary>
        public wbbnje()
        {
        }
        /// <summary>
        /// Set a value indicating if we should compact the output.
        /// </summary>
        /// <param name="compact">True to compact the code.</param>
        public wbbnje lcagnp(bool compact)
        {
            // Each setter returns this so calls can be chained.
            this.compact = compact;
            return this;
        }
        /// <summary>
        /// Sets the dimensions computer instance.
        /// </summary>
        public wbbnje lcagnq(wbbngv dimensionsComputer)
        {
            this.dimensionsComputer = dimensionsComputer;
            return this;
        }
        /// <summary>
        /// Sets the diagram drawer instance.
        /// </summary>
        public wbbnje lcagnr(wbbngv diagramDrawer)
        {
            this.diagramDrawer = diagramDrawer;
            return this;
        }
        /// <summary>
        /// Creates a new instance of the <see cref="T:DrabeRelCode.wbbnjd"/> class that encodes data into an
        /// <see cref="T:DrabeRelCode.wbblvn"/> instance using the current options and the provided options.
        /// </summary>
        /// <param name="ecLevel">Error correction level.</param>
        /// <param name="container">Contains the info that will be encoded.</param>
        /// <returns>A new instance of the <see cref="T:DrabeRelCode.wbbnjd"/> class.</returns>
        public wbbnjd lcagns(wbbmlk ecLevel, wbblvn container)
        {
            // The container's rjngwm and qdyekg become the message.
            wbbocs data = new wbbocs(new wbbobx(container.rjngwm, new wbbnpp(container.qdyekg)));
            wbbnjd result = this.lcagnu(ecLevel, data);
            // The constructors take no container, so it is attached after construction. Skipping
            // this leaves xcchbp null.
            result.uqjbhz(container);
            return result;
        }
        /// <summary>
        /// Creates a new instance of the <see cref="T:DrabeRelCode.wbbnjd"/> class using the current options.
        /// It sets the message using the <paramref name="data" /> argument, which is an array of bytes.
        /// </summary>
        /// <param name="ecLevel">Error correction level.</param>
        /// <param name="data">The data that the barcode will encode.</param>
        /// <returns>A new instance of the <see cref="T:DrabeRelCode.wbbnjd"/> class.</returns>
        public wbbnjd lcagnt(wbbmlk ecLevel, byte[] data)
        {
            wbbocs message = new wbbocs(new wbbnpt(data));
            return this.lcagnu(ecLevel, message);
        }
        /// <summary>
        /// Creates a new instance of the <see cref="T:DrabeRelCode.wbbnjd"/> class that encodes <paramref name="data" /> using the current options.
        /// </summary>
        /// <param name="ecLevel">Error correction level.</param>
        /// <param name="data">The data that the barcode will encode.</param>
        /// <returns>A new instance of the <see cref="T:DrabeRelCode.wbbnjd"/> class.</returns>
        private wbbnjd lcagnu(wbbmlk ecLevel, wbbocs data)
        {
            // Compact mode takes precedence: helpers set on this builder are ignored, and the
            // constructor leaves both null. The flag passed on is wbbqdx.ivdtqr(2) != 0, not this
            // field.
            if (this.compact)
            {
                return new wbbnjd(data, ecLevel, wbbqdx.ivdtqr(2) != 0);
            }
            // With neither helper set, the two-argument constructor picks the defaults, including
            // a new wbbnih unless it resolves to compact.
            if (this.dimensionsComputer == null && this.diagramDrawer == null)
            {
                return new wbbnjd(data, ecLevel);
            }
            // Only the drawer was set, so a default wbbnih fills the gap. The assignment stays on
            // the builder, so later builds reuse that same instance.
            if (this.dimensionsComputer == null)
            {
                this.dimensionsComputer = new wbbnih();
            }
            return new wbbnjd(data, ecLevel, this.dimensionsComputer, this.diagramDrawer);
        }
    }
}
