/*
 * Holds the public key bytes, decoded once from an embedded string in the static constructor.
 * Candidates returns that same array instance.
 */
using System;

namespace Iron.BarCode.Extensions
{
    internal static class EmbeddedPublicKey
    {
        private static readonly byte[][] Keys;

        public static byte[][] Candidates => Keys;

        private static byte[] ParseHex(string hex)
        {
            // A string of the wrong length throws InvalidOperationException before any byte is
            // parsed. Convert.ToByte throws FormatException on an invalid substring.
            if (hex.Length != orrbkn.jcomog(29)) throw new InvalidOperationException(orrbkm.jcomod(602) + string.Format(orrbkm.jcomod(543), orrbkn.jcomog(29)) + string.Format(orrbkm.jcomod(731), orrbkn.jcomog(18), hex.Length));
            var bytes = new byte[hex.Length / orrbkn.jcomog(0)];
            for (var i = orrbkn.jcomog(1); i < bytes.Length; i += orrbkn.jcomog(2)) bytes[i] = Convert.ToByte(hex.Substring(i * orrbkn.jcomog(0), orrbkn.jcomog(0)), orrbkn.jcomog(21));
            return bytes;
        }

        static EmbeddedPublicKey()
        {
            var keys = new byte[orrbkn.jcomog(2)][];
            keys[orrbkn.jcomog(1)] = ParseHex(orrbkm.jcomod(645));
            Keys = keys;
        }
    }
}
