/*
 * Packs variable-length bit fields, most significant bit first, into the byte array passed to the
 * constructor. Write shifts each field into an accumulator and stores a byte once the accumulator
 * holds its full bit capacity. A field too long for the space left is split by recursing on its
 * high part first. WriteCode looks up a code and its bit length in a flat table and hands both to
 * Write. Finish uses Flush to push out any partial byte and returns how many bytes were stored, so
 * it should be the last call.
 */
using System;

namespace DrabeRelCode.Extensions
{
    internal sealed class BitPacker
    {
        private static readonly uint[] Masks;

        private uint bitCount;

        private uint accumulator;

        private int length;

        private readonly byte[] output;

        internal BitPacker(ref byte[] output)
        {
            this.output = output;
        }

        internal int Finish()
        {
            this.Flush();
            return this.length;
        }

        internal void Flush()
        {
            if (this.bitCount <= (uint)kytdkl.bpqynq(3))
            {
                return;
            }
            // The padding is the number of free bits left in the accumulator, so writing that many
            // bits completes the byte and Write stores it.
            uint padding = (uint)kytdkl.bpqynq(4) - this.bitCount;
            this.Write((uint)kytdkl.bpqynq(3), padding);
        }

        internal void Write(uint value, uint count)
        {
            // While the field overflows the free space, the top bits that fit (value shifted right
            // by the remainder) are written first, which completes and stores a byte. The loop
            // then continues with only the low remainder bits.
            while (count + this.bitCount > (uint)kytdkl.bpqynq(4))
            {
                uint free = (uint)kytdkl.bpqynq(4) - this.bitCount;
                uint rest = count - free;
                this.Write(value >> ((int)rest & kytdkl.bpqynq(124)), free);
                count = rest;
            }
            // Existing bits move left and the low count bits of value, selected through Masks, are
            // appended, keeping the earlier bits in front.
            this.accumulator = (this.accumulator << ((int)count & kytdkl.bpqynq(124))) + (value & Masks[(int)count]);
            this.bitCount += count;
            if ((int)this.bitCount != kytdkl.bpqynq(4))
            {
                return;
            }
            // The array is never grown, so it must already have room for every byte this packer
            // emits.
            this.output[this.length] = (byte)this.accumulator;
            this.bitCount = (uint)kytdkl.bpqynq(3);
            this.length += kytdkl.bpqynq(2);
        }

        [Obsolete]
        internal void WriteDefaultCode()
        {
            this.WriteCode(kytdca.uolucw, (uint)kytdkl.bpqynq(31));
        }

        internal void WriteCode(uint[] table, uint index)
        {
            // Each table entry spans a fixed stride: the code sits at the entry's start and its
            // bit length in a later slot of the same entry.
            uint code = table[(int)index * kytdkl.bpqynq(9)];
            uint codeLength = table[(int)index * kytdkl.bpqynq(9) + kytdkl.bpqynq(2)];
            this.Write(code, codeLength);
        }
    }
}
