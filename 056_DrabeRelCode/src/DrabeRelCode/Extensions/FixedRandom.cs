/*
 * Serves bytes from one fixed array through NextBytes overrides, each call copying the next slice
 * and advancing a shared position so reads continue in order.
 */
using System;

namespace DrabeRelCode.Extensions
{
    internal sealed class FixedRandom : upnmmv
    {
        private byte[] data;
        private int position;
        private FixedRandom(byte[] source)
        {
            data = source;
        }
        public override void NextBytes(byte[] buffer)
        {
            System.Array.Copy(data, position, buffer, upnrho.qvqupb(3), buffer.Length);
            position += buffer.Length;
        }
        public override void NextBytes(byte[] buffer, int offset, int length)
        {
            // Array.Copy throws once position plus length passes the array's end.
            System.Array.Copy(data, position, buffer, offset, length);
            position += length;
        }
    }
}
