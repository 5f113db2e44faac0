/*
 * Computes an MD5 message digest through the HashAlgorithm pipeline. HashCore collects incoming
 * bytes in a one-block buffer, and each time a full block is available it is compressed into the
 * running four-word state by MD5Core.GetHashBlock. HashFinal hands the leftover bytes, the state
 * and a length derived from the byte count to MD5Core.GetHashFinalBlock, which pads the message
 * and produces the digest bytes. Initialize must run before any data arrives (the constructor
 * calls it), and it resets the buffer, state and counters so the same instance can hash a new
 * message. MD5Core.GetHash offers the same computation in one call over a whole array.
 */
using System;
using System.Security.Cryptography;

namespace DrabeRelCode.Extensions
{
    internal sealed class MD5Internal : HashAlgorithm
    {
        /// <summary>
        /// The four standard MD5 starting words of the chaining state.
        /// </summary>
        private const UInt32 A = 0x67452301;
        private const UInt32 B = 0xEFCDAB89;
        private const UInt32 C = 0x98BADCFE;
        private const UInt32 D = 0x10325476;

        /// <summary>
        /// Running chaining state. GetHashBlock updates it in place through ref. Because it is a
        /// struct, passing it by value to GetHashFinalBlock works on a copy, so finishing leaves
        /// this field untouched.
        /// </summary>
        private MD5Core.ABCDStruct abcd;
        /// <summary>
        /// Holds bytes that have arrived but do not yet fill a block; dataSize says how many
        /// leading bytes of it are valid.
        /// </summary>
        private byte[] data;
        private int dataSize;
        /// <summary>
        /// Count of every byte passed to HashCore, whether buffered or already compressed; it feeds
        /// the length field of the final padding.
        /// </summary>
        private Int64 totalLength;

        /// <summary>
        /// Sets HashSizeValue, which the base class reports as HashSize, then calls Initialize so
        /// the buffer and state exist before the first HashCore call.
        /// </summary>
        public MD5Internal()
        {
            HashSizeValue = upnrho.qvqupb(51);
            Initialize();
        }

        /// <summary>
        /// Two paths. When buffered plus new bytes reach a block, the buffer is topped up and
        /// compressed, further whole blocks are compressed straight from array, and the tail is
        /// buffered. Otherwise the bytes are only appended. Example with block size N, 10 buffered
        /// bytes and cbSize 2N: N-10 bytes complete the buffer, one more block comes from array,
        /// and the last 10 bytes become the new buffer.
        /// </summary>
        protected override void HashCore(Byte[] array, Int32 ibStart, Int32 cbSize)
        {
            Int32 startIndex = ibStart;
            Int32 total = dataSize + cbSize;
            if (total >= upnrho.qvqupb(50))
            {
                // Copy only as many bytes as complete the partly filled buffer.
                Array.Copy(array, startIndex, data, dataSize, upnrho.qvqupb(50) - dataSize);
                MD5Core.GetHashBlock(data, ref abcd, upnrho.qvqupb(3));
                // Skip past the bytes just consumed and drop one block from total, so total now
                // counts only input bytes not yet compressed.
                startIndex += upnrho.qvqupb(50) - dataSize;
                total -= upnrho.qvqupb(50);
                // Each further complete block is compressed directly from array at startIndex; the
                // loop stops once fewer than a block's worth remain in total.
                for (; total >= upnrho.qvqupb(50); startIndex += upnrho.qvqupb(50))
                {
                    Array.Copy(array, startIndex, data, upnrho.qvqupb(3), upnrho.qvqupb(50));
                    MD5Core.GetHashBlock(array, ref abcd, startIndex);
                    total -= upnrho.qvqupb(50);
                }
                // The remaining tail, always shorter than a block, becomes the new buffered
                // content at the start of the buffer.
                dataSize = total;
                Array.Copy(array, startIndex, data, upnrho.qvqupb(3), total);
            }
            else
            {
                // The new bytes fit without completing a block, so they go after the existing
                // buffered bytes and nothing is compressed.
                Array.Copy(array, startIndex, data, dataSize, cbSize);
                dataSize = total;
            }
            totalLength += cbSize;
        }

        protected override Byte[] HashFinal()
        {
            // Pads and compresses the buffered tail. The length argument is totalLength scaled by
            // qvqupb(4). Storing the result in HashValue lets the base class expose it through its
            // Hash property.
            HashValue = MD5Core.GetHashFinalBlock(data, upnrho.qvqupb(3), dataSize, abcd, totalLength * upnrho.qvqupb(4));
            return HashValue;
        }

        /// <summary>
        /// Replaces the buffer, reloads the four chaining words and resets dataSize and totalLength
        /// to the same starting value. This keeps buffered bytes and counts from an earlier message
        /// out of the next one.
        /// </summary>
        public override sealed void Initialize()
        {
            data = new Byte[upnrho.qvqupb(50)];
            abcd = default(MD5Core.ABCDStruct);
            abcd.A = (UInt32)upnrho.qvqupb(1796);
            abcd.B = (UInt32)upnrho.qvqupb(1793);
            abcd.C = (UInt32)upnrho.qvqupb(1795);
            abcd.D = (UInt32)upnrho.qvqupb(1794);
            dataSize = upnrho.qvqupb(3);
            totalLength = upnrho.qvqupb(3);
        }

        private static class MD5Core
        {
            /// <summary>
            /// Reads one block from input starting at ibStart into an array of 32-bit words. Each
            /// word is built from the byte at its offset plus three following bytes, each shifted
            /// left by its own amount and added in. Throws ArgumentNullException on null input.
            /// Reading past the end of input throws IndexOutOfRangeException.
            /// </summary>
            private static UInt32[] Converter(Byte[] input, Int32 ibStart)
            {
                if (input == null)
                {
                    throw new ArgumentNullException(upnrhr.qvqupl("", 63031));
                }
                UInt32[] result = new UInt32[upnrho.qvqupb(74)];
                for (Int32 i = upnrho.qvqupb(3); i < upnrho.qvqupb(74); i += upnrho.qvqupb(2))
                {
                    Int32 offset = ibStart + i * upnrho.qvqupb(10);
                    result[i] = input[offset];
                    result[i] += (UInt32)input[offset + upnrho.qvqupb(2)] << upnrho.qvqupb(4);
                    result[i] += (UInt32)input[offset + upnrho.qvqupb(9)] << upnrho.qvqupb(74);
                    result[i] += (UInt32)input[offset + upnrho.qvqupb(20)] << upnrho.qvqupb(104);
                }
                return result;
            }

            /// <summary>
            /// Circular left rotation: bits shifted out on the left reenter on the right. The masks
            /// keep both shift counts within the width of a UInt32.
            /// </summary>
            private static UInt32 RotateLeft(UInt32 value, Int32 shift)
            {
                return value << (shift & upnrho.qvqupb(99)) | value >> (upnrho.qvqupb(75) - shift & upnrho.qvqupb(99));
            }

            /// <summary>
            /// One step of the first round. Bits of b choose between c and d. The result is added
            /// to a, the message word x and the constant t, rotated by s, and added to b.
            /// </summary>
            private static UInt32 R1(UInt32 a, UInt32 b, UInt32 c, UInt32 d, UInt32 x, Int32 s, UInt32 t)
            {
                return b + RotateLeft(a + (b & c | ~b & d) + x + t, s);
            }

            /// <summary>
            /// Second-round step: bits of d choose between b and c; the rest matches R1.
            /// </summary>
            private static UInt32 R2(UInt32 a, UInt32 b, UInt32 c, UInt32 d, UInt32 x, Int32 s, UInt32 t)
            {
                return b + RotateLeft(a + (b & d | c & ~d) + x + t, s);
            }

            /// <summary>
            /// Third-round step: the mixing function is the bitwise parity (XOR) of b, c and d.
            /// </summary>
            private static UInt32 R3(UInt32 a, UInt32 b, UInt32 c, UInt32 d, UInt32 x, Int32 s, UInt32 t)
            {
                return b + RotateLeft(a + (b ^ c ^ d) + x + t, s);
            }

            /// <summary>
            /// Fourth-round step: the mixing function is c XOR (b OR NOT d).
            /// </summary>
            private static UInt32 R4(UInt32 a, UInt32 b, UInt32 c, UInt32 d, UInt32 x, Int32 s, UInt32 t)
            {
                return b + RotateLeft(a + (c ^ (b | ~d)) + x + t, s);
            }

            /// <summary>
            /// Compresses one full block of input, starting at ibStart, into state. It runs four
            /// rounds of sixteen steps; each round uses its own step function and takes the message
            /// words in its own order. After every step the roles of a, b, c and d rotate. Callers
            /// must ensure a whole block is present from ibStart, or Converter throws.
            /// </summary>
            internal static void GetHashBlock(Byte[] input, ref ABCDStruct state, Int32 ibStart)
            {
                UInt32[] x = Converter(input, ibStart);
                UInt32 a = state.A;
                UInt32 b = state.B;
                UInt32 c = state.C;
                UInt32 d = state.D;

                a = R1(a, b, c, d, x[upnrho.qvqupb(3)], upnrho.qvqupb(48), (UInt32)upnrho.qvqupb(1848));
                d = R1(d, a, b, c, x[upnrho.qvqupb(2)], upnrho.qvqupb(55), (UInt32)upnrho.qvqupb(1853));
                c = R1(c, d, a, b, x[upnrho.qvqupb(9)], upnrho.qvqupb(1389), (UInt32)upnrho.qvqupb(1854));
                b = R1(b, c, d, a, x[upnrho.qvqupb(20)], upnrho.qvqupb(108), (UInt32)upnrho.qvqupb(1855));
                a = R1(a, b, c, d, x[upnrho.qvqupb(10)], upnrho.qvqupb(48), (UInt32)upnrho.qvqupb(1856));
                d = R1(d, a, b, c, x[upnrho.qvqupb(29)], upnrho.qvqupb(55), (UInt32)upnrho.qvqupb(1801));
                c = R1(c, d, a, b, x[upnrho.qvqupb(73)], upnrho.qvqupb(1389), (UInt32)upnrho.qvqupb(1803));
                b = R1(b, c, d, a, x[upnrho.qvqupb(48)], upnrho.qvqupb(108), (UInt32)upnrho.qvqupb(1804));
                a = R1(a, b, c, d, x[upnrho.qvqupb(4)], upnrho.qvqupb(48), (UInt32)upnrho.qvqupb(1802));
                d = R1(d, a, b, c, x[upnrho.qvqupb(72)], upnrho.qvqupb(55), (UInt32)upnrho.qvqupb(1849));
                c = R1(c, d, a, b, x[upnrho.qvqupb(15)], upnrho.qvqupb(1389), (UInt32)upnrho.qvqupb(1850));
                b = R1(b, c, d, a, x[upnrho.qvqupb(56)], upnrho.qvqupb(108), (UInt32)upnrho.qvqupb(1851));
                a = R1(a, b, c, d, x[upnrho.qvqupb(55)], upnrho.qvqupb(48), (UInt32)upnrho.qvqupb(1852));
                d = R1(d, a, b, c, x[upnrho.qvqupb(52)], upnrho.qvqupb(55), (UInt32)upnrho.qvqupb(1857));
                c = R1(c, d, a, b, x[upnrho.qvqupb(133)], upnrho.qvqupb(1389), (UInt32)upnrho.qvqupb(1858));
                b = R1(b, c, d, a, x[upnrho.qvqupb(206)], upnrho.qvqupb(108), (UInt32)upnrho.qvqupb(1859));

                a = R2(a, b, c, d, x[upnrho.qvqupb(2)], upnrho.qvqupb(29), (UInt32)upnrho.qvqupb(1860));
                d = R2(d, a, b, c, x[upnrho.qvqupb(73)], upnrho.qvqupb(72), (UInt32)upnrho.qvqupb(1828));
                c = R2(c, d, a, b, x[upnrho.qvqupb(56)], upnrho.qvqupb(133), (UInt32)upnrho.qvqupb(1829));
                b = R2(b, c, d, a, x[upnrho.qvqupb(3)], upnrho.qvqupb(41), (UInt32)upnrho.qvqupb(1830));
                a = R2(a, b, c, d, x[upnrho.qvqupb(29)], upnrho.qvqupb(29), (UInt32)upnrho.qvqupb(1831));
                d = R2(d, a, b, c, x[upnrho.qvqupb(15)], upnrho.qvqupb(72), (UInt32)upnrho.qvqupb(1817));
                c = R2(c, d, a, b, x[upnrho.qvqupb(206)], upnrho.qvqupb(133), (UInt32)upnrho.qvqupb(1818));
                b = R2(b, c, d, a, x[upnrho.qvqupb(10)], upnrho.qvqupb(41), (UInt32)upnrho.qvqupb(1819));
                a = R2(a, b, c, d, x[upnrho.qvqupb(72)], upnrho.qvqupb(29), (UInt32)upnrho.qvqupb(1820));
                d = R2(d, a, b, c, x[upnrho.qvqupb(133)], upnrho.qvqupb(72), (UInt32)upnrho.qvqupb(1840));
                c = R2(c, d, a, b, x[upnrho.qvqupb(20)], upnrho.qvqupb(133), (UInt32)upnrho.qvqupb(1841));
                b = R2(b, c, d, a, x[upnrho.qvqupb(4)], upnrho.qvqupb(41), (UInt32)upnrho.qvqupb(1842));
                a = R2(a, b, c, d, x[upnrho.qvqupb(52)], upnrho.qvqupb(29), (UInt32)upnrho.qvqupb(1843));
                d = R2(d, a, b, c, x[upnrho.qvqupb(9)], upnrho.qvqupb(72), (UInt32)upnrho.qvqupb(1836));
                c = R2(c, d, a, b, x[upnrho.qvqupb(48)], upnrho.qvqupb(133), (UInt32)upnrho.qvqupb(1837));
                b = R2(b, c, d, a, x[upnrho.qvqupb(55)], upnrho.qvqupb(41), (UInt32)upnrho.qvqupb(1838));

                a = R3(a, b, c, d, x[upnrho.qvqupb(29)], upnrho.qvqupb(10), (UInt32)upnrho.qvqupb(1839));
                d = R3(d, a, b, c, x[upnrho.qvqupb(4)], upnrho.qvqupb(56), (UInt32)upnrho.qvqupb(1832));
                c = R3(c, d, a, b, x[upnrho.qvqupb(56)], upnrho.qvqupb(74), (UInt32)upnrho.qvqupb(1833));
                b = R3(b, c, d, a, x[upnrho.qvqupb(133)], upnrho.qvqupb(110), (UInt32)upnrho.qvqupb(1834));
                a = R3(a, b, c, d, x[upnrho.qvqupb(2)], upnrho.qvqupb(10), (UInt32)upnrho.qvqupb(1835));
                d = R3(d, a, b, c, x[upnrho.qvqupb(10)], upnrho.qvqupb(56), (UInt32)upnrho.qvqupb(1805));
                c = R3(c, d, a, b, x[upnrho.qvqupb(48)], upnrho.qvqupb(74), (UInt32)upnrho.qvqupb(1806));
                b = R3(b, c, d, a, x[upnrho.qvqupb(15)], upnrho.qvqupb(110), (UInt32)upnrho.qvqupb(1807));
                a = R3(a, b, c, d, x[upnrho.qvqupb(52)], upnrho.qvqupb(10), (UInt32)upnrho.qvqupb(1808));
                d = R3(d, a, b, c, x[upnrho.qvqupb(3)], upnrho.qvqupb(56), (UInt32)upnrho.qvqupb(1809));
                c = R3(c, d, a, b, x[upnrho.qvqupb(20)], upnrho.qvqupb(74), (UInt32)upnrho.qvqupb(1810));
                b = R3(b, c, d, a, x[upnrho.qvqupb(73)], upnrho.qvqupb(110), (UInt32)upnrho.qvqupb(1811));
                a = R3(a, b, c, d, x[upnrho.qvqupb(72)], upnrho.qvqupb(10), (UInt32)upnrho.qvqupb(1812));
                d = R3(d, a, b, c, x[upnrho.qvqupb(55)], upnrho.qvqupb(56), (UInt32)upnrho.qvqupb(1844));
                c = R3(c, d, a, b, x[upnrho.qvqupb(206)], upnrho.qvqupb(74), (UInt32)upnrho.qvqupb(1845));
                b = R3(b, c, d, a, x[upnrho.qvqupb(9)], upnrho.qvqupb(110), (UInt32)upnrho.qvqupb(1846));

                a = R4(a, b, c, d, x[upnrho.qvqupb(3)], upnrho.qvqupb(73), (UInt32)upnrho.qvqupb(1847));
                d = R4(d, a, b, c, x[upnrho.qvqupb(48)], upnrho.qvqupb(15), (UInt32)upnrho.qvqupb(1797));
                c = R4(c, d, a, b, x[upnrho.qvqupb(133)], upnrho.qvqupb(206), (UInt32)upnrho.qvqupb(1798));
                b = R4(b, c, d, a, x[upnrho.qvqupb(29)], upnrho.qvqupb(106), (UInt32)upnrho.qvqupb(1799));
                a = R4(a, b, c, d, x[upnrho.qvqupb(55)], upnrho.qvqupb(73), (UInt32)upnrho.qvqupb(1800));
                d = R4(d, a, b, c, x[upnrho.qvqupb(20)], upnrho.qvqupb(15), (UInt32)upnrho.qvqupb(1821));
                c = R4(c, d, a, b, x[upnrho.qvqupb(15)], upnrho.qvqupb(206), (UInt32)upnrho.qvqupb(1822));
                b = R4(b, c, d, a, x[upnrho.qvqupb(2)], upnrho.qvqupb(106), (UInt32)upnrho.qvqupb(1823));
                a = R4(a, b, c, d, x[upnrho.qvqupb(4)], upnrho.qvqupb(73), (UInt32)upnrho.qvqupb(1824));
                d = R4(d, a, b, c, x[upnrho.qvqupb(206)], upnrho.qvqupb(15), (UInt32)upnrho.qvqupb(1813));
                c = R4(c, d, a, b, x[upnrho.qvqupb(73)], upnrho.qvqupb(206), (UInt32)upnrho.qvqupb(1814));
                b = R4(b, c, d, a, x[upnrho.qvqupb(52)], upnrho.qvqupb(106), (UInt32)upnrho.qvqupb(1815));
                a = R4(a, b, c, d, x[upnrho.qvqupb(10)], upnrho.qvqupb(73), (UInt32)upnrho.qvqupb(1816));
                d = R4(d, a, b, c, x[upnrho.qvqupb(56)], upnrho.qvqupb(15), (UInt32)upnrho.qvqupb(1825));
                c = R4(c, d, a, b, x[upnrho.qvqupb(9)], upnrho.qvqupb(206), (UInt32)upnrho.qvqupb(1826));
                b = R4(b, c, d, a, x[upnrho.qvqupb(72)], upnrho.qvqupb(106), (UInt32)upnrho.qvqupb(1827));

                // The round results are added to the incoming state rather than replacing it, so
                // each block builds on all earlier ones. Because state is passed by ref, the
                // caller sees the update.
                state.A += a;
                state.B += b;
                state.C += c;
                state.D += d;
            }

            /// <summary>
            /// Builds the padded final block, or two blocks if needed. The leftover cbSize bytes
            /// are copied into a fresh zero-filled block and a marker byte is written right after
            /// them. The length bytes then go at offset qvqupb(158). When the leftover reaches that
            /// offset, there is no room for the length: the first block is compressed and the
            /// length goes into a second zeroed block. Returns the digest built from the finished
            /// state.
            /// </summary>
            internal static Byte[] GetHashFinalBlock(
              Byte[] input,
              Int32 ibStart,
              Int32 cbSize,
              ABCDStruct state,
              Int64 length)
            {
                Byte[] working = new Byte[upnrho.qvqupb(50)];
                // BitConverter.GetBytes uses the machine's byte order, so the layout of the length
                // bytes in the block follows that order.
                Byte[] lengthBytes = BitConverter.GetBytes(length);
                Array.Copy(input, ibStart, working, upnrho.qvqupb(3), cbSize);
                working[cbSize] = (Byte)upnrho.qvqupb(51);
                if (cbSize >= upnrho.qvqupb(158))
                {
                    GetHashBlock(working, ref state, upnrho.qvqupb(3));
                    working = new Byte[upnrho.qvqupb(50)];
                    Array.Copy(lengthBytes, upnrho.qvqupb(3), working, upnrho.qvqupb(158), upnrho.qvqupb(4));
                    GetHashBlock(working, ref state, upnrho.qvqupb(3));
                }
                else
                {
                    Array.Copy(lengthBytes, upnrho.qvqupb(3), working, upnrho.qvqupb(158), upnrho.qvqupb(4));
                    GetHashBlock(working, ref state, upnrho.qvqupb(3));
                }
                // The digest is the bytes of A, B, C and D, each from BitConverter and so in
                // machine byte order, copied into consecutive positions of output.
                Byte[] output = new Byte[upnrho.qvqupb(74)];
                Array.Copy(BitConverter.GetBytes(state.A), upnrho.qvqupb(3), output, upnrho.qvqupb(3), upnrho.qvqupb(10));
                Array.Copy(BitConverter.GetBytes(state.B), upnrho.qvqupb(3), output, upnrho.qvqupb(10), upnrho.qvqupb(10));
                Array.Copy(BitConverter.GetBytes(state.C), upnrho.qvqupb(3), output, upnrho.qvqupb(4), upnrho.qvqupb(10));
                Array.Copy(BitConverter.GetBytes(state.D), upnrho.qvqupb(3), output, upnrho.qvqupb(55), upnrho.qvqupb(10));
                return output;
            }

            /// <summary>
            /// One-shot digest of a whole array. It starts from the initial chaining words and
            /// compresses each complete block in place from input. The remaining tail and the
            /// scaled length then go to GetHashFinalBlock. An input shorter than one block skips
            /// the loop and is handled entirely by the final step. Throws ArgumentNullException on
            /// null.
            /// </summary>
            public static Byte[] GetHash(Byte[] input)
            {
                if (input == null)
                {
                    throw new ArgumentNullException(upnrhr.qvqupl("", 58130));
                }
                ABCDStruct state = default(ABCDStruct);
                state.A = (UInt32)upnrho.qvqupb(1796);
                state.B = (UInt32)upnrho.qvqupb(1793);
                state.C = (UInt32)upnrho.qvqupb(1795);
                state.D = (UInt32)upnrho.qvqupb(1794);
                Int32 startIndex = upnrho.qvqupb(3);
                while (startIndex <= input.Length - upnrho.qvqupb(50))
                {
                    GetHashBlock(input, ref state, startIndex);
                    startIndex += upnrho.qvqupb(50);
                }
                return GetHashFinalBlock(input, startIndex, input.Length - startIndex, state, (Int64)input.Length * (Int64)upnrho.qvqupb(4));
            }

            /// <summary>
            /// The four 32-bit chaining words. Being a value type, an assignment or by-value
            /// argument makes an independent copy.
            /// </summary>
            public struct ABCDStruct
            {
                public uint A;
                public uint B;
                public uint C;
                public uint D;
            }
        }
    }
}
