/*
 * Holds byte constants zero, one and two as compile-time values.
 */
namespace DrabeRelCode.Extensions
{
    internal sealed class ByteConstants
    {
        public ByteConstants() { }

        public const byte Zero = 0;
        public const byte One = 1;
        public const byte Two = 2;
    }
}
