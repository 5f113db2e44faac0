/*
 * Converts byte arrays to and from a Base32 text form that packs bits least-significant first,
 * mapping 5-bit values 0–25 to 'A'–'Z' and 26–31 to '2'–'7'. The encoder walks the input with a
 * bit offset and emits one character per 5 bits, with no padding. The decoder gathers 5-bit values
 * into an integer buffer and takes 8 bits at a time. Decoding also accepts lowercase letters, and
 * fdanei and jlgwiu report whether characters fall in that accepted set.
 */
using System;
using System.Text;

namespace DrabeRelCode.Extensions
{
	/// <summary>
	/// Base32 Encoding Schema.
	/// </summary>
	internal sealed class upnmji : upnmjk
	{
		public static bool fdanei(string text)
		{
			if (text == null)
			{
				throw new ArgumentNullException(upnmti.vjwmtr(upnrhr.qvqupl("", 59067), upnrho.qvqupb(1384)));
			}
			for (int i = 0; i < text.Length; i++)
			{
				if (!IsValidChar(text[i]))
				{
					return false;
				}
			}
			return true;
		}

		public string jlgwit(byte[] data)
		{
			if (data == null)
			{
				throw new ArgumentNullException(upnmti.vjwmtr(upnrhr.qvqupl("", 62904), upnrho.qvqupb(1385)));
			}
			StringBuilder builder = new StringBuilder();
			// bitPosition marks where the next 5-bit group ends, counted from bit 0 of
			// data[index]; a value above 8 means the group runs into the next byte.
			int bitPosition = 5;
			int index = 0;
			while (index < data.Length)
			{
				byte value;
				if (bitPosition > 8)
				{
					// Example: for the single byte 0xFF, the first pass emits 31 ('7') and this
					// pass emits the top three bits, 7 ('H'), giving "7H"; with no next byte the
					// missing high bits stay zero.
					value = (byte)(data[index++] >> (bitPosition - 5));
					if (index != data.Length)
					{
						value = (byte)((byte)(data[index] << (16 - bitPosition)) >> 3 | value);
					}
					bitPosition -= 3;
				}
				else if (bitPosition == 8)
				{
					value = (byte)(data[index++] >> 3);
					bitPosition -= 3;
				}
				else
				{
					value = (byte)((byte)(data[index] << (8 - bitPosition)) >> 3);
					bitPosition += 5;
				}
				builder.Append(ValueToChar(value));
			}
			return builder.ToString();
		}

		public byte[] jlgwis(string text)
		{
			if (text == null)
			{
				throw new ArgumentNullException(upnmti.vjwmtr(upnrhr.qvqupl("", 63550), upnrho.qvqupb(1386)));
			}
			// The output length rounds down, so bits in the final character that do not fill a
			// whole byte are dropped.
			byte[] result = new byte[text.Length * 5 / 8];
			if (text.Length < 3)
			{
				if (text.Length == 2)
				{
					// Two characters give ten bits and the byte cast keeps the low eight, so "7H"
					// decodes back to 0xFF.
					result[0] = (byte)(CharToValue(text[0]) | CharToValue(text[1]) << 5);
				}
				else if (text.Length == 1)
				{
					result[0] = (byte)CharToValue(text[0]);
				}
				return result;
			}
			int buffer = CharToValue(text[0]) | CharToValue(text[1]) << 5;
			int bitsInBuffer = 10;
			int charIndex = 2;
			for (int i = 0; i < result.Length; i++)
			{
				result[i] = (byte)buffer;
				buffer >>= 8;
				bitsInBuffer -= 8;
				// Refills until at least eight bits are held or the text runs out.
				while (bitsInBuffer < 8 && charIndex < text.Length)
				{
					buffer |= CharToValue(text[charIndex++]) << bitsInBuffer;
					bitsInBuffer += 5;
				}
			}
			return result;
		}

		public bool jlgwiu(char character)
		{
			return IsValidChar(character);
		}

		private static int CharToValue(char character)
		{
			// Uppercase letters map to 0–25, the digits '2'–'7' map to 26–31, and lowercase
			// letters map to the same 0–25 as uppercase; any other character throws.
			int value = character;
			if (value > 64 && value < 91)
			{
				return value - 65;
			}
			if (value < 56 && value > 49)
			{
				return value - 24;
			}
			if (value < 123 && value > 96)
			{
				return value - 97;
			}
			throw new ArgumentException(upnmti.vjwmtr(upnrhr.qvqupl("", 61971), upnrho.qvqupb(1387)));
		}

		private static char ValueToChar(byte value)
		{
			if (value < 26)
			{
				return (char)(value + 65);
			}
			if (value < 32)
			{
				return (char)(value + 24);
			}
			throw new ArgumentException(upnmti.vjwmtr(upnrhr.qvqupl("", 63632), upnrho.qvqupb(1388)));
		}

		private static bool IsValidChar(char character)
		{
			if (character < 91 && character > 64)
			{
				return true;
			}
			if (character < 56 && character > 49)
			{
				return true;
			}
			if (character < 123 && character > 96)
			{
				return true;
			}
			return false;
		}
	}
}
