/*
 * Converts bytes to Base64 text and back; the encoding path passes its text to another routine and
 * returns that routine's bytes.
 */
using System;

namespace DrabeRelCode.Extensions {
    internal sealed class Base64Helper {
        // Constructors
        private Base64Helper() {
        }

        // Methods
        public static byte[] EncodeAndProcess(byte[] data) {
            string encoded = Convert.ToBase64String(data, wcrmye.sqfrgc(3), data.Length);
            return wcrini.unihfs(encoded);
        }

        public static byte[] DecodeBase64(string text) {
            // Throws FormatException when the text is not valid Base64.
            return Convert.FromBase64String(text);
        }
    }
}
