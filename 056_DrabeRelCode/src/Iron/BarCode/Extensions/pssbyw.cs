/*
 * Derives short fingerprint strings and one integer from text by running multiply-accumulate
 * hashes over its characters. Each method has its own start value and multiplier from
 * psscfa.kwbmiu, and most also mix in entries of a caller-supplied seeds array. Four of the string
 * methods turn the 64-bit hash into bytes with BitConverter, format them with pssbyt.trqsgm,
 * append a psscez.kwbmiq string and cut a fixed-length piece. Two others format the ulong with
 * ToString instead. The methods share no state, so they can be called in any order.
 */
using System;

namespace Iron.BarCode.Extensions
{
    internal static class pssbyw
    {
        /// <summary>
        /// Each character is added to the running ulong and the sum is multiplied, so overflow
        /// wraps silently in unchecked context. The final hash is XORed with one seed, so seeds
        /// must be long enough to hold that index or indexing throws.
        /// </summary>
        public static string kcjaqx(string text, int[] seeds)
        {
            ulong hash = (ulong)psscfa.kwbmiu(0);

            for (int index = psscfa.kwbmit(1); index < text.Length; index += psscfa.kwbmit(0))
            {
                hash += text[index];
                hash *= (ulong)psscfa.kwbmiu(1);
            }

            // The suffix is appended before Substring, and Substring throws
            // ArgumentOutOfRangeException if the combined string is shorter than the requested
            // range.
            return (pssbyt.trqsgm(BitConverter.GetBytes(hash ^ (ulong)seeds[psscfa.kwbmit(0)]), psscfa.kwbmit(1) != 0) +
                    psscez.kwbmiq(7423)).Substring(psscfa.kwbmit(1), psscfa.kwbmit(72));
        }

        public static string kcjaqy(string text)
        {
            ulong hash = (ulong)psscfa.kwbmiu(2);
            for (int index = psscfa.kwbmit(1); index < text.Length; index += psscfa.kwbmit(0))
            {
                // Characters are read mirrored from the end of the text, so reversing the input
                // changes the result.
                hash += text[text.Length - psscfa.kwbmit(0) - index];
                hash *= (ulong)psscfa.kwbmiu(3);
            }

            return (pssbyt.trqsgm(BitConverter.GetBytes(hash), psscfa.kwbmit(1) != 0) +
                    psscez.kwbmiq(7416)).Substring(psscfa.kwbmit(1), psscfa.kwbmit(72));
        }

        public static string kcjaqz(string text)
        {
            ulong hash = (ulong)psscfa.kwbmiu(4);
            for (int index = psscfa.kwbmit(1); index < text.Length; index += psscfa.kwbmit(0))
            {
                hash += text[index];
                hash *= (ulong)psscfa.kwbmiu(5);
            }

            return (hash.ToString(psscez.kwbmiq(7408)) +
                    psscez.kwbmiq(7406)).Substring(psscfa.kwbmit(1), psscfa.kwbmit(74));
        }

        public static string kcjara(string text, int[] seeds)
        {
            ulong hash = (ulong)psscfa.kwbmiu(6) + (ulong)seeds[psscfa.kwbmit(4)];

            for (int index = psscfa.kwbmit(1); index < text.Length; index += psscfa.kwbmit(0))
            {
                hash += text[index];
                hash *= (ulong)psscfa.kwbmiu(7);
            }

            return (hash.ToString(psscez.kwbmiq(7395)) +
                    psscez.kwbmiq(7393)).Substring(psscfa.kwbmit(1), psscfa.kwbmit(19));
        }

        public static string kcjarb(string text, int[] seeds)
        {
            ulong hash = (ulong)psscfa.kwbmiu(8);

            for (int index = psscfa.kwbmit(1); index < text.Length; index += psscfa.kwbmit(0))
            {
                // The seed is added on every iteration rather than once, so its effect grows with
                // the text length.
                hash += (ulong)seeds[psscfa.kwbmit(1)];
                hash += text[index];
                hash *= (ulong)psscfa.kwbmiu(9);
            }

            return (pssbyt.trqsgm(BitConverter.GetBytes(hash), psscfa.kwbmit(1) != 0) +
                    psscez.kwbmiq(7320)).Substring(psscfa.kwbmit(1), psscfa.kwbmit(72));
        }

        public static string kcjarc(string text, int[] seeds)
        {
            // Subtracting a seed larger than the sum wraps around in ulong arithmetic instead of
            // going negative.
            ulong hash = (ulong)psscfa.kwbmiu(6) + (ulong)seeds[psscfa.kwbmit(4)] -
                            (ulong)seeds[psscfa.kwbmit(1)];

            for (int index = psscfa.kwbmit(1); index < text.Length; index += psscfa.kwbmit(0))
            {
                hash += text[index];
                hash *= (ulong)psscfa.kwbmiu(10);
            }

            return (pssbyt.trqsgm(BitConverter.GetBytes(hash), psscfa.kwbmit(1) != 0) +
                    psscez.kwbmiq(7255)).Substring(psscfa.kwbmit(1), psscfa.kwbmit(72));
        }

        public static int kcjard(string text, int[] seeds)
        {
            ulong hash = (ulong)psscfa.kwbmiu(11);
            for (int index = psscfa.kwbmit(1); index < text.Length; index += psscfa.kwbmit(0))
            {
                // When index modulo the seed matches, index is bumped by one more, which skips a
                // character. A seed of zero makes the modulo throw DivideByZeroException.
                index += index % seeds[psscfa.kwbmit(0)] == psscfa.kwbmit(1) ? 1 : 0;
                hash += text[text.Length - psscfa.kwbmit(0) - index];
                hash *= (ulong)psscfa.kwbmiu(12);
            }

            // The cast keeps only the low 32 bits of the hash before the absolute value is taken.
            return Math.Abs((int)hash);
        }
    }
}
