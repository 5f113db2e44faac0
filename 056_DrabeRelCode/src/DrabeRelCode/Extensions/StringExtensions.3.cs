/*
 * Splits a string into chunks of at most limit characters joined by '$', after first removing
 * every '$' already present so that only inserted breakers remain.
 */
using System;

namespace DrabeRelCode.Extensions
{
	internal static class StringExtensions
	{
		public static string WordWrap(string value, int limit)
		{
			if (value == null)
			{
				throw new ArgumentNullException("value");
			}
			if (limit < 0)
			{
				throw new ArgumentOutOfRangeException("limit");
			}

			var breaker = "$";
			value = string.Join(string.Empty, value.Split(breaker[0]));

			// Zero means no wrapping, but the value is still returned with its '$' removed.
			if (limit == 0)
			{
				return value;
			}

			var position = 0;
			var length = value.Length;
			var newString = new System.Text.StringBuilder();

			while (position < length)
			{
				if (position != 0)
				{
					newString.Append(breaker);
				}

				if (position + limit < length)
				{
					newString.Append(value.Substring(position, limit));
				}
				else
				{
					newString.Append(value.Substring(position, length - position));
				}

				// For example, "abcdefg" with limit 3 yields "abc$def$g".
				position += limit;
			}
			return newString.ToString();
		}
	}
}
