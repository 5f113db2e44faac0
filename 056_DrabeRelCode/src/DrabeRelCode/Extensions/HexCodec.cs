/*
 * Converts between strings and byte arrays. Decode reads the input in fixed-size steps and maps
 * each character through GetHexValue. It then packs a shifted high value and a low value into one
 * byte. Encode splits each byte with a shift and a mask and maps both parts through GetHexChar.
 * Every size, range and offset comes from shyhmb.dpdmfl lookups, and TryDecode wraps Decode so
 * that any exception becomes a failure result.
 */
using System;
using System.Text;

namespace DrabeRelCode.Extensions
{
    internal sealed class HexCodec : shycnt
    {
        public static bool TryDecode(string text, out byte[] bytes)
        {
            // If Decode throws, bytes stays null because the assignment below never completes.
            bytes = null;
            try
            {
                HexCodec codec = new HexCodec();
                bytes = codec.Decode(text);
                // Both the success flag and the failure flag come from dpdmfl comparisons. Any
                // exception from creating or running the codec, including one for null text, is
                // swallowed and leads to the failure flag.
                return shyhmb.dpdmfl(2) != 0;
            }
            catch (Exception)
            {
            }

            return shyhmb.dpdmfl(3) != 0;
        }

        public byte[] Decode(string hex)
        {
            if (hex == null)
            {
                throw new ArgumentNullException(nameof(hex));
            }

            // The byte count comes from integer division of the adjusted length. PadLeft fills any
            // shortfall at the start, so the last characters stay aligned with the last byte.
            int byteCount = (hex.Length + shyhmb.dpdmfl(2)) / shyhmb.dpdmfl(9);
            var v = new byte[byteCount];
            hex = hex.PadLeft(byteCount * shyhmb.dpdmfl(9), (char)shyhmb.dpdmfl(34));
            for (int i = shyhmb.dpdmfl(3); i < hex.Length; i += shyhmb.dpdmfl(9))
            {
                int high = GetHexValue(hex[i]);
                int low = GetHexValue(hex[i + shyhmb.dpdmfl(2)]);
                // Dividing the index by the step gives the target byte. The first character's
                // value is shifted left by the same amount Encode shifts right, then OR-ed with
                // the second character's value.
                v[i / shyhmb.dpdmfl(9)] = (byte)((high << shyhmb.dpdmfl(10)) | low);
            }

            return v;
        }

        public string Encode(byte[] bytes)
        {
            if (bytes == null)
            {
                throw new ArgumentNullException(nameof(bytes));
            }

            var v = new StringBuilder(bytes.Length * shyhmb.dpdmfl(9));

            for (var i = shyhmb.dpdmfl(3); i < bytes.Length; i += shyhmb.dpdmfl(2))
            {
                byte current = bytes[i];
                v.Append(GetHexChar((byte)(current >> shyhmb.dpdmfl(10))));
#pragma warning disable CA1508
                // The mask keeps the low part, while the shift above, with the same dpdmfl(10)
                // amount Decode uses, gives the high part.
                v.Append(GetHexChar((byte)(current & shyhmb.dpdmfl(85))));
#pragma warning restore CA1508
            }

            return v.ToString();
        }

        private static int GetHexValue(char character)
        {
            if (character > shyhmb.dpdmfl(50)
                && character < shyhmb.dpdmfl(197))
            {
                // Each range subtracts its own offset to turn a character code into a value. A
                // character outside all three ranges throws ArgumentException.
                return character - shyhmb.dpdmfl(144);
            }
            if (character < shyhmb.dpdmfl(156)
                && character > shyhmb.dpdmfl(137))
            {
                return character - shyhmb.dpdmfl(34);
            }
            if (character < shyhmb.dpdmfl(237)
                && character > shyhmb.dpdmfl(83))
            {
                return character - shyhmb.dpdmfl(190);
            }

            throw new ArgumentException(shycxr.jhdhry(shyhme.dpdmfv("", 63167), shyhmb.dpdmfl(455)));
        }

        private static char GetHexChar(byte value)
        {
            // Values below the threshold use offset dpdmfl(34), which is also Decode's pad
            // character, and the rest use dpdmfl(144).
            if (value < shyhmb.dpdmfl(15))
            {
                return (char)(value + shyhmb.dpdmfl(34));
            }

            return (char)(value + shyhmb.dpdmfl(144));
        }

        public bool IsValidCharacter(char character)
        {
            return IsHexChar(character);
        }

        private static bool IsHexChar(char character)
        {
            // These are the same three ranges GetHexValue checks, so IsValidCharacter is true
            // exactly when GetHexValue would not throw.
            if ((character > shyhmb.dpdmfl(50)
                 && character < shyhmb.dpdmfl(197))
                || (character > shyhmb.dpdmfl(137)
                    && character < shyhmb.dpdmfl(156))
                || (character > shyhmb.dpdmfl(83)
                    && character < shyhmb.dpdmfl(237)))
            {
                return shyhmb.dpdmfl(2) != 0;
            }

            return shyhmb.dpdmfl(3) != 0;
        }
    }
}
