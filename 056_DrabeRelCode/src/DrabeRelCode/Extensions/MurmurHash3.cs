namespace DrabeRelCode.Extensions
{
    using System;

    /// <summary>
    /// Implements the Murmur Hash 3 algorithm (128x64)
    /// </summary>
    internal sealed class MurmurHash3
    {
        private static ulong c1 = 0x87c37b91114253d5;
        private static ulong c2 = 0x4cf5ad432745937f;

        private uint _seed;
        private ulong value1;
        private ulong value2;

        /// <summary>
        /// Gets the current hash value as an array of 16 bytes
        /// </summary>
        public byte[] Value
        {
            get
            {
                var hash = new byte[16];

                Array.Copy(BitConverter.GetBytes(value1), 0, hash, 0, 8);
                Array.Copy(BitConverter.GetBytes(value2), 0, hash, 8, 8);

                return hash;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MurmurHash3" /> class.
        /// </summary>
        public MurmurHash3()
        {
            var rnd = new System.Random();
            var seed = new byte[4];

            rnd.NextBytes(seed);

            _seed = (uint)BitConverter.ToInt32(seed, 0);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MurmurHash3" /> class.
        /// </summary>
        /// <param name="seed">The 32-bit seed value</param>
        public MurmurHash3(int seed)
        {
            _seed = (uint)seed;
        }

        /// <summary>
        /// Hashes an array of bytes and produces a 16 byte hash value
        /// </summary>
        /// <param name="source">The input array of bytes to hash</param>
        /// <param name="offset">The offset at which to start hashing</param>
        /// <param name="length">The number of bytes to hash</param>
        /// <returns>A 16 byte hash value</returns>
        public byte[] Hash(byte[] source, int offset, int length)
        {
#pragma warning disable
            if (source == null)
                throw new ArgumentNullException("source");
#pragma warning disable

            if (offset < 0)
                throw new ArgumentOutOfRangeException();

            if (length < 0 || length > source.Length)
                throw new ArgumentException();

            if ((source.Length - length) < offset)
                throw new ArgumentException();

            Compute(source, offset, length);

            return Value;
        }

        /// <summary>
        /// Returns the hash as a GUID value
        /// </summary>
        /// <returns>A GUID value representing the hash</returns>
        public Guid GetGuidValue()
        {
            return new Guid(Value);
        }

        /// <summary>
        /// Computes the hash of the specified range of bytes
        /// </summary>
        /// <param name="data">The input array of bytes to hash</param>
        /// <param name="offset">The offset at which to start hashing</param>
        /// <param name="length">The number of bytes to hash</param>
        private void Compute(byte[] data, int offset, int length)
        {
            value1 = _seed;
            value2 = _seed;
            ulong k1, k2;
            int nblocks = length / 16;

            for (int i = 0; i < nblocks; i++)
            {
                k1 = MurmurHash3Helpers.GetUInt64(data, offset + (i * 8 * 2));
                k2 = MurmurHash3Helpers.GetUInt64(data, offset + (i * 8 * 2) + 8);

                k1 *= c1;
                k1 = MurmurHash3Helpers.Rotl64(k1, 31);
                k1 *= c2;
                value1 ^= k1;
                value1 = MurmurHash3Helpers.Rotl64(value1, 27);
                value1 += value2;
                value1 = (value1 * 5) + 0x52dce729;
                k2 *= c2;
                k2 = MurmurHash3Helpers.Rotl64(k2, 33);
                k2 *= c1;
                value2 ^= k2;
                value2 = MurmurHash3Helpers.Rotl64(value2, 31);
                value2 += value1;
                value2 = (value2 * 5) + 0x38495ab5;
            }

            int localOffset = (offset + (nblocks * 16));
            k1 = 0;
            k2 = 0;

            switch (length & 15)
            {
                case 15:
                    k2 ^= (ulong)data[localOffset + 14] << 48;
                    goto case 14;
                case 14:
                    k2 ^= (ulong)data[localOffset + 13] << 40;
                    goto case 13;
                case 13:
                    k2 ^= (ulong)data[localOffset + 12] << 32;
                    goto case 12;
                case 12:
                    k2 ^= (ulong)data[localOffset + 11] << 24;
                    goto case 11;
                case 11:
                    k2 ^= (ulong)data[localOffset + 10] << 16;
                    goto case 10;
                case 10:
                    k2 ^= (ulong)data[localOffset + 9] << 8;
                    goto case 9;
                case 9:
                    k2 ^= (ulong)data[localOffset + 8];
                    k2 *= c2;
                    k2 = MurmurHash3Helpers.Rotl64(k2, 33);
                    k2 *= c1;
                    value2 ^= k2;
                    goto case 8;
                case 8:
                    k1 ^= (ulong)data[localOffset + 7] << 56;
                    goto case 7;
                case 7:
                    k1 ^= (ulong)data[localOffset + 6] << 48;
                    goto case 6;
                case 6:
                    k1 ^= (ulong)data[localOffset + 5] << 40;
                    goto case 5;
                case 5:
                    k1 ^= (ulong)data[localOffset + 4] << 32;
                    goto case 4;
                case 4:
                    k1 ^= (ulong)data[localOffset + 3] << 24;
                    goto case 3;
                case 3:
                    k1 ^= (ulong)data[localOffset + 2] << 16;
                    goto case 2;
                case 2:
                    k1 ^= (ulong)data[localOffset + 1] << 8;
                    goto case 1;
                case 1:
                    k1 ^= (ulong)data[localOffset];
                    k1 *= c1;
                    k1 = MurmurHash3Helpers.Rotl64(k1, 31);
                    k1 *= c2;
                    value1 ^= k1;
                    break;
            }

            value1 ^= (ulong)length;
            value2 ^= (ulong)length;
            value1 += value2;
            value2 += value1;
            value1 = Fmix64(value1);
            value2 = Fmix64(value2);
            value1 += value2;
            value2 += value1;
        }

        #region Hash Helpers

        /// <summary>
        /// Perform an avalanche function (an unbiased bit mix) on the specified value
        /// </summary>
        /// <param name="value">The value to avalanche</param>
        /// <returns>The avalanched value</returns>
        private static ulong Fmix64(ulong value)
        {
            value ^= value >> 33;
            value *= 0xff51afd7ed558ccd;
            value ^= value >> 33;
            value *= 0xc4ceb9fe1a85ec53;
            value ^= value >> 33;

            return value;
        }

        #endregion
    }
}
