/*
 * Computes a seeded 128-bit hash over a byte range. The constructor fixes a 32-bit seed, either
 * random or given. wixhww checks the range and runs ComputeHash, which folds each 16-byte block
 * into two 64-bit lanes, mixes in the last 0–15 bytes and then finalises both lanes. The lanes
 * stay in fields, so htygui and wixhwx return the hash from the latest call.
 */
using System;
using System.Security.Cryptography;

namespace DrabeRelCode.Extensions
{
    internal sealed class wbblgh
    {
        /// <summary>
        /// Widened into both lanes at the start of every hash, so equal seeds give equal hashes for
        /// equal input.
        /// </summary>
        uint seed;
        UInt64 hashLow;
        UInt64 hashHigh;
        static readonly UInt64 c1 = 0x87c37b91114253d5L;
        static readonly UInt64 c2 = 0x4cf5ad432745937fL;

        public byte[] htygui
        {
            get
            {
                // hashLow fills bytes 0–7 and hashHigh fills bytes 8–15, each in the platform byte
                // order used by BitConverter.
                var output = new byte[16];
                Array.Copy(BitConverter.GetBytes(hashLow), 0, output, 0, 8);
                Array.Copy(BitConverter.GetBytes(hashHigh), 0, output, 8, 8);
                return output;
            }
        }

        /// <summary>
        /// The seed is random, so two instances built this way normally give different hashes for
        /// the same data.
        /// </summary>
        public wbblgh()
        {
            var seedBytes = new byte[4];
            using (var generator = RandomNumberGenerator.Create())
            {
                generator.GetBytes(seedBytes);
            }
            seed = (uint)BitConverter.ToInt32(seedBytes, 0);
        }

        public wbblgh(int seedValue)
        {
            seed = (uint)seedValue;
        }

        public byte[] wixhww(byte[] data, int offset, int count)
        {
            if (data == null)
                throw new ArgumentNullException("inData");
            if (offset < 0) 
                throw new ArgumentOutOfRangeException();
            if (count < 0 || count > data.Length) 
                throw new ArgumentException();
            // Written as Length - count < offset so that offset + count is never computed and
            // cannot overflow int; with Length 20 and count 16, only offsets 0 to 4 pass.
            if ((data.Length - count) < offset) 
                throw new ArgumentException();

            // The result comes back through the hashLow and hashHigh fields, not through a return
            // value.
            ComputeHash(data, offset, count);
            return htygui;
        }

        public System.Guid wixhwx()
        {
            return new Guid(htygui);
        }

        void ComputeHash(byte[] data, int offset, int length)
        {
            UInt64 tailLow = default(UInt64), tailHigh = default(UInt64), k1, k2;

            // body

            int nblocks = length / 16;
            // Both lanes are reset here, so nothing from an earlier call carries into this hash.
            hashLow = seed;
            hashHigh = seed;
            for (int i = 0; i < nblocks; i++)
            {
                // Block i reads two 8-byte words, at offset + 16i and at offset + 16i + 8.
                k1 = wbblgi.faetjx(data, offset + (8 * (2 * i)));
                k2 = wbblgi.faetjx(data, offset + (8 * (2 * i + 1)));
                k1 *= c1;
                k1 = wbblgi.faetjw(k1, 31);
                k1 *= c2;
                hashLow ^= k1;
                hashLow = wbblgi.faetjw(hashLow, 27);
                // hashHigh is updated after this line and adds the freshly updated hashLow, so the
                // two lane updates must stay in this order.
                hashLow += hashHigh;
                hashLow = hashLow * 5 + 0x52dce729;
                k2 *= c2;
                k2 = wbblgi.faetjw(k2, 33);
                k2 *= c1;
                hashHigh ^= k2;
                hashHigh = wbblgi.faetjw(hashHigh, 31);
                hashHigh += hashLow;
                hashHigh = hashHigh * 5 + 0x38495ab5;
            }

            // Example: length 37 gives nblocks 2, so idx is offset + 32 and handled is 5; cases 5
            // down to 1 pack bytes 32–36 into tailLow, and tailHigh stays zero.
            int idx = offset + (nblocks * 16);
            int handled = length & 15;
            switch (handled)
            {
                // Each case falls through to the one below it, so every tail byte below the count
                // is packed; bytes 8–14 go to tailHigh and bytes 0–7 go to tailLow, with the
                // lowest byte in the low bits.
                case 15: tailHigh ^= ((UInt64)data[idx + 14]) << 48; goto case 14;
                case 14: tailHigh ^= ((UInt64)data[idx + 13]) << 40; goto case 13;
                case 13: tailHigh ^= ((UInt64)data[idx + 12]) << 32; goto case 12;
                case 12: tailHigh ^= ((UInt64)data[idx + 11]) << 24; goto case 11;
                case 11: tailHigh ^= ((UInt64)data[idx + 10]) << 16; goto case 10;
                case 10: tailHigh ^= ((UInt64)data[idx + 9]) << 8; goto case 9;
                case 9: 
                    tailHigh ^= (UInt64)data[idx + 8];
                    tailHigh *= c2;
                    tailHigh = wbblgi.faetjw(tailHigh, 33);
                    tailHigh *= c1;
                    hashHigh ^= tailHigh; 
                    goto case 8;
                
                case 8: tailLow ^= ((UInt64)data[idx + 7]) << 56; goto case 7;
                case 7: tailLow ^= ((UInt64)data[idx + 6]) << 48; goto case 6;
                case 6: tailLow ^= ((UInt64)data[idx + 5]) << 40; goto case 5;
                case 5: tailLow ^= ((UInt64)data[idx + 4]) << 32; goto case 4;
                case 4: tailLow ^= ((UInt64)data[idx + 3]) << 24; goto case 3;
                case 3: tailLow ^= ((UInt64)data[idx + 2]) << 16; goto case 2;
                case 2: tailLow ^= ((UInt64)data[idx + 1]) << 8; goto case 1;
                case 1: tailLow ^= (UInt64)data[idx];
                    tailLow *= c1;
                    tailLow = wbblgi.faetjw(tailLow, 31);
                    tailLow *= c2;
                    hashLow ^= tailLow; goto case 0;
                case 0:
                    break;
            }

            // Without the length, input of length 0 and a single zero byte would hash alike,
            // because a zero tail word stays zero through the multiplies and the rotate.
            hashLow ^= (UInt64)length;
            hashHigh ^= (UInt64)length;
            hashLow += hashHigh;
            hashHigh += hashLow;
            hashLow = Mix(hashLow);
            hashHigh = Mix(hashHigh);
            hashLow += hashHigh;
            hashHigh += hashLow;
        }

        private static UInt64 Mix(UInt64 value)
        {
            // Each xor-shift by 33 folds high bits into low ones, and each multiply carries low
            // bits back up, so a change in one input bit reaches the whole result.
            value ^= value >> 33;
            value *= 0xff51afd7ed558ccdL;
            value ^= value >> 33;
            value *= 0xc4ceb9fe1a85ec53L;
            value ^= value >> 33;

            return value;
        }
    }
}
