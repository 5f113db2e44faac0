/*
 * Builds a new file name with a numbered suffix, bumping an existing number that the pattern finds
 * or adding a starting one, and placing it before the extension when the name has one. Two small
 * reader classes take fixed-width values from a byte buffer: each read advances Offset and lowers
 * Remaining, so successive reads walk the buffer in order. A settings holder keeps a progress
 * handler, a status writer and an encoding for reading.
 */
using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Ionic.Zip;

namespace DrabeRelCode.Extensions
{
	internal sealed partial class kytbnc
	{
		private partial class prbqhf
		{
			/// <summary>
			/// The captured group must hold digits, since int.Parse throws FormatException
			/// otherwise.
			/// </summary>
			private static Regex copySuffixPattern = new Regex(kytdko.bpqyoa("", 63586));

			/// <summary>
			/// Shared by all calls; it only grows, so once past the limit every later call throws.
			/// </summary>
			private static int callCount = kytdkl.bpqynq(3);

			internal static string AppendCopyToFileName(string fileName)
			{
				callCount = callCount + kytdkl.bpqynq(2);
				if (callCount > kytdkl.bpqynq(40))
				{
					throw new OverflowException(kytdko.bpqyoa("", 58813));
				}
				int number = kytdkl.bpqynq(2);
				// LastIndexOf keeps earlier dots in the base name, so only the last one marks the
				// extension.
				int extensionIndex = fileName.LastIndexOf(kytdko.bpqyoa("", 61091));
				if (extensionIndex == -1)
				{
					// With no extension, the whole name is matched, and any text from the match
					// onward is replaced by the new suffix.
					Match match = copySuffixPattern.Match(fileName);
					if (match.Success)
					{
						number = int.Parse(match.Groups[kytdkl.bpqynq(2)].Value) + kytdkl.bpqynq(2);
						string suffix = string.Format(kytdko.bpqyoa("", 59932), number);
						return fileName.Substring(kytdkl.bpqynq(3), match.Index) + suffix;
					}
					string plainSuffix = string.Format(kytdko.bpqyoa("", 59932), number);
					return fileName + plainSuffix;
				}
				// Only the base name is matched, so a suffix-like run inside the extension is
				// never bumped.
				Match baseMatch = copySuffixPattern.Match(fileName.Substring(kytdkl.bpqynq(3), extensionIndex));
				if (baseMatch.Success)
				{
					number = int.Parse(baseMatch.Groups[kytdkl.bpqynq(2)].Value) + kytdkl.bpqynq(2);
					string suffix = string.Format(kytdko.bpqyoa("", 59932), number);
					// The extension is re-appended unchanged after the bumped suffix.
					return fileName.Substring(kytdkl.bpqynq(3), baseMatch.Index) + suffix + fileName.Substring(extensionIndex);
				}
				string insertedSuffix = string.Format(kytdko.bpqyoa("", 59932), number);
				return fileName.Substring(kytdkl.bpqynq(3), extensionIndex) + insertedSuffix + fileName.Substring(extensionIndex);
			}
		}

		private sealed class Zip64FieldReader
		{
			public int Remaining;

			public long Position;

			public byte[] Buffer;

			public int Offset;

			internal long ReadInt64()
			{
				// Checks the space left before reading and reports Position in the
				// BadReadException.
				if (Remaining < kytdkl.bpqynq(4))
				{
					throw new BadReadException(string.Format(kytdko.bpqyoa("", 61668), Position));
				}
				long result = BitConverter.ToInt64(Buffer, Offset);
				Offset += kytdkl.bpqynq(4);
				Remaining -= kytdkl.bpqynq(4);
				return result;
			}
		}

		private sealed class TimeFieldReader
		{
			public byte[] Buffer;

			public int Offset;

			public int Remaining;

			internal DateTime ReadUnixTime()
			{
				// Reads a 32-bit seconds count and adds it to the kytbnc.mqvqaj base value.
				int seconds = BitConverter.ToInt32(Buffer, Offset);
				Remaining -= kytdkl.bpqynq(10);
				Offset += kytdkl.bpqynq(10);
				return kytbnc.mqvqaj.AddSeconds(seconds);
			}
		}

		private delegate T ValueFactory<T>();
	}

	internal sealed class ZipReadSettings
	{
		public EventHandler<kytbmn> ReadProgress
		{
			get
			{
				return readProgress;
			}
			set
			{
				readProgress = value;
			}
		}

		private EventHandler<kytbmn> readProgress = null;

		public TextWriter StatusMessageWriter
		{
			get
			{
				return statusMessageWriter;
			}
			set
			{
				statusMessageWriter = value;
			}
		}

		private TextWriter statusMessageWriter = null;

		public Encoding Encoding
		{
			get
			{
				return encoding;
			}
			set
			{
				encoding = value;
			}
		}

		/// <summary>
		/// No initializer, so it stays null until set.
		/// </summary>
		private Encoding encoding;
	}
}
