using static DrabeRelCode.DataMatrixWriter;

namespace Iron.BarCode.Extensions
{


    /// <summary>
    /// DataMatrix Writing options
    /// </summary>
    internal class DataMatrixWriterOptions : BarcodeWriterOptions
    {
        /// <summary>
        /// A value to set the shape of the cells in the barcode
        /// </summary>
        internal DataMatrixShape cellShape { get; set; }
    }
}
