/*
 * Mutable holder with two byte arrays, five integers and an upnpju reference, and no behavior of
 * its own.
 */
namespace DrabeRelCode.Extensions
{
    internal sealed class EncoderState
    {
        /// <summary>
        /// Nothing initializes these fields, so the arrays and Coder start null and the integers
        /// zero.
        /// </summary>
        public byte[] Input;
        public byte[] Output;
        public int Position;
        public int Level;
        public int Low;
        public int High;
        public int Count;
        public upnpju Coder;
    }
}
