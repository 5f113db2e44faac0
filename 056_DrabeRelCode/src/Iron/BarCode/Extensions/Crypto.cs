using System;
using System.Text;

namespace Iron.BarCode.Extensions
{
    sealed partial class Crypto
    {
        private readonly uint[] sineTable;
        private readonly int[] shiftAmounts;
        private uint stateA;
        private uint stateB;
        private uint stateC;
        private uint stateD;
        private readonly uint[] block;
        private byte[] input;

        public byte[] GenerateKey(string text)
        {
            return GenerateKey(Encoding.UTF8.GetBytes(text));
        }

        /// <summary>
        /// Computes a 16-byte digest laid out like MD5: padding, 64-byte blocks, four rounds, and a
        /// little-endian output of the four state words. The state fields must already hold the
        /// initial values before each call, because they are added to rather than reset.
        /// </summary>
        public byte[] GenerateKey(byte[] data)
        {
            input = data;
            byte[] padded = Pad();
            // This is the number of 32-bit words in the padded data, which is always a multiple of
            // 16. For example, 64 bytes gives 16 words and one block.
            uint wordCount = (uint)(padded.Length * 8) / 32;
            for (uint blockIndex = 0; blockIndex < wordCount / 16; blockIndex++)
            {
                LoadBlock(padded, blockIndex);
                ProcessBlock();
            }

            byte[] digest = new byte[16];
            Array.Copy(BitConverter.GetBytes(stateA), 0, digest, 0, 4);
            Array.Copy(BitConverter.GetBytes(stateB), 0, digest, 4, 4);
            Array.Copy(BitConverter.GetBytes(stateC), 0, digest, 8, 4);
            Array.Copy(BitConverter.GetBytes(stateD), 0, digest, 12, 4);
            return digest;
        }

        /// <summary>
        /// Each of the 64 steps picks a mixing function and a message word index by round. For
        /// example, in round 2 at i=17, g = (85+1)%16 = 6.
        /// </summary>
        private void ProcessBlock()
        {
            uint a = stateA;
            uint b = stateB;
            uint c = stateC;
            uint d = stateD;
            uint f = 0;
            int g = 0;
            for (int i = 0; i < 64; i++)
            {
                if (i >= 0 && i <= 15)
                {
                    f = b & c | ~b & d;
                    g = i;
                }
                else if (i >= 16 && i <= 31)
                {
                    f = b & d | c & ~d;
                    g = (5 * i + 1) % 16;
                }
                else if (i >= 32 && i <= 47)
                {
                    f = b ^ c ^ d;
                    g = (3 * i + 5) % 16;
                }
                else if (i >= 48 && i <= 63)
                {
                    f = c ^ (b | ~d);
                    g = 7 * i % 16;
                }

                uint temp = d;
                d = c;
                c = b;
                uint sum = a + f + sineTable[i] + block[g];
                // Masking with 31 keeps both shift counts within 0..31, so a shift amount of 0
                // cannot turn into a 32-bit shift.
                sum = sum << (shiftAmounts[i] & 31) | sum >> ((32 - shiftAmounts[i]) & 31);
                b += sum;
                a = temp;
            }

            stateA += a;
            stateB += b;
            stateC += c;
            stateD += d;
        }

        private void LoadBlock(byte[] data, uint blockIndex)
        {
            // The block offset is blockIndex*64 bytes. Bytes are read little-endian into 16 words.
            uint offset = blockIndex << 6;
            for (uint i = 0; i < 64; i += 4)
            {
                block[i >> 2] = (uint)data[offset + i + 3] << 24 |
                                (uint)data[offset + i + 2] << 16 |
                                (uint)data[offset + i + 1] << 8 |
                                data[offset + i];
            }
        }

        private byte[] Pad()
        {
            // Pads to 56 mod 64 bytes. A length already at 448 bits gets a full extra 512 bits,
            // because the 0x80 marker needs at least one byte. For example, 3 bytes gives 424 bits
            // of padding and a 64-byte total.
            int padding = 448 - input.Length * 8 % 512;
            uint paddingBits = (uint)((padding + 512) % 512);
            if (paddingBits == 0)
            {
                paddingBits = 512;
            }

            uint totalLength = (uint)(input.Length + (long)(paddingBits / 8) + 8);
            ulong bitLength = (ulong)input.Length * 8;
            byte[] padded = new byte[totalLength];
            for (int i = 0; i < input.Length; i++)
            {
                padded[i] = input[i];
            }

            // The 0x80 marker always lands at index input.Length, because at least one padding
            // byte exists.
            padded[input.Length] |= 128;
            for (int i = 8; i > 0; i--)
            {
                // The last 8 bytes hold the message length in bits, least significant byte first.
                padded[totalLength - i] = (byte)(bitLength >> ((8 - i) * 8 & 63) & 255);
            }

            return padded;
        }
    }
}
