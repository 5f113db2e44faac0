/*
 * Type tests on ImageWriterBase that report which concrete writer an instance is, plus
 * MostDerivedUnmockable, which peels UnmockableImageWriter wrappers off through InnerWriter until
 * it reaches a writer that is not one. Every test uses is, so a null writer yields false and a
 * subclass of a tested type yields true.
 */
namespace DrabeRelCode.Extensions
{
    internal static class NullExtensions
    {
        public static ImageWriterBase MostDerivedUnmockable(this ImageWriterBase writer)
        {
            var expr = writer;

            // The body returns on its first pass, so the loop acts as an if; recursion unwraps
            // nested wrappers, and a null writer comes back as null.
            while (expr is { } && expr.IsUnmockable())
            {
                return ((UnmockableImageWriter)writer).InnerWriter.MostDerivedUnmockable();
            }

            return writer;
        }

        public static bool IsNull(this ImageWriterBase writer)
        {
            return writer is NullImageWriter;
        }

        public static bool IsBitmap(this ImageWriterBase writer)
        {
            return writer is BitmapWriter;
        }

        public static bool IsCode128(this ImageWriterBase writer)
        {
            return writer is BarcodeCode128Writer;
        }

        public static bool IsCode39(this ImageWriterBase writer)
        {
            return writer is BarcodeCode39Writer;
        }

        public static bool IsCode93(this ImageWriterBase writer)
        {
            return writer is BarcodeCode93Writer;
        }

        public static bool IsDataMatrix(this ImageWriterBase writer)
        {
            return writer is BarcodeDataMatrixWriter;
        }

        public static bool IsEAN13(this ImageWriterBase writer)
        {
            return writer is BarcodeEAN13Writer;
        }

        public static bool IsITF(this ImageWriterBase writer)
        {
            return writer is BarcodeITFWriter;
        }

        public static bool IsPdf417(this ImageWriterBase writer)
        {
            return writer is BarcodePDF417Writer;
        }

        public static bool IsQRCode(this ImageWriterBase writer)
        {
            return writer is BarcodeQRCodeWriter;
        }

        public static bool IsUnmockable(this ImageWriterBase writer)
        {
            return writer is UnmockableImageWriter;
        }
    }
}
