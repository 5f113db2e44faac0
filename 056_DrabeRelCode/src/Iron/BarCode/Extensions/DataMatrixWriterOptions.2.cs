/*
 * Extends the shared writer options with a Data Matrix shape.
 */
using Newtonsoft.Json;

namespace Iron.BarCode.Extensions
{
    internal class DataMatrixWriterOptions : BarcodeWriterOptions
    {
        internal DrabeRelCode.DataMatrixWriter.DataMatrixShape Shape;
    }
}
