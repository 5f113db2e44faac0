using System;
using System.Text;

namespace DrabeRelCode.Extensions
{
	internal static class Base36
	{
		/// <summary>
		/// Encode a number to a Base36 text string.
		/// </summary>
		public static string Encode(int number, string digits)
		{
			return Encode(((ulong)number), digits);
		}
		
		/// <summary>
		/// Encode a number to a Base36 text string.
		/// </summary>
		public static string Encode(ulong number, string digits)
		{
			ulong count = (ulong)digits.Length;
			StringBuilder result = new StringBuilder();

			// The do-while always runs once, so zero encodes as the single character digits[0]
			// instead of an empty string.
			do
			{
				ulong mod = (number % count);
				result.Insert(0, digits[(int)mod].ToString());

				// With 36 digits, 100 gives remainder 28 and then 2, so the code is digit index 2
				// followed by index 28.
				number = ((number - mod) / count);
			}
			while (number > 0);

			return result.ToString();
		}
		

		/// <summary>
		/// Decodes text as a Base36 number value.
		/// </summary>
		public static bool TryDecode(string text, string digits, out int value)
		{
			value = 0;
			ulong number;
			bool bl = TryDecode(text, digits, out number);
			if (bl)
			{
				value = (int)number;
				return true;
			}

			return false;
		}
		
		/// <summary>
		/// Decodes text as a Base36 number value.
		/// </summary>
		public static bool TryDecode(string text, string digits, out ulong value)
		{
			ulong count = (ulong)digits.Length;
			value = 0;

			// Empty text never enters the loop and decodes to 0 with success.
			for (int index = 0; index < text.Length; index++)
			{
				int i = digits.IndexOf(text[index]);
				if (i < 0)
				{
					return false;
				}

				try
				{
					// Checked arithmetic turns a value past ulong.MaxValue into an exception,
					// reported as failure.
					checked
					{
						value *= count;
						value += (uint)i;
					}
				}
				catch (OverflowException)
				{
					return false;
				}
			}

			return true;
		}
	}
}
