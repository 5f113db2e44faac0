/*
 * Converts between bytes and a text form built from digit characters. Each full group of input
 * bytes becomes a run of digits, an all-zero group becomes one marker byte, and the text ends with
 * a two-byte terminator. xpdyvk encodes: it fills each group's digits by repeated division and
 * appends the terminator. xpdyvi decodes: it compacts the input in place to the accepted bytes,
 * requires the terminator, sizes the output, and rebuilds each group's value from weighted digits.
 * Both methods use the same shyhmb.dpdmfl arguments for the marker, the terminator and the digit
 * offset, so they stay matched only while those arguments agree.
 */
using System;

namespace DrabeRelCode.Extensions
{
    internal sealed class shygre : shygrh
    {
        /// <summary>
        /// The caller's array is overwritten by the first pass below, so data no longer holds its
        /// original content afterwards. The settings argument is not read here.
        /// </summary>
        public override byte[] xpdyvi(byte[] data, shygrg settings)
        {
            if (data == null)
            {
                throw new ArgumentNullException(shyhme.dpdmfv("", 59978));
            }

            int length = data.Length;
            // Counters and loop starts come from shyhmb.dpdmfl(3) and every step from
            // shyhmb.dpdmfl(2); both methods use these two arguments in these roles throughout.
            int zeroCount = shyhmb.dpdmfl(3);
            int writeIndex = shyhmb.dpdmfl(3);
            int readIndex;
            // In the first pass, bytes from dpdmfl(76) to dpdmfl(178) inclusive and the zero-group
            // marker dpdmfl(252) are copied forward to writeIndex, and each marker is counted. Any
            // other byte is skipped. writeIndex never passes readIndex, so the in-place copy never
            // overwrites input that has not been read yet.
            for (readIndex = shyhmb.dpdmfl(3); readIndex < length; readIndex += shyhmb.dpdmfl(2))
            {
                char current = (char)data[readIndex];
                if (current >= shyhmb.dpdmfl(76) && current <= shyhmb.dpdmfl(178))
                {
                    data[writeIndex] = (byte)current;
                    writeIndex += shyhmb.dpdmfl(2);
                }
                else if (current == shyhmb.dpdmfl(252))
                {
                    data[writeIndex] = (byte)current;
                    writeIndex += shyhmb.dpdmfl(2);
                    zeroCount += shyhmb.dpdmfl(2);
                }
                else if (current == shyhmb.dpdmfl(184))
                {
                    // The terminator byte dpdmfl(184) ends the input only when dpdmfl(166) follows
                    // it directly. A lone terminator byte, including one in the last position,
                    // throws ArgumentException.
                    int next = readIndex + shyhmb.dpdmfl(2);
                    if (next < length && data[next] == shyhmb.dpdmfl(166))
                    {
                        break;
                    }

                    throw new ArgumentException(shyhme.dpdmfv("", 60468), shyhme.dpdmfv("", 59978));
                }
            }

            // Reaching the end without the break means no terminator was found, which is rejected
            // as well.
            if (readIndex == length)
            {
                throw new ArgumentException(shyhme.dpdmfv("", 60468), shyhme.dpdmfv("", 59978));
            }

            // From here on, length counts only the compacted bytes; anything after the terminator
            // is ignored.
            length = writeIndex;
            int groupChars = length - zeroCount;
            // Each marker and each full run of dpdmfl(29) digit characters yields dpdmfl(10)
            // output bytes. A trailing partial run of r characters adds r minus dpdmfl(2) bytes. A
            // remainder equal to dpdmfl(2) is rejected, because it produces no output byte.
            int outputLength = shyhmb.dpdmfl(10) * (zeroCount + groupChars / shyhmb.dpdmfl(29));
            int remainder = groupChars % shyhmb.dpdmfl(29);
            if (remainder == shyhmb.dpdmfl(2))
            {
                throw new InvalidOperationException(shyhme.dpdmfv("", 60468));
            }

            if (remainder != 0)
            {
                outputLength += remainder - shyhmb.dpdmfl(2);
            }

            // The new array starts zero-filled, so a zero marker only has to move writeIndex
            // forward.
            byte[] result = new byte[outputLength];
            writeIndex = shyhmb.dpdmfl(3);
            readIndex = shyhmb.dpdmfl(3);
            // The loop stops before a trailing partial run; the remainder branches below decode
            // that run.
            while (readIndex + shyhmb.dpdmfl(10) < length)
            {
                if (data[readIndex] == shyhmb.dpdmfl(252))
                {
                    readIndex += shyhmb.dpdmfl(2);
                    writeIndex += shyhmb.dpdmfl(10);
                }
                else
                {
                    // The digit characters, each reduced by the offset dpdmfl(76), are combined
                    // with the weights dpdmfl(3715), dpdmfl(3716), dpdmfl(3717), dpdmfl(38) and
                    // one. The sum is kept in a long, so a group whose value exceeds the 32-bit
                    // unsigned range is caught below instead of wrapping.
                    long value = (long)(data[readIndex] - shyhmb.dpdmfl(76)) * (long)shyhmb.dpdmfl(3715);
                    readIndex += shyhmb.dpdmfl(2);
                    value += (uint)((data[readIndex] - shyhmb.dpdmfl(76)) * shyhmb.dpdmfl(3716));
                    readIndex += shyhmb.dpdmfl(2);
                    value += (uint)((data[readIndex] - shyhmb.dpdmfl(76)) * shyhmb.dpdmfl(3717));
                    readIndex += shyhmb.dpdmfl(2);
                    value += (uint)((data[readIndex] - shyhmb.dpdmfl(76)) * shyhmb.dpdmfl(38));
                    readIndex += shyhmb.dpdmfl(2);
                    value += (uint)(data[readIndex] - shyhmb.dpdmfl(76));
                    readIndex += shyhmb.dpdmfl(2);
                    if (value > 4294967295L)
                    {
                        throw new InvalidOperationException(shyhme.dpdmfv("", 57362));
                    }

                    // The group value is split into bytes by right shifts of dpdmfl(105),
                    // dpdmfl(74) and dpdmfl(4), and the unshifted low byte is written last.
                    result[writeIndex] = (byte)(value >> shyhmb.dpdmfl(105));
                    writeIndex += shyhmb.dpdmfl(2);
                    result[writeIndex] = (byte)(value >> shyhmb.dpdmfl(74));
                    writeIndex += shyhmb.dpdmfl(2);
                    result[writeIndex] = (byte)(value >> shyhmb.dpdmfl(4));
                    writeIndex += shyhmb.dpdmfl(2);
                    result[writeIndex] = (byte)value;
                    writeIndex += shyhmb.dpdmfl(2);
                }
            }

            // A partial run is combined from only its present characters. A non-zero value gets
            // dpdmfl(175) added before its top byte is taken, and the method returns here without
            // reaching the later branches.
            if (remainder == shyhmb.dpdmfl(9))
            {
                uint partial = (uint)((data[readIndex] - shyhmb.dpdmfl(76)) * shyhmb.dpdmfl(3715) +
                                      (data[readIndex + shyhmb.dpdmfl(2)] - shyhmb.dpdmfl(76)) * shyhmb.dpdmfl(3716));
                if (partial != 0u)
                {
                    partial += (uint)shyhmb.dpdmfl(175);
                }

                result[writeIndex] = (byte)(partial >> shyhmb.dpdmfl(105));
                return result;
            }

            if (remainder == shyhmb.dpdmfl(20))
            {
                int start = readIndex;
                uint partial = (uint)((data[start] - shyhmb.dpdmfl(76)) * shyhmb.dpdmfl(3715) +
                                      (data[start + shyhmb.dpdmfl(2)] - shyhmb.dpdmfl(76)) * shyhmb.dpdmfl(3716) +
                                      (data[start + shyhmb.dpdmfl(9)] - shyhmb.dpdmfl(76)) * shyhmb.dpdmfl(3717));
                // A non-zero value is masked with dpdmfl(2884), and its three leading digits are
                // rebuilt by the same division scheme the encoder uses. If any rebuilt digit
                // differs from the input characters, dpdmfl(80) is added before the two output
                // bytes are taken.
                if (partial != 0u)
                {
                    partial &= (uint)shyhmb.dpdmfl(2884);
                    uint rest = partial / (uint)shyhmb.dpdmfl(3717);
                    byte third = (byte)((int)(rest % (uint)shyhmb.dpdmfl(38)) + shyhmb.dpdmfl(76));
                    rest /= (uint)shyhmb.dpdmfl(38);
                    byte second = (byte)((int)(rest % (uint)shyhmb.dpdmfl(38)) + shyhmb.dpdmfl(76));
                    byte first = (byte)((int)(rest / (uint)shyhmb.dpdmfl(38)) + shyhmb.dpdmfl(76));
                    if (first != data[start] || second != data[start + shyhmb.dpdmfl(2)] ||
                        third != data[start + shyhmb.dpdmfl(9)])
                    {
                        partial += (uint)shyhmb.dpdmfl(80);
                    }
                }

                result[writeIndex] = (byte)(partial >> shyhmb.dpdmfl(105));
                writeIndex += shyhmb.dpdmfl(2);
                result[writeIndex] = (byte)(partial >> shyhmb.dpdmfl(74));
                return result;
            }

            if (remainder == shyhmb.dpdmfl(10))
            {
                int start = readIndex;
                uint partial = (uint)((data[start] - shyhmb.dpdmfl(76)) * shyhmb.dpdmfl(3715) +
                                      (data[start + shyhmb.dpdmfl(2)] - shyhmb.dpdmfl(76)) * shyhmb.dpdmfl(3716) +
                                      (data[start + shyhmb.dpdmfl(9)] - shyhmb.dpdmfl(76)) * shyhmb.dpdmfl(3717) +
                                      (data[start + shyhmb.dpdmfl(20)] - shyhmb.dpdmfl(76)) * shyhmb.dpdmfl(38));
                // This branch runs the same check with the mask dpdmfl(2837), four rebuilt digits
                // and the correction dpdmfl(17). The order of the comparisons makes no difference,
                // since any single mismatch triggers the correction. Three bytes are then written.
                if (partial != 0u)
                {
                    partial &= (uint)shyhmb.dpdmfl(2837);
                    uint rest = partial / (uint)shyhmb.dpdmfl(38);
                    byte fourth = (byte)((int)(rest % (uint)shyhmb.dpdmfl(38)) + shyhmb.dpdmfl(76));
                    rest /= (uint)shyhmb.dpdmfl(38);
                    byte third = (byte)((int)(rest % (uint)shyhmb.dpdmfl(38)) + shyhmb.dpdmfl(76));
                    rest /= (uint)shyhmb.dpdmfl(38);
                    byte second = (byte)((int)(rest % (uint)shyhmb.dpdmfl(38)) + shyhmb.dpdmfl(76));
                    byte first = (byte)((int)(rest / (uint)shyhmb.dpdmfl(38)) + shyhmb.dpdmfl(76));
                    if (first != data[start] || third != data[start + shyhmb.dpdmfl(9)] ||
                        second != data[start + shyhmb.dpdmfl(2)] || fourth != data[start + shyhmb.dpdmfl(20)])
                    {
                        partial += (uint)shyhmb.dpdmfl(17);
                    }
                }

                result[writeIndex] = (byte)(partial >> shyhmb.dpdmfl(105));
                writeIndex += shyhmb.dpdmfl(2);
                result[writeIndex] = (byte)(partial >> shyhmb.dpdmfl(74));
                writeIndex += shyhmb.dpdmfl(2);
                result[writeIndex] = (byte)(partial >> shyhmb.dpdmfl(4));
            }

            // When the remainder is zero, or matches none of the branches above, only the
            // full-group bytes are returned.
            return result;
        }

        /// <summary>
        /// The input bytes are only read here, never changed. The output is a new array.
        /// </summary>
        public override byte[] xpdyvk(byte[] data)
        {
            if (data == null)
            {
                throw new ArgumentNullException(shyhme.dpdmfv("", 63235));
            }

            int length = data.Length;
            int groups = length / shyhmb.dpdmfl(10);
            int remainder = length - groups * shyhmb.dpdmfl(10);
            // The buffer size is an upper bound. It reserves dpdmfl(29) characters per full group,
            // room for a partial group, and dpdmfl(9) more for the terminator. All-zero groups
            // shrink to one marker, and the trim at the end drops the unused tail.
            byte[] result = new byte[groups * shyhmb.dpdmfl(29) +
                                     (remainder == 0 ? shyhmb.dpdmfl(3) : remainder + shyhmb.dpdmfl(2)) +
                                     shyhmb.dpdmfl(9)];
            int readIndex = shyhmb.dpdmfl(3);
            int writeIndex = shyhmb.dpdmfl(3);
            for (int group = shyhmb.dpdmfl(3); group < groups; group += shyhmb.dpdmfl(2))
            {
                // The group's bytes are packed by shifting into an int and then read as a uint, so
                // a group whose top bit is set still gives its unsigned value.
                int combined = data[readIndex] << shyhmb.dpdmfl(105);
                readIndex += shyhmb.dpdmfl(2);
                combined += data[readIndex] << shyhmb.dpdmfl(74);
                readIndex += shyhmb.dpdmfl(2);
                combined += data[readIndex] << shyhmb.dpdmfl(4);
                readIndex += shyhmb.dpdmfl(2);
                uint value = (uint)(combined + data[readIndex]);
                readIndex += shyhmb.dpdmfl(2);

                // An all-zero group becomes the single marker dpdmfl(252); the decoder turns that
                // marker back into zeroed output bytes.
                if (value == 0u)
                {
                    result[writeIndex] = (byte)shyhmb.dpdmfl(252);
                    writeIndex += shyhmb.dpdmfl(2);
                }
                else
                {
                    // Digits come out least significant first, by taking the value modulo
                    // dpdmfl(38) and then dividing, and each digit is offset by dpdmfl(76). They
                    // are written in reverse, so the most significant digit leads, which matches
                    // the order of the weights the decoder applies.
                    byte fifth = (byte)((int)(value % (uint)shyhmb.dpdmfl(38)) + shyhmb.dpdmfl(76));
                    value /= (uint)shyhmb.dpdmfl(38);
                    byte fourth = (byte)((int)(value % (uint)shyhmb.dpdmfl(38)) + shyhmb.dpdmfl(76));
                    value /= (uint)shyhmb.dpdmfl(38);
                    byte third = (byte)((int)(value % (uint)shyhmb.dpdmfl(38)) + shyhmb.dpdmfl(76));
                    value /= (uint)shyhmb.dpdmfl(38);
                    byte second = (byte)((int)(value % (uint)shyhmb.dpdmfl(38)) + shyhmb.dpdmfl(76));
                    value /= (uint)shyhmb.dpdmfl(38);
                    byte first = (byte)((int)value + shyhmb.dpdmfl(76));

                    result[writeIndex] = first;
                    writeIndex += shyhmb.dpdmfl(2);
                    result[writeIndex] = second;
                    writeIndex += shyhmb.dpdmfl(2);
                    result[writeIndex] = third;
                    writeIndex += shyhmb.dpdmfl(2);
                    result[writeIndex] = fourth;
                    writeIndex += shyhmb.dpdmfl(2);
                    result[writeIndex] = fifth;
                    writeIndex += shyhmb.dpdmfl(2);
                }
            }

            // One trailing byte is placed as the high part of a value whose missing bytes are
            // zero. That value is divided to discard the digits that will not be written, and two
            // digits are emitted. The branches for two and three trailing bytes do the same with
            // three and four digits.
            if (remainder == shyhmb.dpdmfl(2))
            {
                uint value = (uint)(data[readIndex] << shyhmb.dpdmfl(105)) / (uint)shyhmb.dpdmfl(3716);
                byte second = (byte)((int)(value % (uint)shyhmb.dpdmfl(38)) + shyhmb.dpdmfl(76));
                byte first = (byte)((int)(value / (uint)shyhmb.dpdmfl(38)) + shyhmb.dpdmfl(76));
                result[writeIndex] = first;
                writeIndex += shyhmb.dpdmfl(2);
                result[writeIndex] = second;
                writeIndex += shyhmb.dpdmfl(2);
            }
            else if (remainder == shyhmb.dpdmfl(9))
            {
                int combined = data[readIndex] << shyhmb.dpdmfl(105);
                readIndex += shyhmb.dpdmfl(2);
                uint value = (uint)(combined + (data[readIndex] << shyhmb.dpdmfl(74))) / (uint)shyhmb.dpdmfl(3717);
                byte third = (byte)((int)(value % (uint)shyhmb.dpdmfl(38)) + shyhmb.dpdmfl(76));
                value /= (uint)shyhmb.dpdmfl(38);
                byte second = (byte)((int)(value % (uint)shyhmb.dpdmfl(38)) + shyhmb.dpdmfl(76));
                byte first = (byte)((int)(value / (uint)shyhmb.dpdmfl(38)) + shyhmb.dpdmfl(76));
                result[writeIndex] = first;
                writeIndex += shyhmb.dpdmfl(2);
                result[writeIndex] = second;
                writeIndex += shyhmb.dpdmfl(2);
                result[writeIndex] = third;
                writeIndex += shyhmb.dpdmfl(2);
            }
            else if (remainder == shyhmb.dpdmfl(20))
            {
                int combined = data[readIndex] << shyhmb.dpdmfl(105);
                readIndex += shyhmb.dpdmfl(2);
                combined += data[readIndex] << shyhmb.dpdmfl(74);
                readIndex += shyhmb.dpdmfl(2);
                uint value = (uint)(combined + (data[readIndex] << shyhmb.dpdmfl(4))) / (uint)shyhmb.dpdmfl(38);
                byte fourth = (byte)((int)(value % (uint)shyhmb.dpdmfl(38)) + shyhmb.dpdmfl(76));
                value /= (uint)shyhmb.dpdmfl(38);
                byte third = (byte)((int)(value % (uint)shyhmb.dpdmfl(38)) + shyhmb.dpdmfl(76));
                value /= (uint)shyhmb.dpdmfl(38);
                byte second = (byte)((int)(value % (uint)shyhmb.dpdmfl(38)) + shyhmb.dpdmfl(76));
                byte first = (byte)((int)(value / (uint)shyhmb.dpdmfl(38)) + shyhmb.dpdmfl(76));
                result[writeIndex] = first;
                writeIndex += shyhmb.dpdmfl(2);
                result[writeIndex] = second;
                writeIndex += shyhmb.dpdmfl(2);
                result[writeIndex] = third;
                writeIndex += shyhmb.dpdmfl(2);
                result[writeIndex] = fourth;
                writeIndex += shyhmb.dpdmfl(2);
            }

            // The terminator pair dpdmfl(184), dpdmfl(166) is appended on every call, in the order
            // xpdyvi checks for it.
            result[writeIndex] = (byte)shyhmb.dpdmfl(184);
            writeIndex += shyhmb.dpdmfl(2);
            result[writeIndex] = (byte)shyhmb.dpdmfl(166);
            writeIndex += shyhmb.dpdmfl(2);

            // The array is shrunk to the bytes actually written. This matters when zero markers or
            // a short trailing group used less space than was reserved.
            if (writeIndex < result.Length)
            {
                Array.Resize<byte>(ref result, writeIndex);
            }

            return result;
        }
    }
}
