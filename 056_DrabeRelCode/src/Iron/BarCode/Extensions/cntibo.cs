namespace Iron.BarCode.Extensions {
    /// <summary>
    /// Hash helpers for identifiers. All arithmetic runs in the default unchecked context, so ulong
    /// overflow wraps modulo 2^64 instead of throwing.
    /// </summary>
    internal static class cntibo {
        /// <summary>
        /// Create a product identifier from a 64bit multiplicative hash of the text, mixed with a seed value.
        /// </summary>
        /// <param name="unique">a unique text created with major infrastructure components</param>
        /// <param name="prime">seed values</param>
        /// <returns>product identifier</returns>
        public static string cuyifc(string unique, int[] prime) {
            // Empty text skips the loop, so the result then depends only on the start value and
            // the seed.
            ulong hash = (ulong)cntiik.hvdwhj(0);
            for (int iterator = cntiik.hvdwhi(1); iterator < unique.Length; iterator += cntiik.hvdwhi(0)) {
                // Adds the UTF-16 code unit, not a byte of an encoding.
                hash += unique[iterator];
                hash *= (ulong)cntiik.hvdwhj(1);
            }

            // The seed array must hold the indexed element, or an IndexOutOfRangeException is
            // thrown. The appended text pads the value before Substring cuts a fixed length.
            return string.Concat(cntibl.nhhlwx(System.BitConverter.GetBytes(hash ^ (ulong)prime[cntiik.hvdwhi(0)]), cntiik.hvdwhi(1) != 0), cntiij.hvdwhf(65278)).Substring(cntiik.hvdwhi(1),
                cntiik.hvdwhi(72));
        }

        /// <summary>
        /// Create a product identifier from a 64bit multiplicative hash of the text, read backwards.
        /// </summary>
        /// <param name="unique">a unique text created with major infrastructure components</param>
        /// <returns>product identifier</returns>
        public static string cuyifd(string unique) {
            ulong hash = (ulong)cntiik.hvdwhj(2);
            for (int iterator = cntiik.hvdwhi(1); iterator < unique.Length; iterator += cntiik.hvdwhi(0)) {
                // Indexes from the end, so the same characters in reverse order give a different
                // hash than the forward variants.
                hash += unique[unique.Length - cntiik.hvdwhi(0) - iterator];
                hash *= (ulong)cntiik.hvdwhj(3);
            }

            return string.Concat(cntibl.nhhlwx(System.BitConverter.GetBytes(hash), cntiik.hvdwhi(1) != 0), cntiij.hvdwhf(65223)).Substring(cntiik.hvdwhi(1),
                cntiik.hvdwhi(72));
        }

        /// <summary>
        /// Create an identifier from a 64bit multiplicative hash of the text, formatted as a number
        /// </summary>
        /// <param name="unique">a unique text created with major infrastructure components</param>
        /// <returns>identifier</returns>
        public static string cuyife(string unique) {
            ulong hash = (ulong)cntiik.hvdwhj(4);
            for (int iterator = cntiik.hvdwhi(1); iterator < unique.Length; iterator += cntiik.hvdwhi(0)) {
                hash += unique[iterator];
                hash *= (ulong)cntiik.hvdwhj(5);
            }

            // The formatted number is padded before cutting, so Substring has enough characters
            // even for small hashes.
            return (hash.ToString(cntiij.hvdwhf(65200)) + cntiij.hvdwhf(65172)).Substring(cntiik.hvdwhi(1), cntiik.hvdwhi(74));
        }

        /// <summary>
        /// Create a numeric product identifier from a 64bit multiplicative hash of the text, seeded with a given value.
        /// </summary>
        /// <param name="unique">a unique text created with major infrastructure components</param>
        /// <param name="prime">seed values</param>
        /// <returns>product identifier</returns>
        public static string cuyiff(string unique, int[] prime) {
            // A negative seed sign-extends when cast to ulong and then wraps in the addition.
            ulong hash = (ulong)cntiik.hvdwhj(6) + (ulong)prime[cntiik.hvdwhi(4)];
            for (int iterator = cntiik.hvdwhi(1); iterator < unique.Length; iterator += cntiik.hvdwhi(0)) {
                hash += unique[iterator];
                hash *= (ulong)cntiik.hvdwhj(7);
            }

            return (hash.ToString(cntiij.hvdwhf(61793)) + cntiij.hvdwhf(61795)).Substring(cntiik.hvdwhi(1), cntiik.hvdwhi(20));
        }

        /// <summary>
        /// Create a product identifier from a 64bit multiplicative hash of the text, adding a seed value at each step.
        /// </summary>
        /// <param name="unique">a unique text created with major infrastructure components</param>
        /// <param name="prime">seed values</param>
        /// <returns>product identifier</returns>
        public static string cuyifg(string unique, int[] prime) {
            ulong hash = (ulong)cntiik.hvdwhj(8);
            for (int iterator = cntiik.hvdwhi(1); iterator < unique.Length; iterator += cntiik.hvdwhi(0)) {
                // The seed is added before every character, so the same text with different seeds
                // diverges at every step.
                hash += (ulong)prime[cntiik.hvdwhi(1)];
                hash += unique[iterator];
                hash *= (ulong)cntiik.hvdwhj(9);
            }

            return string.Concat(cntibl.nhhlwx(System.BitConverter.GetBytes(hash), cntiik.hvdwhi(1) != 0), cntiij.hvdwhf(61802)).Substring(cntiik.hvdwhi(1),
                cntiik.hvdwhi(72));
        }

        /// <summary>
        /// Create a product identifier from a 64bit multiplicative hash of the text, seeded with given values.
        /// </summary>
        /// <param name="unique">a unique text created with major infrastructure components</param>
        /// <param name="prime">seed values</param>
        /// <returns>product identifier</returns>
        public static string cuyifh(string unique, int[] prime) {
            // The subtraction wraps when the seed at the second index is the larger one.
            ulong hash = (ulong)cntiik.hvdwhj(6) + (ulong)prime[cntiik.hvdwhi(4)] - (ulong)prime[cntiik.hvdwhi(1)];
            for (int iterator = cntiik.hvdwhi(1); iterator < unique.Length; iterator += cntiik.hvdwhi(0)) {
                hash += unique[iterator];
                hash *= (ulong)cntiik.hvdwhj(10);
            }

            return string.Concat(cntibl.nhhlwx(System.BitConverter.GetBytes(hash), cntiik.hvdwhi(1) != 0), cntiij.hvdwhf(61810)).Substring(cntiik.hvdwhi(1),
                cntiik.hvdwhi(72));
        }

        /// <summary>
        /// Create a numeric hashcode from a 64bit multiplicative hash of the text, read backwards.
        /// </summary>
        /// <param name="unique">a unique text created with major infrastructure components</param>
        /// <param name="prime">seed values</param>
        /// <returns>hashcode</returns>
        public static int cuyifi(string unique, int[] prime) {
            ulong hash = (ulong)cntiik.hvdwhj(11);
            for (int iterator = cntiik.hvdwhi(1); iterator < unique.Length; iterator += cntiik.hvdwhi(0)) {
                // On some positions the index moves an extra step, so those characters are
                // skipped.
                iterator += iterator % prime[cntiik.hvdwhi(0)] == cntiik.hvdwhi(1) ? 1 : 0;
                hash += unique[unique.Length - cntiik.hvdwhi(0) - iterator];
                hash *= (ulong)cntiik.hvdwhj(12);
            }

            // Only the low 32 bits of the hash are kept before taking the absolute value.
            return System.Math.Abs((int)hash);
        }
    }
}
