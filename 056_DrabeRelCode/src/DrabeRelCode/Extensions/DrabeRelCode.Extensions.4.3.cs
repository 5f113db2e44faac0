/*
 * Provides a wcrjuz implementation whose two overrides return the stream they receive, adding no
 * wrapping or processing.
 */
namespace DrabeRelCode.Extensions
{
    internal sealed class PassThroughStreamTransform : wcrjuz
    {
        public override System.IO.Stream kofyyb(System.IO.Stream stream)
        {
            // The caller keeps the same stream instance, and a null input is returned as null.
            var result = stream;
            return result;
        }

        public override System.IO.Stream kofyyc(System.IO.Stream stream)
        {
            var result = stream;
            return result;
        }
    }
}
