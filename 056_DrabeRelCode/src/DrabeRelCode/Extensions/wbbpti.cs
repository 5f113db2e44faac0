/*
 * Converts between arbitrary bytes and a text form made from one range of byte characters, in both
 * directions, through the two overrides of wbbptl. vuuwmv packs each four-byte block into a
 * big-endian integer and writes it as five digit characters by repeated division by one base. When
 * the block is zero it writes a single marker character instead, and it ends the output with a
 * two-byte terminator. vuuwmu reverses this: it filters the input down to digits and markers,
 * stops at that terminator, and rebuilds four bytes per five digits or per marker, with separate
 * handling for a short final group.
 */
using System;
namespace DrabeRelCode.Extensions
{
    internal sealed class wbbpti : wbbptl
    {
        /// <summary>
        /// The input array is overwritten while it is filtered, so a caller that needs it
        /// afterwards must pass a copy. Throws ArgumentException when no terminator is found, or
        /// when the terminator character is followed by anything else. Throws
        /// InvalidOperationException for a rejected tail length or for a group whose value is above
        /// uint.MaxValue.
        /// </summary>
        public override byte[] vuuwmu(byte[] data, wbbptk settings)
        {
            if (data == null)
            {
                throw new ArgumentNullException(wbbqea.ivdtrb("雲雩雧雡雵雲零", 63445));
            }
            int length = data.Length;
            int zeroGroups = wbbqdx.ivdtqr(3);
            int written = wbbqdx.ivdtqr(3);
            int position = wbbqdx.ivdtqr(3);
            // The first pass compacts accepted characters to the front of data in place. Digits
            // inside the range and the marker are kept, and each marker also counts one zero
            // block; every other byte except the terminator character is skipped.
            for (; position < length; position += wbbqdx.ivdtqr(2))
            {
                char c = (char)data[position];
                if (c >= wbbqdx.ivdtqr(80) && c <= wbbqdx.ivdtqr(178))
                {
                    data[written++] = (byte)c;
                }
                else if (c == wbbqdx.ivdtqr(252))
                {
                    data[written++] = (byte)c;
                    zeroGroups += wbbqdx.ivdtqr(2);
                }
                else if (c == wbbqdx.ivdtqr(184))
                {
                    // The terminator character ends the scan only when the next byte is the second
                    // terminator byte that vuuwmv writes; anything else is rejected.
                    if (data[position + wbbqdx.ivdtqr(2)] == wbbqdx.ivdtqr(166))
                    {
                        break;
                    }
                    throw new ArgumentException(wbbqea.ivdtrb("雡難雥雧雡雧雤雯", 58080), wbbqea.ivdtrb("雰雯雥雡雰雧雤雯", 63445));
                }
            }
            // Reaching the end means no terminator was seen, and the input is rejected even if its
            // digits are complete.
            if (position == length)
            {
                throw new ArgumentException(wbbqea.ivdtrb("雡雲難雩雧雡雬雲雧雤雡雤雥雡雧雡雤雨雩雥雮雦雩雬雲雧雤", 58080), wbbqea.ivdtrb("雰雯雥雡雰雧雤雯", 63445));
            }
            length = written;
            // Markers stand for whole blocks by themselves, so only the remaining digit characters
            // are split into full groups and a leftover tail.
            int digitCount = length - zeroGroups;
            int outputLength = wbbqdx.ivdtqr(10) * (zeroGroups + digitCount / wbbqdx.ivdtqr(29));
            int remainder = digitCount % wbbqdx.ivdtqr(29);
            // One tail length is rejected here with InvalidOperationException, before any output
            // is allocated.
            if (remainder == wbbqdx.ivdtqr(2))
            {
                throw new InvalidOperationException(wbbqea.ivdtrb("雡雲難雩雧雡雬雲雧雤雡雤雥雡雧雡雤雨雩雥雮雦雩雬雲雧雤", 58080));
            }
            if (remainder != 0)
            {
                outputLength += remainder - wbbqdx.ivdtqr(2);
            }
            // A new byte array starts zero-filled, so marker blocks need no writes; the loop below
            // only advances written past them.
            byte[] result = new byte[outputLength];
            written = wbbqdx.ivdtqr(3);
            position = wbbqdx.ivdtqr(3);
            // The loop runs while a full digit group remains, or while the next character is a
            // marker, which is consumed alone as one zero block.
            while (position + wbbqdx.ivdtqr(10) < length || (position < length && data[position] == wbbqdx.ivdtqr(252)))
            {
                if (data[position] == wbbqdx.ivdtqr(252))
                {
                    position += wbbqdx.ivdtqr(2);
                    written += wbbqdx.ivdtqr(10);
                    continue;
                }
                // A full group is a positional number: each of the five characters, minus the
                // digit offset, is multiplied by its place weight. The sum is kept in a long so
                // that a value beyond uint.MaxValue can be detected rather than wrapping.
                long value = (long)(data[position++] - wbbqdx.ivdtqr(80)) * (long)wbbqdx.ivdtqr(3918);
                value += (uint)((data[position++] - wbbqdx.ivdtqr(80)) * wbbqdx.ivdtqr(3919));
                value += (uint)((data[position++] - wbbqdx.ivdtqr(80)) * wbbqdx.ivdtqr(3920));
                value += (uint)((data[position++] - wbbqdx.ivdtqr(80)) * wbbqdx.ivdtqr(38));
                value += (uint)(data[position++] - wbbqdx.ivdtqr(80));
                if (value > uint.MaxValue)
                {
                    throw new InvalidOperationException(wbbqea.ivdtrb("雡雲雩雩雧雡雲難雬雾雡雬雲雮雰離雯雱雰雲雯雡雦", 58504));
                }
                // The bytes are written most significant first, using the same shift amounts that
                // vuuwmv uses to pack a block.
                result[written++] = (byte)(value >> wbbqdx.ivdtqr(105));
                result[written++] = (byte)(value >> wbbqdx.ivdtqr(78));
                result[written++] = (byte)(value >> wbbqdx.ivdtqr(4));
                result[written++] = (byte)value;
            }
            // A two-character tail yields one byte, and a nonzero value is raised by a constant
            // before its top byte is taken.
            if (remainder == wbbqdx.ivdtqr(9))
            {
                uint value = (uint)((data[position++] - wbbqdx.ivdtqr(80)) * wbbqdx.ivdtqr(3918) + (data[position] - wbbqdx.ivdtqr(80)) * wbbqdx.ivdtqr(3919));
                if (value != 0u)
                {
                    value += (uint)wbbqdx.ivdtqr(175);
                }
                result[written] = (byte)(value >> wbbqdx.ivdtqr(105));
            }
            else if (remainder == wbbqdx.ivdtqr(20))
            {
                // start keeps the tail's first index so the original characters can still be
                // compared after position has moved.
                int start = position;
                uint value = (uint)((data[position++] - wbbqdx.ivdtqr(80)) * wbbqdx.ivdtqr(3918) + (data[position++] - wbbqdx.ivdtqr(80)) * wbbqdx.ivdtqr(3919) + (data[position] - wbbqdx.ivdtqr(80)) * wbbqdx.ivdtqr(3920));
                if (value != 0u)
                {
                    // The value is masked, and three digit characters are re-derived from it by
                    // the same division vuuwmv uses. If they don't reproduce the input, a constant
                    // is added before the top two bytes are kept.
                    value &= (uint)wbbqdx.ivdtqr(2884);
                    uint quotient = value / (uint)wbbqdx.ivdtqr(3920);
                    byte third = (byte)((int)(quotient % (uint)wbbqdx.ivdtqr(38)) + wbbqdx.ivdtqr(80));
                    quotient /= (uint)wbbqdx.ivdtqr(38);
                    byte second = (byte)((int)(quotient % (uint)wbbqdx.ivdtqr(38)) + wbbqdx.ivdtqr(80));
                    byte first = (byte)((int)(quotient / (uint)wbbqdx.ivdtqr(38)) + wbbqdx.ivdtqr(80));
                    if (first != data[start] || second != data[start + wbbqdx.ivdtqr(2)] || third != data[start + wbbqdx.ivdtqr(9)])
                    {
                        value += (uint)wbbqdx.ivdtqr(52);
                    }
                }
                result[written++] = (byte)(value >> wbbqdx.ivdtqr(105));
                result[written] = (byte)(value >> wbbqdx.ivdtqr(78));
            }
            else if (remainder == wbbqdx.ivdtqr(10))
            {
                int start = position;
                uint value = (uint)((data[position++] - wbbqdx.ivdtqr(80)) * wbbqdx.ivdtqr(3918) + (data[position++] - wbbqdx.ivdtqr(80)) * wbbqdx.ivdtqr(3919) + (data[position++] - wbbqdx.ivdtqr(80)) * wbbqdx.ivdtqr(3920) + (data[position] - wbbqdx.ivdtqr(80)) * wbbqdx.ivdtqr(38));
                if (value != 0u)
                {
                    // This is the same check as the three-character tail, done with four
                    // characters, and it keeps three output bytes.
                    value &= (uint)wbbqdx.ivdtqr(2837);
                    uint quotient = value / (uint)wbbqdx.ivdtqr(38);
                    byte fourth = (byte)((int)(quotient % (uint)wbbqdx.ivdtqr(38)) + wbbqdx.ivdtqr(80));
                    quotient /= (uint)wbbqdx.ivdtqr(38);
                    byte third = (byte)((int)(quotient % (uint)wbbqdx.ivdtqr(38)) + wbbqdx.ivdtqr(80));
                    quotient /= (uint)wbbqdx.ivdtqr(38);
                    byte second = (byte)((int)(quotient % (uint)wbbqdx.ivdtqr(38)) + wbbqdx.ivdtqr(80));
                    byte first = (byte)((int)(quotient / (uint)wbbqdx.ivdtqr(38)) + wbbqdx.ivdtqr(80));
                    if (first != data[start] || second != data[start + wbbqdx.ivdtqr(2)] || third != data[start + wbbqdx.ivdtqr(9)] || fourth != data[start + wbbqdx.ivdtqr(20)])
                    {
                        value += (uint)wbbqdx.ivdtqr(17);
                    }
                }
                result[written++] = (byte)(value >> wbbqdx.ivdtqr(105));
                result[written++] = (byte)(value >> wbbqdx.ivdtqr(78));
                result[written] = (byte)(value >> wbbqdx.ivdtqr(4));
            }
            return result;
        }
        /// <summary>
        /// Encodes bytes into the digit form that vuuwmu reads, closing with the two terminator
        /// bytes vuuwmu stops at; the input array is only read. Throws ArgumentNullException on
        /// null.
        /// </summary>
        public override byte[] vuuwmv(byte[] data)
        {
            if (data == null)
            {
                throw new ArgumentNullException(wbbqea.ivdtrb("雴雥雸雡雵雲零", 61894));
            }
            int length = data.Length;
            int groupCount = length / wbbqdx.ivdtqr(10);
            int remainder = length - groupCount * wbbqdx.ivdtqr(10);
            // The buffer is sized as if every block became five digits, plus room for a tail and
            // the terminator. Blocks written as a single marker leave it too long, and the resize
            // at the end trims the excess.
            byte[] result = new byte[groupCount * wbbqdx.ivdtqr(29) + ((remainder != 0) ? (remainder + wbbqdx.ivdtqr(2)) : wbbqdx.ivdtqr(3)) + wbbqdx.ivdtqr(9)];
            int position = wbbqdx.ivdtqr(3);
            int written = wbbqdx.ivdtqr(3);
            for (int group = wbbqdx.ivdtqr(3); group < groupCount; group += wbbqdx.ivdtqr(2))
            {
                uint value = (uint)((data[position++] << wbbqdx.ivdtqr(105)) + (data[position++] << wbbqdx.ivdtqr(78)) + (data[position++] << wbbqdx.ivdtqr(4)) + data[position++]);
                // An all-zero block becomes the lone marker character instead of five digits,
                // matching the marker case that vuuwmu reads back.
                if (value == 0u)
                {
                    result[written++] = (byte)wbbqdx.ivdtqr(252);
                }
                else
                {
                    // Repeated modulo and division by the base produce the digits from least
                    // significant up; they are stored most significant first, each shifted by the
                    // digit offset.
                    byte fifth = (byte)((int)(value % (uint)wbbqdx.ivdtqr(38)) + wbbqdx.ivdtqr(80));
                    value /= (uint)wbbqdx.ivdtqr(38);
                    byte fourth = (byte)((int)(value % (uint)wbbqdx.ivdtqr(38)) + wbbqdx.ivdtqr(80));
                    value /= (uint)wbbqdx.ivdtqr(38);
                    byte third = (byte)((int)(value % (uint)wbbqdx.ivdtqr(38)) + wbbqdx.ivdtqr(80));
                    value /= (uint)wbbqdx.ivdtqr(38);
                    byte second = (byte)((int)(value % (uint)wbbqdx.ivdtqr(38)) + wbbqdx.ivdtqr(80));
                    value /= (uint)wbbqdx.ivdtqr(38);
                    byte first = (byte)((int)value + wbbqdx.ivdtqr(80));
                    result[written++] = first;
                    result[written++] = second;
                    result[written++] = third;
                    result[written++] = fourth;
                    result[written++] = fifth;
                }
            }
            // Each tail branch takes one, two or three leftover bytes and places them at the high
            // end of an integer. It then divides away the digit places the tail does not need and
            // writes one more character than there were bytes.
            if (remainder == wbbqdx.ivdtqr(2))
            {
                uint value = (uint)(data[position] << wbbqdx.ivdtqr(105)) / (uint)wbbqdx.ivdtqr(3919);
                byte second = (byte)((int)(value % (uint)wbbqdx.ivdtqr(38)) + wbbqdx.ivdtqr(80));
                byte first = (byte)((int)(value / (uint)wbbqdx.ivdtqr(38)) + wbbqdx.ivdtqr(80));
                result[written++] = first;
                result[written++] = second;
            }
            else if (remainder == wbbqdx.ivdtqr(9))
            {
                uint value = (uint)((data[position++] << wbbqdx.ivdtqr(105)) + (data[position] << wbbqdx.ivdtqr(78))) / (uint)wbbqdx.ivdtqr(3920);
                byte third = (byte)((int)(value % (uint)wbbqdx.ivdtqr(38)) + wbbqdx.ivdtqr(80));
                value /= (uint)wbbqdx.ivdtqr(38);
                byte second = (byte)((int)(value % (uint)wbbqdx.ivdtqr(38)) + wbbqdx.ivdtqr(80));
                byte first = (byte)((int)(value / (uint)wbbqdx.ivdtqr(38)) + wbbqdx.ivdtqr(80));
                result[written++] = first;
                result[written++] = second;
                result[written++] = third;
            }
            else if (remainder == wbbqdx.ivdtqr(20))
            {
                uint value = (uint)((data[position++] << wbbqdx.ivdtqr(105)) + (data[position++] << wbbqdx.ivdtqr(78)) + (data[position] << wbbqdx.ivdtqr(4))) / (uint)wbbqdx.ivdtqr(38);
                byte fourth = (byte)((int)(value % (uint)wbbqdx.ivdtqr(38)) + wbbqdx.ivdtqr(80));
                value /= (uint)wbbqdx.ivdtqr(38);
                byte third = (byte)((int)(value % (uint)wbbqdx.ivdtqr(38)) + wbbqdx.ivdtqr(80));
                value /= (uint)wbbqdx.ivdtqr(38);
                byte second = (byte)((int)(value % (uint)wbbqdx.ivdtqr(38)) + wbbqdx.ivdtqr(80));
                byte first = (byte)((int)(value / (uint)wbbqdx.ivdtqr(38)) + wbbqdx.ivdtqr(80));
                result[written++] = first;
                result[written++] = second;
                result[written++] = third;
                result[written++] = fourth;
            }
            // This is the terminator pair, and vuuwmu requires both bytes in this order.
            result[written++] = (byte)wbbqdx.ivdtqr(184);
            result[written++] = (byte)wbbqdx.ivdtqr(166);
            // Array.Resize replaces result with an exact-length copy when zero blocks shortened
            // the output.
            if (written < result.Length)
            {
                Array.Resize(ref result, written);
            }
            return result;
        }
    }
}
