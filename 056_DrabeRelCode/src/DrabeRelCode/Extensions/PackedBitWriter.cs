using System;

namespace DrabeRelCode.Extensions
{
    /// <summary>
    ///     Appends values of a given bit length to a byte buffer.
    /// </summary>
    internal sealed class PackedBitWriter
    {
        private static readonly uint[] masks;

        private uint bitCount;

        private uint currentByte;

        private int byteIndex;

        private readonly byte[] destination;

        /// <param name="destination">The destination buffer of bits to append.</param>
        internal PackedBitWriter(ref byte[] destination)
        {
            this.destination = destination;
        }

        internal int Finish()
        {
            PadToByte();
            return byteIndex;
        }

        internal void PadToByte()
        {
            if (bitCount > (uint) wcrmye.sqfrgc(3))
            {
                uint padding = (uint) wcrmye.sqfrgc(4) - bitCount;
                AppendBits((uint) wcrmye.sqfrgc(3), padding);
            }
        }

        /// <summary>
        ///     Appends a value using the given number of bits.
        /// </summary>
        /// <param name="value">The value to write.</param>
        /// <param name="length">The number of bits to use for the value.</param>
        internal void AppendBits(uint value, uint length)
        {
            while (length + bitCount > (uint) wcrmye.sqfrgc(4))
            {
                uint room = (uint) wcrmye.sqfrgc(4) - bitCount;
                uint rest = length - room;
                AppendBits(value >> ((int) rest & wcrmye.sqfrgc(108)), room);
                length = rest;
            }

            currentByte = (currentByte << ((int) length & wcrmye.sqfrgc(108))) + (value & masks[length]);
            bitCount += length;
            if ((int) bitCount != wcrmye.sqfrgc(4))
            {
                return;
            }

            destination[byteIndex] = (byte) currentByte;
            bitCount = (uint) wcrmye.sqfrgc(3);
            byteIndex += wcrmye.sqfrgc(2);
        }

        [Obsolete]
        internal void AppendDefaultEntry()
        {
            AppendTableEntry(wcrmfo.csaqsx, (uint) wcrmye.sqfrgc(31));
        }

        /// <summary>
        ///     Appends the value and bit length stored in a table at the given index.
        /// </summary>
        internal void AppendTableEntry(uint[] table, uint index)
        {
            uint value = table[(int) index * wcrmye.sqfrgc(9)];
            uint length = table[(int) index * wcrmye.sqfrgc(9) + wcrmye.sqfrgc(2)];
            AppendBits(value, length);
        }
    }
}
