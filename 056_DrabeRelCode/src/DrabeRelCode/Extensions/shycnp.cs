/*
 * A random source that hands out the bytes of a fixed array in order instead of generating them.
 */
using System;

namespace DrabeRelCode.Extensions
{
    internal sealed class shycnp : shycre
    {
        private byte[] data;

        private int position;

        private shycnp(byte[] source)
        {
            data = source;
        }

        public override void NextBytes(byte[] bytes)
        {
            // Each call continues from position; asking past the array's end makes Array.Copy
            // throw.
            Array.Copy(data, position, bytes, 0, bytes.Length);
            position += checked(bytes.Length);
        }

        public override void NextBytes(byte[] bytes, int offset, int count)
        {
            Array.Copy(data, position, bytes, offset, count);
            position += count;
        }
    }
}
