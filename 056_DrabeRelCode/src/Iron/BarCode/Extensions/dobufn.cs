/*
 * Holds several string hash functions. Each one runs a multiply-and-add loop over the input's
 * characters in an unsigned 64-bit accumulator that wraps on overflow, with seeds and multipliers
 * read from dobuln.cqlxaq. Most of them encode the hash's 8 bytes, in machine byte order, through
 * dobufk.mcyniw with padding, append a fixed string and cut a fixed-length substring. xcxlks and
 * xcxlkt format the number with a format string instead, and xcxlkw returns an int. The salted
 * variants mix salt entries into the seed or into each step, so the same input hashes differently
 * for each salt.
 */
using System;
namespace Iron.BarCode.Extensions
{
    internal static class dobufn
    {
        public static string xcxlkq(string input, int[] salt)
        {
            ulong hash = (ulong)dobuln.cqlxaq(0);
            for (int i = dobuln.cqlxap(1); i < input.Length; i = i + dobuln.cqlxap(0))
            {
                hash += (ulong)input[i];
                hash *= (ulong)dobuln.cqlxaq(1);
            }
            return (dobufk.mcyniw(BitConverter.GetBytes(hash ^ (ulong)salt[dobuln.cqlxap(0)]), dobuln.cqlxap(1) != 0) + dobulm.cqlxam(60134)).Substring(dobuln.cqlxap(1), dobuln.cqlxap(46));
        }
        /// <summary>
        /// Walks the input from its last character to its first, so its result differs from a
        /// forward hash of the same text. dobuff, dobufg and dobufh use it for their checksums, so
        /// changing its seed, multiplier or appended text makes every saved checksum stop matching.
        /// </summary>
        public static string xcxlkr(string input)
        {
            ulong hash = (ulong)dobuln.cqlxaq(2);
            for (int i = dobuln.cqlxap(1); i < input.Length; i = i + dobuln.cqlxap(0))
            {
                hash += (ulong)input[input.Length - dobuln.cqlxap(0) - i];
                hash *= (ulong)dobuln.cqlxaq(3);
            }
            return (dobufk.mcyniw(BitConverter.GetBytes(hash), dobuln.cqlxap(1) != 0) + dobulm.cqlxam(60152)).Substring(dobuln.cqlxap(1), dobuln.cqlxap(46));
        }
        public static string xcxlks(string input)
        {
            ulong hash = (ulong)dobuln.cqlxaq(4);
            for (int i = dobuln.cqlxap(1); i < input.Length; i = i + dobuln.cqlxap(0))
            {
                hash += (ulong)input[i];
                hash *= (ulong)dobuln.cqlxaq(5);
            }
            return (hash.ToString(dobulm.cqlxam(60115)) + dobulm.cqlxam(62758)).Substring(dobuln.cqlxap(1), dobuln.cqlxap(69));
        }
        public static string xcxlkt(string input, int[] salt)
        {
            // Adding a salt entry to the seed gives each salt its own starting value.
            ulong hash = (ulong)dobuln.cqlxaq(6) + (ulong)salt[dobuln.cqlxap(4)];
            for (int i = dobuln.cqlxap(1); i < input.Length; i = i + dobuln.cqlxap(0))
            {
                hash += (ulong)input[i];
                hash *= (ulong)dobuln.cqlxaq(7);
            }
            return (hash.ToString(dobulm.cqlxam(62771)) + dobulm.cqlxam(62773)).Substring(dobuln.cqlxap(1), dobuln.cqlxap(19));
        }
        public static string xcxlku(string input, int[] salt)
        {
            ulong hash = (ulong)dobuln.cqlxaq(8);
            for (int i = dobuln.cqlxap(1); i < input.Length; i = i + dobuln.cqlxap(0))
            {
                hash += (ulong)salt[dobuln.cqlxap(1)];
                hash += (ulong)input[i];
                hash *= (ulong)dobuln.cqlxaq(9);
            }
            return (dobufk.mcyniw(BitConverter.GetBytes(hash), dobuln.cqlxap(1) != 0) + dobulm.cqlxam(62780)).Substring(dobuln.cqlxap(1), dobuln.cqlxap(46));
        }
        public static string xcxlkv(string input, int[] salt)
        {
            // Unsigned subtraction wraps around instead of going negative when the second salt
            // entry is larger.
            ulong hash = (ulong)dobuln.cqlxaq(6) + (ulong)salt[dobuln.cqlxap(4)] - (ulong)salt[dobuln.cqlxap(1)];
            for (int i = dobuln.cqlxap(1); i < input.Length; i = i + dobuln.cqlxap(0))
            {
                hash += (ulong)input[i];
                hash *= (ulong)dobuln.cqlxaq(10);
            }
            return (dobufk.mcyniw(BitConverter.GetBytes(hash), dobuln.cqlxap(1) != 0) + dobulm.cqlxam(62739)).Substring(dobuln.cqlxap(1), dobuln.cqlxap(46));
        }
        public static int xcxlkw(string input, int[] salt)
        {
            ulong hash = (ulong)dobuln.cqlxaq(11);
            for (int i = dobuln.cqlxap(1); i < input.Length; i = i + dobuln.cqlxap(0))
            {
                // The index moves an extra step whenever it meets a remainder condition against a
                // salt entry, so some characters are skipped, and reading from the end walks the
                // input backwards.
                i += ((i % salt[dobuln.cqlxap(0)] == dobuln.cqlxap(1)) ? dobuln.cqlxap(0) : dobuln.cqlxap(1));
                hash += (ulong)input[input.Length - dobuln.cqlxap(0) - i];
                hash *= (ulong)dobuln.cqlxaq(12);
            }
            // Keeps the low 32 bits of the hash as an int and makes the value non-negative;
            // Math.Abs throws OverflowException if those bits equal int.MinValue.
            return Math.Abs((int)hash);
        }
    }
}
