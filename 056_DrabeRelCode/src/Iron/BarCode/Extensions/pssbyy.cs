/*
 * Computes a digest of a string or byte array with the structure of MD5. Pad appends a marker byte
 * and the input's bit length, LoadBlock packs each block into blockWords, and ProcessBlock mixes
 * those words into four state words using the sine-derived constants and per-step rotations. The
 * state words' bytes then form the result. stateA to stateD start at the MD5 initial values and
 * are only ever added to. Because of that, a second digest computed on the same instance starts
 * from what the previous call left behind.
 */
using System;
using System.Text;

namespace Iron.BarCode.Extensions
{
    internal sealed class pssbyy
    {
        /// <summary>
        /// The 64 additive constants, one per step, read as sineTable[step] in ProcessBlock.
        /// </summary>
        private readonly UInt32[]
           sineTable
               = new UInt32[]
                   {
                       0xd76aa478, 0xe8c7b756, 0x242070db, 0xc1bdceee,
                       0xf57c0faf, 0x4787c62a, 0xa8304613, 0xfd469501,
                       0x698098d8, 0x8b44f7af, 0xffff5bb1, 0x895cd7be,
                       0x6b901122, 0xfd987193, 0xa679438e, 0x49b40821,

                       0xf61e2562, 0xc040b340, 0x265e5a51, 0xe9b6c7aa,
                       0xd62f105d, 0x02441453, 0xd8a1e681, 0xe7d3fbc8,
                       0x21e1cde6, 0xc33707d6, 0xf4d50d87, 0x455a14ed,
                       0xa9e3e905, 0xfcefa3f8, 0x676f02d9, 0x8d2a4c8a,

                       0xfffa3942, 0x8771f681, 0x6d9d6122, 0xfde5380c,
                       0xa4beea44, 0x4bdecfa9, 0xf6bb4b60, 0xbebfbc70,
                       0x289b7ec6, 0xeaa127fa, 0xd4ef3085, 0x04881d05,
                       0xd9d4d039, 0xe6db99e5, 0x1fa27cf8, 0xc4ac5665,

                       0xf4292244, 0x432aff97, 0xab9423a7, 0xfc93a039,
                       0x655b59c3, 0x8f0ccc92, 0xffeff47d, 0x85845dd1,
                       0x6fa87e4f, 0xfe2ce6e0, 0xa3014314, 0x4e0811a1,
                       0xf7537e82, 0xbd3af235, 0x2ad7d2bb, 0xeb86d391
                   };

        /// <summary>
        /// The 64 rotation counts, a repeating group of four for each sixteen-step round, indexed
        /// by step like sineTable.
        /// </summary>
        private readonly Int32[]
            shiftAmounts = { 7, 12, 17, 22, 7, 12, 17, 22, 7, 12, 17, 22, 7, 12, 17, 22,
                                     5, 9, 14, 20, 5, 9, 14, 20, 5, 9, 14, 20, 5, 9, 14, 20,
                                     4, 11, 16, 23, 4, 11, 16, 23, 4, 11, 16, 23, 4, 11, 16, 23,
                                     6, 10, 15, 21, 6, 10, 15, 21, 6, 10, 15, 21, 6, 10, 15, 21};

        /// <summary>
        /// Chaining value; ProcessBlock adds each block's result into it, and gjhojl copies its
        /// bytes into the output.
        /// </summary>
        private UInt32 stateA = 0x67452301;
        private UInt32 stateB = 0xefcdab89;
        private UInt32 stateC = 0x98badcfe;
        private UInt32 stateD = 0x10325476;
        /// <summary>
        /// Scratch words for the current block. LoadBlock overwrites them, ProcessBlock reads them
        /// by wordIndex, and the same buffer is reused for every block.
        /// </summary>
        private readonly UInt32[] blockWords = new UInt32[1000];
        /// <summary>
        /// Pad reads this field, so it must be assigned before Pad runs.
        /// </summary>
        private Byte[] input;

        public Byte[] gjhojk(string text)
        {
            // UTF-8 is used, so a non-ASCII character contributes several bytes to the digest.
            return gjhojl(Encoding.UTF8.GetBytes(text));
        }

        public Byte[] gjhojl(Byte[] data)
        {
            // This assignment must come before Pad, which reads input rather than taking a
            // parameter.
            input = data;
            var padded = Pad();
            // Converts the padded byte length into a unit count; the loop below divides it to get
            // the number of blocks.
            UInt32 units = (UInt32)(padded.Length * psscfa.kwbmit(19)) / (UInt32)psscfa.kwbmit(17);


            for (UInt32 block = (UInt32)psscfa.kwbmit(1); block < units / (UInt32)psscfa.kwbmit(20); block += (UInt32)psscfa.kwbmit(0))
            {
                // LoadBlock must fill blockWords before ProcessBlock reads them for the same
                // block.
                LoadBlock(padded, block);
                ProcessBlock();
            }

            var result = new Byte[psscfa.kwbmit(20)];
            // BitConverter follows the machine's byte order, so the output bytes depend on
            // platform endianness.
            Array.Copy(BitConverter.GetBytes(stateA), psscfa.kwbmit(1), result, psscfa.kwbmit(1), psscfa.kwbmit(3));
            Array.Copy(BitConverter.GetBytes(stateB), psscfa.kwbmit(1), result, psscfa.kwbmit(3), psscfa.kwbmit(3));
            Array.Copy(BitConverter.GetBytes(stateC), psscfa.kwbmit(1), result, psscfa.kwbmit(19), psscfa.kwbmit(3));
            Array.Copy(BitConverter.GetBytes(stateD), psscfa.kwbmit(1), result, psscfa.kwbmit(55), psscfa.kwbmit(3));

            return result;
        }

        private void ProcessBlock()
        {
            // Working copies let the state fields change only through the feed-forward additions
            // at the end.
            UInt32 a = stateA;
            UInt32 b = stateB;
            UInt32 c = stateC;
            UInt32 d = stateD;
            UInt32 mix = (UInt32)psscfa.kwbmit(1);
            int wordIndex = psscfa.kwbmit(1);

            for (int step = psscfa.kwbmit(1); step < psscfa.kwbmit(28); step += psscfa.kwbmit(0))
            {
                if (step >= psscfa.kwbmit(1) && step <= psscfa.kwbmit(79))
                {
                    mix = (b & c) | (~b & d);
                    wordIndex = step;
                }
                else if (step >= psscfa.kwbmit(20) && step <= psscfa.kwbmit(16))
                {
                    mix = (b & d) | (c & ~d);
                    wordIndex = (psscfa.kwbmit(64) * step + psscfa.kwbmit(0)) % psscfa.kwbmit(20);
                }
                else if (step >= psscfa.kwbmit(17) && step <= psscfa.kwbmit(25))
                {
                    mix = b ^ c ^ d;
                    wordIndex = (psscfa.kwbmit(4) * step + psscfa.kwbmit(64)) % psscfa.kwbmit(20);
                }
                else if (step >= psscfa.kwbmit(70) && step <= psscfa.kwbmit(556))
                {
                    mix = c ^ (b | ~d);
                    wordIndex = (psscfa.kwbmit(54) * step) % psscfa.kwbmit(20);
                }

                // The registers rotate each step: a takes the old d, d takes c, c takes b, and b
                // gets b plus the rotated sum.
                var previousD = d;
                d = c;
                c = b;

                // uint addition wraps modulo 2^32 here, which the mixing relies on.
                var rotated = a + mix + sineTable[step] + blockWords[wordIndex];
                // Builds a 32-bit left rotation from a left shift ORed with the complementary
                // right shift.
                rotated = (rotated << (shiftAmounts[step] & psscfa.kwbmit(16))) |
                          (rotated >> (psscfa.kwbmit(17) - shiftAmounts[step] & psscfa.kwbmit(16)));
                b += rotated;

                a = previousD;
            }

            // Feed-forward: adding the block result to the prior state chains each block into the
            // next.
            stateA += a;
            stateB += b;
            stateC += c;
            stateD += d;
        }

        private void LoadBlock(Byte[] data, UInt32 offset)
        {
            // Shifting turns the block number into the block's starting byte offset in the padded
            // array.
            offset = offset << psscfa.kwbmit(72);
            for (UInt32 position = (UInt32)psscfa.kwbmit(1);
                 position < (UInt32)psscfa.kwbmit(1091);
                 position += (UInt32)psscfa.kwbmit(3))
            {
                // Packs four consecutive bytes into one word, with the lowest-addressed byte in
                // the lowest bits, which is little-endian order.
                blockWords[position >> psscfa.kwbmit(2)] = (UInt32)(data[offset + (position + psscfa.kwbmit(4))] <<
                                                           psscfa.kwbmit(21)) |
                                                        (UInt32)(data[offset + (position + psscfa.kwbmit(2))] <<
                                                                 psscfa.kwbmit(20)) |
                                                        (UInt32)(data[offset + (position + psscfa.kwbmit(0))] <<
                                                                 psscfa.kwbmit(19)) |
                                                        data[offset + position];
            }
        }

        private Byte[] Pad()
        {
            Byte[] padded;
            UInt32 padding;
            ulong bitLength;
            UInt32 totalLength;


            // Computes how far the data length falls short of the block boundary once room for the
            // length field is reserved.
            int remainder = psscfa.kwbmit(1096) - input.Length * psscfa.kwbmit(19) % psscfa.kwbmit(51);
            padding = (UInt32)(((long)remainder + psscfa.kwbmit(51)) %
                              psscfa.kwbmit(51));

            // A zero result is replaced by the full modulus, so padding is never empty and the
            // marker byte always has room.
            if (padding == 0u)
            {
                padding = (UInt32)psscfa.kwbmit(51);
            }

            // Total size is the input, plus the padding converted to bytes, plus the trailing
            // length field.
            totalLength = (UInt32)(input.Length + (long)(padding / (UInt32)psscfa.kwbmit(19)) + psscfa.kwbmit(19));



            // The length is widened to ulong before multiplying, so large inputs cannot overflow
            // int arithmetic.
            bitLength = (ulong)input.Length * (ulong)psscfa.kwbmit(19);

            padded = new Byte[totalLength];

            for (int index = psscfa.kwbmit(1); index < input.Length; index += psscfa.kwbmit(0))
            {
                padded[index] = input[index];
            }

            // The array is freshly allocated and zeroed, so ORing the marker into it is the same
            // as assigning it.
            padded[input.Length] |= (Byte)psscfa.kwbmit(5);

            for (int index = psscfa.kwbmit(19); index > psscfa.kwbmit(1); index -= psscfa.kwbmit(0))
            {
                // Writes bitLength one byte at a time into the final bytes of the array, shifting
                // further for each position.
                padded[(long)totalLength - index] = (Byte)((long)(bitLength >> ((psscfa.kwbmit(19) - index) *
                                                         psscfa.kwbmit(19) & psscfa.kwbmit(556))) &
                                                        psscfa.kwbmit(18));
            }

            return padded;
        }
    }
}
