/*
 * Builds a string that starts with a fixed prefix and continues with text made from bytes drawn
 * from CryptoRandom. Those bytes become decimal digits, lowercase hex or Base64Encoder output,
 * depending on Encoding. The constructors set the prefix, the total length (default 4) and Chars
 * encoding. GetString draws fresh bytes on every call and cuts the prefix plus the encoded text to
 * the set length.
 */
using System;
using System.Text;

namespace DrabeRelCode.Extensions
{
	/// <summary>
	/// This class uses a cryptographic random number generator to create a string of the
	/// defined length that starts with the prefix defined by the constructor.
	/// </summary>
	internal sealed class SecureRandomString
	{
		private readonly CryptoRandom _rng;
		private int _defaultStringLength;
		private string _prefix;
		public string Prefix
		{
			get
			{
				return _prefix;
			}
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException("AllowedCharacters");
				}
				_prefix = value;
			}
		}
		public int DefaultStringLength
		{
			get
			{
				return _defaultStringLength;
			}
			set
			{
				if (value <= 0)
				{
					throw new ArgumentOutOfRangeException("DefaultStringLength", "value must be a positive intenger.");
				}
				_defaultStringLength = value;
			}
		}
		public EncodeType Encoding { get; set; }
		public SecureRandomString(string prefix, int length)
		{
			if (prefix == null)
			{
				throw new ArgumentNullException("prefix");
			}
			if (length <= 0)
			{
				throw new ArgumentOutOfRangeException("length must be >= 0");
			}
			_prefix = prefix;
			// This goes through the property setter, so the length is checked a second time, while
			// the prefix is written straight to the field.
			DefaultStringLength = length;
			_rng = new CryptoRandom();
			Encoding = EncodeType.Chars;
		}
		public SecureRandomString(string prefix) : this(prefix, 4)
		{
		}
		public SecureRandomString() : this("Z")
		{
		}
		public static string Create(string prefix, int length)
		{
			return new SecureRandomString(prefix, length).GetString();
		}
		public string GetString()
		{
			var sb = new StringBuilder();
			// One byte for every three output characters, plus one; for example, length 4 gives 2
			// bytes.
			var random = new byte[(_defaultStringLength / 3) + 1];
			sb.Append(_prefix);
			_rng.NextBytes(random);  // get new random bytes locally
			switch (Encoding)
			{
				case EncodeType.Chars:
					sb.Append(ToChars(random));
					break;
				case EncodeType.HexChars:
					sb.Append(ToHexChars(random));
					break;
				case EncodeType.ByteString:
					var b64 = new Base64Encoder();
					sb.Append(b64.Encode(random));
					break;
				default:
					throw new NotSupportedException();

			}
			// The prefix counts toward the length: with prefix "Z", length 4 and HexChars, the
			// builder holds "Z" plus four hex digits, which is cut to "Z" and three digits.
			return sb.ToString(0, _defaultStringLength); // concat all given characters for the random string and cut at 'length'
		}
		private static string ToChars(byte[] key)
		{
			var vals = new StringBuilder(key.Length * 3);
			for (var i = 0; i < key.Length; i++)
			{
				// Decimal form with no separator, so each byte adds one to three digits; the
				// capacity reserves the maximum.
				vals.AppendFormat("{0}", key[i]);
			}

			return vals.ToString();
		}
		private static string ToHexChars(byte[] key)
		{
			var vals = new StringBuilder(key.Length * 3);
			for (var i = 0; i < key.Length; i++)
			{
				vals.AppendFormat("{0:x2}", key[i]); // x2 displays lowercase hex
			}

			return vals.ToString();
		}
	}
}
