/*
 * Wraps a slice of a byte array, given by start index and length, holding a reference to the
 * caller's array rather than a copy; ToArray copies the slice out and ToHexString renders it as
 * hex.
 */
using System;

namespace DrabeRelCode.Extensions
{
    internal sealed class BitConverter : EventArgs
    {
        private readonly byte[] _bytes;

        private readonly int _index;

        private readonly int _count;

        public int Count => _count;

        public BitConverter(byte[] buffer)
        {
            _bytes = buffer;
            _index = 0;
            _count = buffer.Length;
        }

        public BitConverter(byte[] buffer, int index, int count)
        {
            _bytes = buffer;
            _index = index;
            _count = count;
        }

        public byte[] ToArray()
        {
            byte[] array = new byte[_count];
            System.Array.Copy(_bytes, _index, array, 0, _count);
            return array;
        }

        public string ToHexString()
        {
            // Qualified because this class hides the framework name; bytes 0A FF give "0A-FF".
            return System.BitConverter.ToString(_bytes, _index, _count);
        }
    }
}
