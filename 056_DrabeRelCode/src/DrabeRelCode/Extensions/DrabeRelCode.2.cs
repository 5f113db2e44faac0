/*
 * Computes Adler-32 checksums and turns encoded strings back into text by XORing their characters
 * with values derived from a key. Adler32.Update takes the previous checksum and returns the next
 * one, so data can be fed in pieces. StringDecryptor.Decrypt forwards to the shared
 * KeyStore.Instance. The KeyStore constructor opens the embedded resource named by
 * resourceNameProvider and, when num is zero, reads the key bytes from it.
 */
using System.IO;
using System.Reflection;

namespace DrabeRelCode.Extensions
{
    internal sealed class Adler32
    {
        /// <summary>
        /// Both running sums are reduced modulo this prime, which is 65521, the largest prime below
        /// 65536.
        /// </summary>
        private const int Base = 65521;

        /// <summary>
        /// Caps how many bytes are added between modulo reductions.
        /// </summary>
        private const int MaxBlock = 5552;

        /// <summary>
        /// Pass 1 to start a new checksum, or a previous result to continue one. A null buf returns
        /// 1, which drops the running value.
        /// </summary>
        internal long Update(long adler, byte[] buf, int off, int len)
        {
            if (buf == null)
            {
                return 1L;
            }
            // The low 16 bits hold the byte total. The high 16 bits hold the total of the
            // successive byte totals.
            long sum1 = adler & 0xffff;
            long sum2 = adler >> 16 & 0xffff;
            while (len > 0)
            {
                // For example, a len of 12000 is processed in blocks of 5552, 5552 and 896.
                int count = len < MaxBlock ? len : MaxBlock;
                len -= count;
                while (count > 0)
                {
                    // For example, the single byte 97 starting from 1 gives sum1 98 and sum2 98,
                    // so the result is 0x00620062.
                    sum1 += buf[off++] & 0xff;
                    sum2 += sum1;
                    count--;
                }
                sum1 %= Base;
                sum2 %= Base;
            }
            return sum2 << 16 | sum1;
        }
    }

    internal sealed class StringDecryptor
    {
        public static string Decrypt(string str, int nbr)
        {
            return StringDecryptor.KeyStore.Instance.Decrypt(str, nbr);
        }

        public static string GetKeyResourceName()
        {
            // Characters are processed from the last to the first, and each is XORed with a
            // computed value.
            char[] array = kytdko.bpqyoa("", 59239).ToCharArray();
            int num = array.Length;
            while ((num = num - ((~((kytdkl.bpqynq(2444) + kytdkl.bpqynq(2445) ^ kytdkl.bpqynq(2446)) - kytdkl.bpqynq(2447) ^ kytdkl.bpqynq(2448)) >> kytdkl.bpqynq(20) ^ kytdkl.bpqynq(2449)) + kytdkl.bpqynq(2450) - kytdkl.bpqynq(2451) + kytdkl.bpqynq(2452) - kytdkl.bpqynq(2453))) >= ~-kytdkl.bpqynq(2))
            {
                array[num] = (char)(array[num] ^ -(-((~(kytdkl.bpqynq(2439) - kytdkl.bpqynq(2440)) ^ kytdkl.bpqynq(2441)) - kytdkl.bpqynq(2442) >> kytdkl.bpqynq(9)) + kytdkl.bpqynq(2443)));
            }
            return new string(array);
        }

        private sealed class KeyStore
        {
            private KeyStore()
            {
                Stream manifestResourceStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(KeyStore.resourceNameProvider.Invoke());
                int num;
                if (manifestResourceStream != null)
                {
                    num = (-(kytdkl.bpqynq(2454) ^ kytdkl.bpqynq(2455)) - kytdkl.bpqynq(2456) >> kytdkl.bpqynq(9) ^ kytdkl.bpqynq(2457)) + kytdkl.bpqynq(2458) >> kytdkl.bpqynq(2);
                }
                else
                {
                    num = ~-((-(kytdkl.bpqynq(2459) - kytdkl.bpqynq(2460) ^ kytdkl.bpqynq(2461)) + kytdkl.bpqynq(2462) ^ kytdkl.bpqynq(2463)) + kytdkl.bpqynq(2464)) >> kytdkl.bpqynq(99);
                }
                // The key is allocated and filled only on this branch; otherwise it stays null.
                if (num == 0)
                {
                    this.key = new byte[-(~(-kytdkl.bpqynq(2465) + kytdkl.bpqynq(2466)) + kytdkl.bpqynq(2467) ^ kytdkl.bpqynq(2468))];
                    manifestResourceStream.Read(this.key, ~(~(~kytdkl.bpqynq(2469) ^ kytdkl.bpqynq(2470)) - kytdkl.bpqynq(2471)) ^ kytdkl.bpqynq(2472), this.key.Length);
                }
            }

            /// <summary>
            /// The key index depends only on nbr, so every character is XORed with the same value.
            /// Applying the method twice with the same nbr restores the input.
            /// </summary>
            public string Decrypt(string str, int nbr)
            {
                int num = str.Length;
                char[] array = str.ToCharArray();
                while ((num = num - -~-(~(-(kytdkl.bpqynq(2478) + kytdkl.bpqynq(2479)) - kytdkl.bpqynq(2480)) + kytdkl.bpqynq(2481) << kytdkl.bpqynq(10) >> kytdkl.bpqynq(9))) >= ~-(~kytdkl.bpqynq(2482) ^ kytdkl.bpqynq(2483)) + kytdkl.bpqynq(2484))
                {
                    array[num] = (char)(array[num] ^ (this.key[nbr & ((~kytdkl.bpqynq(2473) - kytdkl.bpqynq(2474) << kytdkl.bpqynq(9) ^ kytdkl.bpqynq(2475)) - kytdkl.bpqynq(2476) ^ kytdkl.bpqynq(2477))] | nbr));
                }
                return new string(array);
            }

            private static readonly StringDecryptor.ResourceNameProvider resourceNameProvider;

            public static readonly StringDecryptor.KeyStore Instance;

            private byte[] key;
        }

        private delegate string ResourceNameProvider();
    }
}
