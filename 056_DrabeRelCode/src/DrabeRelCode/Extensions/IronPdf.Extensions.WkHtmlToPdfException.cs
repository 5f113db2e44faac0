/*
 * Event data holding a segment of a byte array, given by offset and count; the single-array
 * constructor covers the whole array. imfxyt copies the segment into a new array, and imfxyu
 * formats it as hex, so bytes 0x0A,0xFF give "0A-FF".
 */
namespace DrabeRelCode.Extensions
{
    using System;

    sealed class shyfws : EventArgs
    {
        public shyfws(byte[] bytes)
        {
            this.anyfgk = bytes;
            this.anyfgl = 0;
            this.anyfgm = bytes.Length;
        }

        private readonly byte[] anyfgk;
        private readonly int anyfgl;

        private readonly int anyfgm;

        public int bxxnkk
        {
            get { return this.anyfgm; }
        }


        public shyfws(byte[] bytes, int offset, int count)
        {
            this.anyfgk = bytes;
            this.anyfgl = offset;
            this.anyfgm = count;
        }

        public byte[] imfxyt()
        {
            var buffer = new byte[this.anyfgm];
            Array.Copy(this.anyfgk, this.anyfgl, buffer, 0, this.anyfgm);
            return buffer;
        }

        public string imfxyu()
        {
            return BitConverter.ToString(this.anyfgk, this.anyfgl, this.anyfgm);
        }
    }
}
