/*
 * Supplies a parameterless processor that hands a new BarcodeProcessorCore to its base class.
 */
using DrabeRelCode;

namespace DrabeRelCode.Extensions
{
    internal sealed class DefaultBarcodeProcessor : BarcodeProcessorBase
    {
        public DefaultBarcodeProcessor()
            : base(new BarcodeProcessorCore())
        {
        }
    }
}
