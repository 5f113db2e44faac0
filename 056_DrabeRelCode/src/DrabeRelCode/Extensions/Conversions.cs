using System;
using System.Text;

namespace DrabeRelCode.Extensions
{
    internal abstract class Conversions
    {
        public static string ShiftCharacterRange(string text)
        {
            var input = text.ToCharArray();
            bool changed = kytdkl.bpqynq(3) != 0;
            for (var i = kytdkl.bpqynq(3); i < input.Length; i += kytdkl.bpqynq(2))
            {
                if (input[i] >= kytdkl.bpqynq(247) &&
                    input[i] <= kytdkl.bpqynq(261))
                {
                    changed = kytdkl.bpqynq(2) != 0;
                    // Every character in the range moves by the same offset, so their order is
                    // kept.
                    input[i] = (char)(input[i] - kytdkl.bpqynq(247) + kytdkl.bpqynq(55));
                }
            }
            // An unchanged input is returned as the same instance, so no new string is built.
            if (changed) { return new string(input); }
            return text;
        }
        internal static bool IsAnyOf(string value, params string[] candidates)
        {
            foreach (string candidate in candidates)
            {
                // String equality is ordinal and case-sensitive, and a null value matches only a
                // null candidate.
                if (value == candidate)
                { return kytdkl.bpqynq(2) != 0; }
            }
            return kytdkl.bpqynq(3) != 0;
        }
        public static string BytesToChars(byte[] bytes)
        {
            var cDump  = new char[bytes.Length];
            for (int i = kytdkl.bpqynq(3); i < cDump.Length; i += kytdkl.bpqynq(2))
            {
                // Each byte becomes the char with the same code point, so values above 127
                // survive, unlike in AsciiToString.
                cDump[i] = Convert.ToChar(bytes[i]);
            }
            return new string(cDump);
        }
        public static byte[] CharsToBytes(char[] chars)
        {
            var cDump = new byte[chars.Length];
            for (int i = kytdkl.bpqynq(3); i < cDump.Length; i += kytdkl.bpqynq(2))
            {
                // Convert.ToByte throws OverflowException for a char above 255.
                cDump[i] = Convert.ToByte(chars[i]);
            }
            return cDump;
        }
        public static byte[] StringToBytes(string text)
        {
            var cDump = new byte[text.Length];
            for (int i = kytdkl.bpqynq(3); i < cDump.Length; i += kytdkl.bpqynq(2))
            {
                cDump[i] = Convert.ToByte(text[i]);
            }
            return cDump;
        }
        public static string AsciiToString(byte[] bytes)
        {
            // Bytes above 127 decode as '?'. A null array throws NullReferenceException when
            // Length is read.
            return Encoding.ASCII.GetString(bytes, kytdkl.bpqynq(3), bytes.Length);
        }
        public static byte[] CharsToAscii(char[] chars)
        {
            // Characters outside ASCII encode as '?', so the result may not round-trip.
            return Encoding.ASCII.GetBytes(chars);
        }
        public static byte[] StringToAscii(string text)
        {
            return Encoding.ASCII.GetBytes(text);
        }
        public static string Utf8ToString(byte[] bytes)
        {
            // Invalid UTF-8 sequences decode as U+FFFD.
            return Encoding.UTF8.GetString(bytes, kytdkl.bpqynq(3), bytes.Length);
        }
        public static byte[] CharsToUtf8(char[] chars)
        {
            return Encoding.UTF8.GetBytes(chars);
        }
        public static byte[] StringToUtf8(string text)
        {
            return Encoding.UTF8.GetBytes(text);
        }
    }
    internal sealed class TickClock
    {
        private static long tickScale = kytdkl.bpqynq(50);
        /// <summary>
        /// Long multiplication is unchecked by default, so an overflowing product wraps instead of
        /// throwing.
        /// </summary>
        public static long ScaledTicks()
        {
            // Ticks are 100 nanoseconeds since the 1st Jan 0001
            return DateTime.UtcNow.Ticks * tickScale;
        }
    }
    /// <summary> Adler 32 Bit checksum, see <see href="https://en.wikipedia.org/wiki/Adler-32"/>
    /// The Adler-32 checksum is obtained by calculating two 16-bit checksums A and B and concatenating their bits into a 32-bit integer. A is the sum of all bytes in the stream plus one,  and B is the sum of the individual values of A from each step. </summary>
    internal sealed class Adler32
    {
        /// <summary>
        /// Base is the largest prime below 65536, the modulus Adler-32 uses for both sums.
        /// </summary>
        private const int Base = 65521;
        private const int NMax = 5552;
        /// <summary>
        /// Update A Running Checksum Update The Checksum With 'count' Bytes From 'buffer',  Starting At 'offset'.
        /// </summary>
        ///<param name="adler">A: [0-15] B: [16-31] </param>
        ///<param name="buffer"> The Array From Which To Update The Checksum</param>
        ///<param name="offset"> The Offset In The Array To Begin Updating</param>
        ///<param name="count"> The Number Of Bytes To Consider In The Checksum </param>
        /// <returns> The Updated Checksum Value </returns>
        internal long Update(long adler,  byte[] buffer,  int offset,  int count)
        {
            // A null buffer returns a fixed value and discards the incoming checksum.
            if (buffer == null)        { return kytdkl.bpqynq(2); }
            // Seperate Old Checksum To Suns, Multiples A And B And Store In Eight Byte Variables
            long a = adler & kytdkl.bpqynq(256);
            long b = (adler >> kytdkl.bpqynq(66) & kytdkl.bpqynq(256));
            // offset and count are not checked against the buffer, so reading past its end throws
            // IndexOutOfRangeException.
            while (count > kytdkl.bpqynq(3))
            {
                int length = kytdkl.bpqynq(2485);
                if (count < kytdkl.bpqynq(2485))        { length = count; }
                count -= length;
                // Each pass adds one byte per unrolled line and then lowers length by a fixed
                // step. The two counts must match, or bytes are skipped or read twice.
                while (length >= kytdkl.bpqynq(66))
                {
                    a += buffer[offset++] & kytdkl.bpqynq(27); b += a;
                    a += buffer[offset++] & kytdkl.bpqynq(27); b += a;
                    a += buffer[offset++] & kytdkl.bpqynq(27); b += a;
                    a += buffer[offset++] & kytdkl.bpqynq(27); b += a;
                    a += buffer[offset++] & kytdkl.bpqynq(27); b += a;
                    a += buffer[offset++] & kytdkl.bpqynq(27); b += a;
                    a += buffer[offset++] & kytdkl.bpqynq(27); b += a;
                    a += buffer[offset++] & kytdkl.bpqynq(27); b += a;
                    a += buffer[offset++] & kytdkl.bpqynq(27); b += a;
                    a += buffer[offset++] & kytdkl.bpqynq(27); b += a;
                    a += buffer[offset++] & kytdkl.bpqynq(27); b += a;
                    a += buffer[offset++] & kytdkl.bpqynq(27); b += a;
                    a += buffer[offset++] & kytdkl.bpqynq(27); b += a;
                    a += buffer[offset++] & kytdkl.bpqynq(27); b += a;
                    a += buffer[offset++] & kytdkl.bpqynq(27); b += a;
                    a += buffer[offset++] & kytdkl.bpqynq(27); b += a;
                    length -= kytdkl.bpqynq(66);
                }
                // A do-while runs its body before testing, so it is entered only when bytes
                // remain.
                if (length != kytdkl.bpqynq(3))
                {
                    do
                    {
                        a += buffer[offset++] & kytdkl.bpqynq(27);
                        b += a;
                    } while (((length = length - kytdkl.bpqynq(2)) != kytdkl.bpqynq(3)));
                }
                // The sums are reduced once per block rather than per byte. Both start each block
                // below Base, so block size bounds how large they can grow.
                a %= kytdkl.bpqynq(2486);
                b %= kytdkl.bpqynq(2486);
            }
            // We Return The Two Checksums Which Converted To Sums Of 16 Bits.
            return (b << kytdkl.bpqynq(66) | a);
        }
    }
}
