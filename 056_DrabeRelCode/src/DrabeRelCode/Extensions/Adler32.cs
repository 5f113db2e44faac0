namespace DrabeRelCode.Extensions
{
    /// <summary>
    /// Computes the Adler32 checksum.
    /// </summary>
    internal sealed class Adler32
    {
        // largest prime smaller than 65536
        private const int Base = 65521;

        // NMAX is the largest n such that 255n(n+1)/2 + (n+1)(BASE-1) <= 2^32-1
        private const int NMax = 5552;

        /// <summary>
        /// Updates checksum given buffer and length.
        /// </summary>
        /// <param name="checksum">Checksum</param>
        /// <param name="buffer">byte[] to use to update checksum</param>
        /// <param name="offset">Offset into buffer to start updating checksum</param>
        /// <param name="count">bytes to use to update checksum</param>
        internal long Update(long checksum, byte[] buffer, int offset, int count)
        {
            if (buffer == null)
            {
                // A null buffer returns 1, the Adler-32 starting value, and ignores the checksum
                // passed in.
                return 1;
            }

            // The low 16 bits hold s1, the byte sum; the high 16 bits hold s2, the sum of the
            // running s1 values.
            long s1 = checksum & 0xFFFF;
            long s2 = (checksum >> 16) & 0xFFFF;

            while (count > 0)
            {
                // At most NMax bytes are summed before reducing modulo Base, keeping the sums
                // within the NMax bound.
                int n = count < NMax ? count : NMax;

                count -= n;

                // Blocks of 16 bytes are unrolled, and the remainder is handled below. An offset
                // or count beyond the buffer throws IndexOutOfRangeException.
                while (n >= 16)
                {
                    for (int i = 0; i < 16; i += 1)
                    {
                        s1 += (buffer[offset++] & 0xff);
                        s2 += s1;
                    }

                    n -= 16;
                }

                if (n != 0)
                {
                    do
                    {
                        s1 += (buffer[offset++] & 0xff);
                        s2 += s1;
                    } while ((--n) != 0);
                }

                s1 %= Base;
                s2 %= Base;
            }

            // Starting from 1, the single byte 0x61 gives s1 = 98 and s2 = 98, so the result is
            // 0x00620062.
            return (s2 << 16) | s1;
        }
    }
}
