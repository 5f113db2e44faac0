/*
 * Turns each byte into two symbols from encodingTable and turns pairs of symbols back into bytes
 * through decodingTable. InitialiseDecodingTable builds decodingTable from encodingTable, so it
 * has to run before Decode or DecodeString can give meaningful results. Both decode methods first
 * trim trailing characters that Ignore accepts. They then skip such characters before each symbol.
 * A pair whose combined lookup reaches a fixed limit raises an IOException.
 */
using System.IO;

namespace DrabeRelCode.Extensions
{
    internal sealed class HexEncoder : wcrjds
    {
        protected readonly byte[] encodingTable;
        protected readonly byte[] decodingTable;

        /// <summary>
        /// decodingTable and a constant are first passed to wcrjbx.qtcntk; the loop then stores
        /// each position i at the slot named by encodingTable[i], so looking up a symbol gives back
        /// its index.
        /// </summary>
        protected void InitialiseDecodingTable()
        {
            wcrjbx.qtcntk(decodingTable, (byte)wcrmye.sqfrgc(27));
            for (int i = wcrmye.sqfrgc(3); i < encodingTable.Length; i += wcrmye.sqfrgc(2))
            {
                decodingTable[encodingTable[i]] = (byte)i;
            }
            // Each of these lines copies one slot's decoded value into another slot, so two
            // different characters decode to the same value.
            decodingTable[wcrmye.sqfrgc(195)] = decodingTable[wcrmye.sqfrgc(274)];
            decodingTable[wcrmye.sqfrgc(193)] = decodingTable[wcrmye.sqfrgc(304)];
            decodingTable[wcrmye.sqfrgc(194)] = decodingTable[wcrmye.sqfrgc(109)];
            decodingTable[wcrmye.sqfrgc(197)] = decodingTable[wcrmye.sqfrgc(44)];
            decodingTable[wcrmye.sqfrgc(198)] = decodingTable[wcrmye.sqfrgc(135)];
            decodingTable[wcrmye.sqfrgc(206)] = decodingTable[wcrmye.sqfrgc(262)];
        }

        /// <summary>
        /// Each byte yields two symbols, one looked up from the byte shifted right and one from the
        /// byte masked. The return value is length multiplied by a constant.
        /// </summary>
        public int Encode(byte[] data, int off, int length, Stream outStream)
        {
            for (int i = off; i < off + length; i += wcrmye.sqfrgc(2))
            {
                int v = data[i];
                outStream.WriteByte(encodingTable[v >> wcrmye.sqfrgc(10)]);
                outStream.WriteByte(encodingTable[v & wcrmye.sqfrgc(93)]);
            }
            return length * wcrmye.sqfrgc(9);
        }

        /// <summary>
        /// Returns true for four specific characters. The first branch returns the result of
        /// comparing a constant with zero.
        /// </summary>
        private static bool Ignore(char c)
        {
            if (c == wcrmye.sqfrgc(15) || c == wcrmye.sqfrgc(71) || c == wcrmye.sqfrgc(51))
                return wcrmye.sqfrgc(2) != 0;
            return c == wcrmye.sqfrgc(75);
        }

        public int Decode(byte[] data, int off, int length, Stream outStream)
        {
            int outLen = wcrmye.sqfrgc(3);
            int end = off + length;
            // Trimming ignorable characters from the end first keeps a trailing separator from
            // starting a new pair.
            while (end > off)
            {
                if (!Ignore((char)data[end - wcrmye.sqfrgc(2)]))
                    break;
                end -= wcrmye.sqfrgc(2);
            }

            int i = off;
            while (i < end)
            {
                while (i < end && Ignore((char)data[i]))
                    i += wcrmye.sqfrgc(2);
                byte b1 = decodingTable[data[i++]];

                while (i < end && Ignore((char)data[i]))
                    i += wcrmye.sqfrgc(2);
                byte b2 = decodingTable[data[i++]];

                // ORing the two looked-up values lets a single comparison reject a pair if either
                // symbol maps at or above the limit.
                if ((b1 | b2) >= wcrmye.sqfrgc(50))
                    throw new IOException(wcrmyh.sqfrgm("", 61876));

                // b1 shifted left supplies the upper part of the output byte and b2 fills the
                // rest.
                outStream.WriteByte((byte)(b1 << wcrmye.sqfrgc(10) | b2));
                outLen += wcrmye.sqfrgc(2);
            }
            // outLen counts the bytes written to outStream.
            return outLen;
        }

        /// <summary>
        /// Works like Decode, but reads the characters of a whole string instead of a byte range,
        /// and uses each char directly as the decodingTable index.
        /// </summary>
        public int DecodeString(string data, Stream outStream)
        {
            int length = wcrmye.sqfrgc(3);
            int end = data.Length;
            while (end > wcrmye.sqfrgc(3))
            {
                if (!Ignore(data[end - wcrmye.sqfrgc(2)]))
                    break;
                end -= wcrmye.sqfrgc(2);
            }

            int i = wcrmye.sqfrgc(3);
            while (i < end)
            {
                while (i < end && Ignore(data[i]))
                    i += wcrmye.sqfrgc(2);
                byte b1 = decodingTable[data[i++]];

                while (i < end && Ignore(data[i]))
                    i += wcrmye.sqfrgc(2);
                byte b2 = decodingTable[data[i++]];

                if ((b1 | b2) >= wcrmye.sqfrgc(50))
                    throw new IOException(wcrmyh.sqfrgm("", 60650));

                outStream.WriteByte((byte)(b1 << wcrmye.sqfrgc(10) | b2));
                length += wcrmye.sqfrgc(2);
            }
            return length;
        }
    }
}
