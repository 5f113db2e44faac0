/*
 * Holds DataMatrix generation settings: it adds the shape that DataMatrixWriter's generation path
 * fills in to the shared barcode properties, and maps a small set of integer codes to negative
 * values.
 */
using DrabeRelCode;

namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// A list of properties and values used to specify DataMatrix generation options.
    /// </summary>
    internal class StandardDataMatrixProperties : StandardBarcodeProperties
    {
        internal DataMatrixWriter.DataMatrixShape DataMatrixShape;

        /// <summary>
        /// Any code not listed in the switch, such as 28 or 0, falls through to -1.
        /// </summary>
        internal static int GetCodeValue(int code) =>
            code switch
            {
                25 => -51,
                26 => -58,
                27 => -61,
                29 => -52,
                30 => -62,
                31 => -8,
                35 => -63,
                42 => -56,
                43 => -24,
                45 => -22,
                48 => -13,
                49 => -20,
                50 => -10,
                _ => -1
            };
    }
}
