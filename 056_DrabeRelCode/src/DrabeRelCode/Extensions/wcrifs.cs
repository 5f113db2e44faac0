using System;
using System.Linq;
using System.Text;

namespace DrabeRelCode.Extensions
{
    sealed class wcrifs : wcrikx
    {
        private const int CHARS_PER_BYTE = 2;

        private const char PAD_CHAR = 'A';

        // <summary>Tries to convert a Base32 string to a byte array.</summary>
        // <param name="stringToDecode">String to convert from Base32.</param>
        // <param name="result">The decoded bytes, or null when the string could not be decoded.</param>
        // <returns>True when the string was decoded.</returns>
        public static bool TryFromBase32String(string stringToDecode, out byte[] result)
        {
            result = null;

            try
            {
                var
                    converter = new wcrifs();

                result = converter.FromBase32String(stringToDecode);

                return true;
            }
            catch (Exception)
            {
            }

            return false;
        }

        // <summary>Converts a Base32 string to a byte array.</summary>
        // <param name="stringToDecode">String to convert from Base32.</param>
        // <returns>A byte array representing the supplied Base32 string.</returns>
        // <exception cref="ArgumentNullException">stringToDecode must be a valid string.</exception>
        public byte[] FromBase32String(string stringToDecode)
        {
            if (stringToDecode == null)
            {
                throw new ArgumentNullException("stringToDecode");
            }

            var
                length = (stringToDecode.Length + CHARS_PER_BYTE - 1) / CHARS_PER_BYTE;

            var
                returnArray = new byte[length];

            stringToDecode = stringToDecode.PadLeft(length * CHARS_PER_BYTE, PAD_CHAR);

            for (var
                i = 0; i < stringToDecode.Length; i += CHARS_PER_BYTE)
            {
                int
                    byte1 = GetValue(stringToDecode[i]),
                    byte2 = GetValue(stringToDecode[i + 1]);

                returnArray[i / CHARS_PER_BYTE] = (byte)((byte1 << 5) | byte2);
            }

            return returnArray;
        }

        // <summary>
        // Converts a byte array to a Base32 string
        // </summary>
        // <param name="bytesToConvert">
        // An array of one or more byte-sized integers to convert from.
        // </param>
        // <returns>A Base-32 string.</returns>
        // <exception cref="ArgumentNullException">
        // bytesToConvert must be a valid array.
        // </exception>
        public string ToBase32String(byte[] bytesToConvert)
        {
            if (bytesToConvert == null)
            {
                throw new ArgumentNullException("bytesToConvert");
            }

            var
                returnString = new StringBuilder(bytesToConvert.Length * CHARS_PER_BYTE);

            for (var
                i = 0; i < bytesToConvert.Length; i++)
            {
                byte
                    bytes = bytesToConvert[i];

                returnString.Append(ToChar((byte)(bytes & 0x1f)));
                returnString.Append(ToChar((byte)(bytes >> 5)));
            }

            return returnString.ToString();
        }

        public bool IsBase32String(char character)
        {
            return IsBase32R(character);
        }

        private static int GetValue(char inputCharacter)
        {
            int
                characterValue = inputCharacter;

            if (characterValue >= 0x61)
            {
                if (characterValue < 0x7b)
                {
                    return characterValue - 97;
                }
            }
            else if (characterValue >= 65 && characterValue <= 90)
            {
                return characterValue - 65;
            }

            if (characterValue >= 50 && characterValue <= 55)
            {
                return characterValue - 24;
            }

            throw new ArgumentException(
                "inputCharacter is not a valid Base32 character.");
        }

        private static char ToChar(byte inputValue)
        {
            if (inputValue < 26)
            {
                return (char)(inputValue + 65);
            }
            else
            {
                return (char)(inputValue + 24);
            }
        }

        private static bool IsBase32R(char symbol)
        {
            if (symbol >= 0x61 && symbol < 0x7b)
            {
                return true;
            }

            if (symbol >= 65 && symbol <= 90)
            {
                return true;
            }

            if (symbol >= 50 && symbol <= 55)
            {
                return true;
            }

            return false;
        }
    }
}
