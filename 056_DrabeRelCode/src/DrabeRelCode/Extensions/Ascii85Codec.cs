using System;
using System.Text;
using System.IO;

namespace DrabeRelCode.Extensions
{
	//
	// Encodes binary data as Ascii85 text and decodes it back.
	//
	internal sealed class Ascii85Codec : upnmjk
	{
		// Place values of the five characters of an encoded group
		private static readonly uint[] powersOf85;

		// Returns true if every character of the text belongs to the Ascii85 alphabet
		public static bool IsValidEncoding(string contents)
		{
			if (contents == null)
			{
				throw new System.ArgumentNullException("upnmjh_Must not be NULL");
			}

			for (int i = 0; i < contents.Length; i++)
			{
				if (!IsAscii85Char(contents[i]))
				{
					return false;
				}
			}

			return true;
		}

		//
		// Packs every four bytes into one group of five characters;
		// a group of four zero bytes becomes 'z'.
		//
		public string Encode(byte[] contents)
		{
			if (contents == null)
			{
				throw new System.ArgumentNullException("upnmjh_Must not be NULL");
			}

			StringBuilder result = new StringBuilder(contents.Length * 5 / 4);
			int count = 0;
			uint tuple = 0;

			foreach (byte b in contents)
			{
				tuple |= (uint)b << (24 - count * 8);
				count++;

				if (count == 4)
				{
					if (tuple == 0)
					{
						result.Append('z');
					}
					else
					{
						EncodeBlock(result, tuple, 0);
					}

					count = 0;
					tuple = 0;
				}
			}

			// Partial last group
			if (count > 0)
			{
				EncodeBlock(result, tuple, 4 - count);
			}

			return result.ToString();
		}

		public byte[] Decode(string contents)
		{
			if (contents == null)
			{
				throw new System.ArgumentNullException("upnmjh_Must not be NULL");
			}

			using (MemoryStream output = new MemoryStream(contents.Length * 4 / 5))
			{
				int count = 0;
				uint tuple = 0;

				foreach (char c in contents)
				{
					if (c == 'z' && count == 0)
					{
						WriteBlock(output, tuple, 0);
						continue;
					}

					if (c < '!' || c > 'u')
					{
						throw new System.FormatException("Invalid character in input");
					}

					try
					{
						tuple = checked(tuple + (uint)((long)powersOf85[count] * (c - '!')));
					}
					catch (System.OverflowException ex)
					{
						throw new System.FormatException("Decode error while converting varlen int", ex);
					}

					count++;

					if (count == 5)
					{
						WriteBlock(output, tuple, 0);
						count = 0;
						tuple = 0;
					}
				}

				if (count == 1)
				{
					throw new System.FormatException("Invalid input length");
				}

				if (count > 1)
				{
					// Pad the last group with 'u'
					for (int j = count; j < 5; j++)
					{
						try
						{
							tuple = checked(tuple + 84u * powersOf85[j]);
						}
						catch (System.OverflowException ex)
						{
							throw new System.FormatException("Decode error while converting varlen int", ex);
						}
					}

					WriteBlock(output, tuple, 5 - count);
				}

				return output.ToArray();
			}
		}

		//
		// is char a valid Ascii85 char.
		//
		public bool IsValidCharacter(char c)
		{
			return IsAscii85Char(c);
		}

		private static bool IsAscii85Char(char c)
		{
			if (c >= '!' && c <= 'u')
			{
				return true;
			}

			return c == 'z';
		}

		// Writes the five characters of a group, less the padded ones
		private static void EncodeBlock(StringBuilder result, uint tuple, int padding)
		{
			char[] encoded = new char[5];

			for (int i = 4; i >= 0; i--)
			{
				encoded[i] = (char)((int)(tuple % 85) + 33);
				tuple /= 85;
			}

			if (padding != 0)
			{
				Array.Resize(ref encoded, 5 - padding);
			}

			result.Append(encoded);
		}

		// Writes the four bytes of a group, less the padded ones
		private static void WriteBlock(Stream output, uint tuple, int padding)
		{
			output.WriteByte((byte)(tuple >> 24));

			if (padding == 3)
			{
				return;
			}

			output.WriteByte((byte)((int)(tuple >> 16) & 255));

			if (padding == 2)
			{
				return;
			}

			output.WriteByte((byte)((int)(tuple >> 8) & 255));

			if (padding == 1)
			{
				return;
			}

			output.WriteByte((byte)((int)tuple & 255));
		}
	}
}
