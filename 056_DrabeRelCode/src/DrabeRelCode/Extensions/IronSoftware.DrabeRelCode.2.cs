/*
 * Splits a string into tokens, hashes strings, and adapts typed images for barcode reading.
 * LooseSymbolParser walks the data once with a cursor: each NextToken call takes one token, which
 * may be quoted, then consumes the whitespace and at most one separator after it, and throws on
 * malformed input. ComputeHash folds each character into a running 32-bit value. Reader converts a
 * typed image to an IBarcodeImage with a stored function and hands it to the BytecodeReader base,
 * and BitmapReader supplies that function for Bitmap.
 */
using System;
using System.Drawing;
namespace DrabeRelCode.Extensions
{
	internal sealed partial class LooseSymbolParser
	{
		public LooseSymbolParser(string data, IFormatProvider formatProvider)
		{
			// The quote character is '\0', so a quoted token only starts where the data holds a
			// '\0' character.
			char defaultReplacement = GetListSeparator(formatProvider);
			this.Reset(data, '\0', defaultReplacement);
		}

		public LooseSymbolParser(string data, char quoteChar, char separator)
		{
			this.Reset(data, quoteChar, separator);
		}

		/// <summary>
		/// Null data gives a length of 0, so the first NextToken returns false. The loop skips
		/// leading whitespace so the cursor starts on the first token.
		/// </summary>
		private void Reset(string data, char quoteChar, char separator)
		{
			this.data = data;
			this.length = ((data == null) ? 0 : data.Length);
			this.startIndex = -1;
			this.quoteChar = quoteChar;
			this.separator = separator;
			while (this.nextIndex < this.length)
			{
				if (!char.IsWhiteSpace(this.data, this.nextIndex))
				{
					return;
				}
				this.nextIndex++;
			}
		}

		/// <summary>
		/// Runs after a token ends and requires the next character to be a separator or whitespace.
		/// It accepts one separator, so "1,,2" and "1, ,2" throw. A separator at the very end, as
		/// in "1,2,", also throws.
		/// </summary>
		private void SkipToNextToken(char separator)
		{
			if (this.nextIndex >= this.length)
			{
				return;
			}
			char c = this.data[this.nextIndex];
			if (c != separator && !char.IsWhiteSpace(c))
			{
				throw new InvalidOperationException("Unexpected character after token.");
			}
			int separatorCount = 0;
			while (this.nextIndex < this.length)
			{
				c = this.data[this.nextIndex];
				if (c == separator)
				{
					this.foundSeparator = true;
					separatorCount++;
					this.nextIndex++;
					if (separatorCount > 1)
					{
						throw new InvalidOperationException("Invalid separator sequence.");
					}
				}
				else if (char.IsWhiteSpace(c))
				{
					this.nextIndex++;
				}
				else
				{
					break;
				}
			}
			if (separatorCount > 0 && this.nextIndex >= this.length)
			{
				throw new InvalidOperationException("Invalid separator sequence.");
			}
		}

		/// <summary>
		/// Returns null before any successful NextToken, after NextToken returns false, or after it
		/// throws.
		/// </summary>
		public string GetCurrentToken()
		{
			if (this.startIndex < 0)
			{
				return null;
			}
			return this.data.Substring(this.startIndex, this.tokenLength);
		}

		/// <summary>
		/// SkipToNextToken consumes trailing whitespace, so after a valid final token the cursor
		/// sits exactly at the end.
		/// </summary>
		public void LastTokenRequired()
		{
			if (this.nextIndex != this.length)
			{
				throw new InvalidOperationException("Unexpected data after last token.");
			}
		}

		public bool NextToken()
		{
			return this.NextToken(false);
		}

		public bool NextToken(bool allowQuotedToken)
		{
			return this.NextToken(allowQuotedToken, this.separator);
		}

		/// <summary>
		/// The separator argument overrides the stored one for this call only. Inside quotes,
		/// whitespace and separators stay part of the token. For example, with quote "'", the data
		/// 'ab',c skips the opening quote, counts a and b, and steps past the closing quote without
		/// counting it, which gives "ab".
		/// </summary>
		public bool NextToken(bool allowQuotedToken, char separator)
		{
			this.startIndex = -1;
			this.foundSeparator = false;
			if (this.nextIndex >= this.length)
			{
				return false;
			}
			char c = this.data[this.nextIndex];
			int quoteCount = 0;
			if (allowQuotedToken && c == this.quoteChar)
			{
				quoteCount++;
				this.nextIndex++;
			}
			int tokenStart = this.nextIndex;
			int count = 0;
			for (; this.nextIndex < this.length; this.nextIndex++, count++)
			{
				c = this.data[this.nextIndex];
				if (quoteCount > 0)
				{
					if (c != this.quoteChar)
					{
						continue;
					}
					quoteCount--;
					if (quoteCount != 0)
					{
						continue;
					}
					this.nextIndex++;
					break;
				}
				if (char.IsWhiteSpace(c) || c == separator)
				{
					if (c == separator)
					{
						this.foundSeparator = true;
					}
					break;
				}
			}
			if (quoteCount > 0)
			{
				throw new InvalidOperationException("Unterminated quoted token.");
			}
			// This runs before startIndex is set, so if it throws, no current token is exposed.
			this.SkipToNextToken(separator);
			this.startIndex = tokenStart;
			this.tokenLength = count;
			// An empty quoted token such as '' ends with a count of 0 and is rejected here.
			if (this.tokenLength < 1)
			{
				throw new InvalidOperationException("Empty token.");
			}
			return true;
		}

		public string NextTokenRequired()
		{
			if (!this.NextToken(false))
			{
				throw new InvalidOperationException("Token required.");
			}
			return this.GetCurrentToken();
		}

		public string NextTokenRequired(bool allowQuotedToken)
		{
			if (!this.NextToken(allowQuotedToken))
			{
				throw new InvalidOperationException("Token required.");
			}
			return this.GetCurrentToken();
		}

		public bool FoundSeparator
		{
			get
			{
				return this.foundSeparator;
			}
		}

		private char separator;

		private int nextIndex;

		private int startIndex;

		private int tokenLength;

		private bool foundSeparator;

		private char quoteChar;

		private string data;

		private int length;
	}
}
namespace DrabeRelCode.Extensions
{
	internal sealed class Murmur3
	{
		/// <summary>
		/// Null text gives 0. Otherwise the hash starts from a fixed seed, and each character is
		/// XORed in and multiplied, with the uint product wrapping. An empty string returns the
		/// seed 2197559.
		/// </summary>
		internal static uint ComputeHash(string text)
		{
			uint num = 0U;
			int num2 = 0;
			if (text == null)
			{
				return num;
			}
			num = 2197559U;
			while (num2 < text.Length)
			{
				num = ((uint)text[num2] ^ num) * 3432918353U;
				num2++;
			}
			return num;
		}
	}
}
namespace DrabeRelCode.Extensions
{
	internal sealed partial class BitmapReader : Reader<Bitmap>, IBytecodeReader
	{
		/// <summary>
		/// Passes the Bitmap-to-BitmapAdapter factory along, with null for the other two arguments.
		/// </summary>
		public BitmapReader() : this(null, BitmapReader.New, null)
		{
		}

		private static readonly Func<Bitmap, IBarcodeImage> New = (Bitmap bmpImage) => new BitmapAdapter(bmpImage);
	}
}
namespace DrabeRelCode.Extensions
{
	internal class Reader<tImage> : BytecodeReader, IReader<tImage>
	{
		public Reader(Func<tImage, IBarcodeImage> barcodeImageFunction) : this(null, barcodeImageFunction, null)
		{
		}

		public Reader(IQrCodeReader qrReader, Func<tImage, IBarcodeImage> barcodeImageFunction, Func<IBarcodeImage, ImageBinarizer> binarizerFunction) : this(qrReader, barcodeImageFunction, binarizerFunction, null)
		{
		}

		public Reader(IQrCodeReader qrReader, Func<tImage, IBarcodeImage> barcodeImageFunction, Func<IBarcodeImage, ImageBinarizer> binarizerFunction, Func<byte[], int, int, RgbImage.BitmapFormat, IBarcodeImage> formatImageFunction) : base(qrReader, binarizerFunction, formatImageFunction)
		{
			this.barcodeImageFunction = barcodeImageFunction;
		}

		/// <summary>
		/// This overload leaves barcodeImageFunction null, so Read and ReadMultiple throw
		/// InvalidOperationException until a subclass overrides ImageFunction.
		/// </summary>
		protected Reader(IQrCodeReader qrReader, Func<IBarcodeImage, ImageBinarizer> binarizerFunction, Func<byte[], int, int, RgbImage.BitmapFormat, IBarcodeImage> formatImageFunction) : base(qrReader, binarizerFunction, formatImageFunction)
		{
		}

		protected Func<tImage, IBarcodeImage> ImageFunction
		{
			get
			{
				return this.barcodeImageFunction;
			}
		}

		/// <summary>
		/// The conversion function is checked before the image, so a missing function is reported
		/// even when the image is null. For a value-type tImage, the null check never fires. The
		/// converted image goes to the base Read.
		/// </summary>
		public BarcodeResult Read(tImage image)
		{
			Func<tImage, IBarcodeImage> func = this.ImageFunction;
			bool flag = func == null;
			if (flag)
			{
				throw new InvalidOperationException("No image conversion function is set.");
			}
			bool flag2 = image == null;
			if (flag2)
			{
				ArgumentNullException ex = new ArgumentNullException("image");
				throw ex;
			}
			IBarcodeImage image2 = this.ImageFunction.Invoke(image);
			return base.Read(image2);
		}

		/// <summary>
		/// Same checks and conversion as Read, but returns the base ReadMultiple results.
		/// </summary>
		public BarcodeResult[] ReadMultiple(tImage image)
		{
			Func<tImage, IBarcodeImage> func = this.ImageFunction;
			bool flag = func == null;
			if (flag)
			{
				throw new InvalidOperationException("No image conversion function is set.");
			}
			bool flag2 = image == null;
			if (flag2)
			{
				ArgumentNullException ex = new ArgumentNullException("image");
				throw ex;
			}
			IBarcodeImage image2 = this.ImageFunction.Invoke(image);
			return base.ReadMultiple(image2);
		}

		private readonly Func<tImage, IBarcodeImage> barcodeImageFunction;
	}
}
