/*
 * Abstract class holding the byte constant one, constructible only through subclasses.
 */
namespace DrabeRelCode.Extensions
{
    internal abstract class ByteConstantsBase
    {
        protected ByteConstantsBase() { }
        public const byte One = 1;
    }
}
