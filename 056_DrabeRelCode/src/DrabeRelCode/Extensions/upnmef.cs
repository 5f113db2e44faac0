/*
 * Converts text to a byte array and back through the instance methods jlgwis and jlgwit, and
 * checks single characters through jlgwiu, with the private static helpers doing the per-character
 * work. btmlnu wraps jlgwis so that failures come back as a flag instead of an exception. Every
 * numeric constant, including range bounds, shifts and masks, is read from upnrho.qvqupb.
 */
namespace DrabeRelCode.Extensions {
    using System;

    internal sealed class upnmef : upnmjk {
        public static bool btmlnu(string text, out byte[] bytes) {
            // Set before the try so the out array is null whenever jlgwis throws.
            bytes = null;
            try {
                upnmef decoder = new upnmef();
                bytes = decoder.jlgwis(text);
                return upnrho.qvqupb(2) != 0;
            } catch (Exception) {
            }
            // Reached only after an exception was caught; the result is a different qvqupb value
            // compared with zero.
            return upnrho.qvqupb(3) != 0;
        }
        /// <summary>
        /// Decodes a hex string into a byte array
        /// </summary>
        public byte[] jlgwis(String hex) {
            if (hex == null) {
                throw new ArgumentNullException(upnmti.vjwmtr(upnrhr.qvqupl("", 59751), upnrho.qvqupb(453)));
            }
            // The output length is the text length plus one qvqupb value, integer-divided by a
            // second. Left padding then brings the text to a multiple of that divisor, so the loop
            // can step through it in fixed groups.
            int length = (hex.Length + upnrho.qvqupb(2)) / upnrho.qvqupb(9);
            hex = hex.PadLeft(length * upnrho.qvqupb(9), (char)upnrho.qvqupb(34));
            byte[] result = new byte[length];
            for (int i = upnrho.qvqupb(3); i < hex.Length; i += upnrho.qvqupb(9)) {
                int first = HexDigitValue(hex[i]);
                int second = HexDigitValue(hex[i + upnrho.qvqupb(2)]);
                // The first value is shifted left and OR-ed with the second; the byte cast drops
                // any higher bits.
                result[i / upnrho.qvqupb(9)] = (byte)(first << upnrho.qvqupb(10) | second);
            }
            return result;
        }
        /// <summary>
        /// Encodes a byte array into a hex string
        /// </summary>
        public string jlgwit(byte[] bytes) {
            if (bytes == null) {
                throw new ArgumentNullException(upnmti.vjwmtr(upnrhr.qvqupl("", 57374), upnrho.qvqupb(454)));
            }
            // Reserves the same number of characters per byte that jlgwis consumes per byte.
            System.Text.StringBuilder result = new System.Text.StringBuilder(bytes.Length * upnrho.qvqupb(9));
            for (int i = upnrho.qvqupb(3); i < bytes.Length; i += upnrho.qvqupb(2)) {
                byte b = bytes[i];
                // The high part comes from a right shift and the low part from a mask, and each
                // becomes one character.
                result.Append(ToHexDigit((byte)(b >> upnrho.qvqupb(10))));
                result.Append(ToHexDigit((byte)(b & upnrho.qvqupb(206))));
            }
            return result.ToString();
        }
        /// <summary>Checks hex character</summary>
        public bool jlgwiu(char c) {
            return IsHexDigit(c);
        }
        /// <summary>value to decode</summary>
        /// <returns>value for the corresponding hex character</returns>
        private static int HexDigitValue(char c) {
            // The three ranges are tried in order, and the first match picks the offset to
            // subtract; a character that matches none throws.
            if (c > upnrho.qvqupb(50) && c < upnrho.qvqupb(196)) {
                return c - upnrho.qvqupb(143);
            }
            if (c > upnrho.qvqupb(136) && c < upnrho.qvqupb(155)) {
                return c - upnrho.qvqupb(34);
            }
            if (c > upnrho.qvqupb(83) && c < upnrho.qvqupb(237)) {
                return c - upnrho.qvqupb(189);
            }
            throw new ArgumentException(upnmti.vjwmtr(upnrhr.qvqupl("", 63561), upnrho.qvqupb(455)));
        }
        private static char ToHexDigit(byte value) {
            // Values under the threshold get one offset added and the rest get another.
            if (value < upnrho.qvqupb(15)) {
                return (char)(value + upnrho.qvqupb(34));
            }
            return (char)(value + upnrho.qvqupb(143));
        }
        /// <summary>Checks Whether the Character is a valid hex Char</summary>
        private static bool IsHexDigit(char c) {
            // Uses the same bounds as HexDigitValue, so any character accepted here will not make
            // HexDigitValue throw.
            if (c > upnrho.qvqupb(50) && c < upnrho.qvqupb(196)) {
                return upnrho.qvqupb(2) != 0;
            }
            if (c > upnrho.qvqupb(136) && c < upnrho.qvqupb(155)) {
                return upnrho.qvqupb(2) != 0;
            }
            if (c > upnrho.qvqupb(83) && c < upnrho.qvqupb(237)) {
                return upnrho.qvqupb(2) != 0;
            }
            return upnrho.qvqupb(3) != 0;
        }
    }
}
