using DrabeRelCode;

namespace DrabeRelCode.Extensions
{
    /// <summary>
    /// Extracts barcodes using a <see cref="SharpDecoder"/>.
    /// </summary>
    /// <seealso cref="DrabeRelCode.Extensions.ZxingExtractor" />
    internal sealed class SharpExtractor : ZxingExtractor
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SharpExtractor"/> class.
        /// </summary>
        public SharpExtractor() : base(new SharpDecoder())
        {
        }
    }
}
