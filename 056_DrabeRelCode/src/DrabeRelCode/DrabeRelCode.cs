/*
 * Converts between ZXing barcode formats and the library's BarcodeEncoding values, runs bitmap
 * decoding limited to those formats, and holds licensing constants and a license check.
 * EncodingConverter maps both ways: FromZXing picks one encoding for a single format, while
 * ToZXing expands an encoding, possibly several flags combined, into a list of formats.
 * BitmapBarcodeReader builds ZXing DecodingOptions whose PossibleFormats come from ToZXing, gives
 * them to a wbbpdv reader and returns what it finds as an array. LicenseGuard keeps a static flag
 * that EnsureLicensed checks, and LicensingInfo supplies messages and a settable temp directory.
 */
using System.IO;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ZXing;
using DrabeRelCode.Logging;
using ZXing.Common;
using IronSoftware.Licenses.Exceptions;

namespace DrabeRelCode
{
	namespace Extensions
	{
		internal static class EncodingConverter
		{
			/// <summary>
			/// Formats that ToZXing adds as one group; the same value may occur twice here, and
			/// some values also occur in twoDimensionalFormats.
			/// </summary>
			private static List<BarcodeFormat> oneDimensionalFormats = new List<BarcodeFormat>
			{
				(BarcodeFormat)wbbqdx.ivdtqr(9),
				(BarcodeFormat)wbbqdx.ivdtqr(78),
				(BarcodeFormat)wbbqdx.ivdtqr(10),
				(BarcodeFormat)wbbqdx.ivdtqr(4),
				(BarcodeFormat)wbbqdx.ivdtqr(78),
				(BarcodeFormat)wbbqdx.ivdtqr(55),
				(BarcodeFormat)wbbqdx.ivdtqr(54),
				(BarcodeFormat)wbbqdx.ivdtqr(17),
				(BarcodeFormat)wbbqdx.ivdtqr(66),
				(BarcodeFormat)wbbqdx.ivdtqr(48),
				(BarcodeFormat)wbbqdx.ivdtqr(53),
				(BarcodeFormat)wbbqdx.ivdtqr(62),
				(BarcodeFormat)wbbqdx.ivdtqr(46),
				(BarcodeFormat)wbbqdx.ivdtqr(61),
				(BarcodeFormat)wbbqdx.ivdtqr(58),
				(BarcodeFormat)wbbqdx.ivdtqr(52)
			};

			/// <summary>
			/// Second group that ToZXing adds as a block; it overlaps the first list, so merged
			/// results must be deduplicated.
			/// </summary>
			private static List<BarcodeFormat> twoDimensionalFormats = new List<BarcodeFormat>
			{
				(BarcodeFormat)wbbqdx.ivdtqr(46),
				(BarcodeFormat)wbbqdx.ivdtqr(61),
				(BarcodeFormat)wbbqdx.ivdtqr(58),
				(BarcodeFormat)wbbqdx.ivdtqr(2),
				(BarcodeFormat)wbbqdx.ivdtqr(79),
				(BarcodeFormat)wbbqdx.ivdtqr(57),
				(BarcodeFormat)wbbqdx.ivdtqr(64),
				(BarcodeFormat)wbbqdx.ivdtqr(32)
			};

			/// <summary>
			/// Union of both groups without repeats, built on the first ToZXing call and reused by
			/// every later call.
			/// </summary>
			private static List<BarcodeFormat> supportedFormats = null;

			/// <summary>
			/// Narrows the numeric format by range comparisons first, then matches exact values
			/// inside each range; a format that lands in a range without an exact match reaches the
			/// fallback return at the end.
			/// </summary>
			internal static BarcodeEncoding FromZXing(BarcodeFormat nativeEncoding)
			{
				int format = (int)nativeEncoding;
				if (format > wbbqdx.ivdtqr(64))
				{
					if (format <= wbbqdx.ivdtqr(81))
					{
						if (format <= wbbqdx.ivdtqr(61))
						{
							if (format == wbbqdx.ivdtqr(46))
							{
								return (BarcodeEncoding)wbbqdx.ivdtqr(48);
							}
							if (format == wbbqdx.ivdtqr(61))
							{
								return (BarcodeEncoding)wbbqdx.ivdtqr(61);
							}
						}
						else
						{
							if (format == wbbqdx.ivdtqr(48))
							{
								return (BarcodeEncoding)wbbqdx.ivdtqr(57);
							}
							if (format == wbbqdx.ivdtqr(66))
							{
								return (BarcodeEncoding)wbbqdx.ivdtqr(58);
							}
							if (format == wbbqdx.ivdtqr(81))
							{
								return (BarcodeEncoding)wbbqdx.ivdtqr(2);
							}
						}
					}
					else if (format <= wbbqdx.ivdtqr(53))
					{
						if (format == wbbqdx.ivdtqr(52))
						{
							return (BarcodeEncoding)wbbqdx.ivdtqr(58);
						}
						if (format == wbbqdx.ivdtqr(53))
						{
							return (BarcodeEncoding)wbbqdx.ivdtqr(64);
						}
					}
					else
					{
						if (format == wbbqdx.ivdtqr(62))
						{
							return (BarcodeEncoding)wbbqdx.ivdtqr(46);
						}
						if (format == wbbqdx.ivdtqr(32))
						{
							return (BarcodeEncoding)wbbqdx.ivdtqr(63);
						}
						if (format == wbbqdx.ivdtqr(63))
						{
							return (BarcodeEncoding)wbbqdx.ivdtqr(82);
						}
					}
				}
				else if (format > wbbqdx.ivdtqr(54))
				{
					if (format <= wbbqdx.ivdtqr(17))
					{
						if (format == wbbqdx.ivdtqr(55))
						{
							return (BarcodeEncoding)wbbqdx.ivdtqr(55);
						}
						if (format == wbbqdx.ivdtqr(17))
						{
							return (BarcodeEncoding)wbbqdx.ivdtqr(17);
						}
					}
					else
					{
						if (format == wbbqdx.ivdtqr(57))
						{
							return (BarcodeEncoding)wbbqdx.ivdtqr(62);
						}
						if (format == wbbqdx.ivdtqr(58))
						{
							return (BarcodeEncoding)wbbqdx.ivdtqr(66);
						}
						if (format == wbbqdx.ivdtqr(64))
						{
							return (BarcodeEncoding)wbbqdx.ivdtqr(32);
						}
					}
				}
				else if (format > wbbqdx.ivdtqr(4))
				{
					if (format == wbbqdx.ivdtqr(78))
					{
						return (BarcodeEncoding)wbbqdx.ivdtqr(79);
					}
					if (format == wbbqdx.ivdtqr(79))
					{
						return (BarcodeEncoding)wbbqdx.ivdtqr(53);
					}
					if (format == wbbqdx.ivdtqr(54))
					{
						return (BarcodeEncoding)wbbqdx.ivdtqr(54);
					}
				}
				else
				{
					// Switches on the offset from wbbqdx.ivdtqr(2): offsets 0, 1 and 3 return at
					// once, and any other offset, such as 2, falls through to the equality test
					// below.
					switch (format - wbbqdx.ivdtqr(2))
					{
					case 0:
						return (BarcodeEncoding)wbbqdx.ivdtqr(52);
					case 1:
						return (BarcodeEncoding)wbbqdx.ivdtqr(10);
					case 3:
						return (BarcodeEncoding)wbbqdx.ivdtqr(4);
					}
					if (format == wbbqdx.ivdtqr(4))
					{
						return (BarcodeEncoding)wbbqdx.ivdtqr(78);
					}
				}
				// Fallback for every format no branch above matched.
				return (BarcodeEncoding)wbbqdx.ivdtqr(3);
			}

			/// <summary>
			/// Turns an encoding into the ZXing formats to try: whole-group encodings return a
			/// group list directly, and any other value is read as bit flags whose formats are
			/// collected in a set.
			/// </summary>
			internal static List<BarcodeFormat> ToZXing(BarcodeEncoding IronEncoding)
			{
				HashSet<BarcodeFormat> hashSet = new HashSet<BarcodeFormat>();
				// Lazy build: both lists are concatenated and passed through Distinct, so
				// overlapping or repeated formats appear once.
				if (supportedFormats == null)
				{
					supportedFormats = new List<BarcodeFormat>();
					supportedFormats.AddRange(oneDimensionalFormats);
					supportedFormats.AddRange(twoDimensionalFormats);
					supportedFormats = supportedFormats.Distinct<BarcodeFormat>().ToList<BarcodeFormat>();
				}
				int ironEncoding = (int)IronEncoding;
				// An encoding of zero returns the cached list instance itself, while the group
				// branches below return new copies made with ToList.
				if (ironEncoding == 0)
				{
					return supportedFormats;
				}
				// Exact equality only; an encoding that holds this group flag plus other flags
				// skips this and goes through the bit tests.
				if (ironEncoding == wbbqdx.ivdtqr(2))
				{
					return oneDimensionalFormats.ToList<BarcodeFormat>();
				}
				if (ironEncoding == wbbqdx.ivdtqr(9))
				{
					return twoDimensionalFormats.ToList<BarcodeFormat>();
				}
				// Each test requires all bits of the mask to be set, so an encoding combining two
				// flags collects both sets of formats, and the HashSet drops formats added twice.
				if ((ironEncoding & wbbqdx.ivdtqr(2)) == wbbqdx.ivdtqr(2))
				{
					hashSet.UnionWith(oneDimensionalFormats);
				}
				if ((ironEncoding & wbbqdx.ivdtqr(9)) == wbbqdx.ivdtqr(9))
				{
					hashSet.UnionWith(twoDimensionalFormats);
				}
				if ((ironEncoding & wbbqdx.ivdtqr(10)) == wbbqdx.ivdtqr(10))
				{
					hashSet.Add((BarcodeFormat)wbbqdx.ivdtqr(9));
				}
				if ((ironEncoding & wbbqdx.ivdtqr(79)) == wbbqdx.ivdtqr(79))
				{
					hashSet.Add((BarcodeFormat)wbbqdx.ivdtqr(78));
				}
				if ((ironEncoding & wbbqdx.ivdtqr(4)) == wbbqdx.ivdtqr(4))
				{
					hashSet.Add((BarcodeFormat)wbbqdx.ivdtqr(10));
				}
				if ((ironEncoding & wbbqdx.ivdtqr(78)) == wbbqdx.ivdtqr(78))
				{
					hashSet.Add((BarcodeFormat)wbbqdx.ivdtqr(4));
				}
				if ((ironEncoding & wbbqdx.ivdtqr(55)) == wbbqdx.ivdtqr(55))
				{
					// This flag adds two formats; several later flags add wbbqdx.ivdtqr(52) as
					// well, and the set keeps only one copy of it.
					hashSet.Add((BarcodeFormat)wbbqdx.ivdtqr(55));
					hashSet.Add((BarcodeFormat)wbbqdx.ivdtqr(52));
				}
				if ((ironEncoding & wbbqdx.ivdtqr(54)) == wbbqdx.ivdtqr(54))
				{
					hashSet.Add((BarcodeFormat)wbbqdx.ivdtqr(54));
					hashSet.Add((BarcodeFormat)wbbqdx.ivdtqr(52));
				}
				if ((ironEncoding & wbbqdx.ivdtqr(17)) == wbbqdx.ivdtqr(17))
				{
					hashSet.Add((BarcodeFormat)wbbqdx.ivdtqr(17));
				}
				if ((ironEncoding & wbbqdx.ivdtqr(58)) == wbbqdx.ivdtqr(58))
				{
					hashSet.Add((BarcodeFormat)wbbqdx.ivdtqr(66));
					hashSet.Add((BarcodeFormat)wbbqdx.ivdtqr(52));
				}
				if ((ironEncoding & wbbqdx.ivdtqr(57)) == wbbqdx.ivdtqr(57))
				{
					hashSet.Add((BarcodeFormat)wbbqdx.ivdtqr(48));
					hashSet.Add((BarcodeFormat)wbbqdx.ivdtqr(52));
				}
				if ((ironEncoding & wbbqdx.ivdtqr(64)) == wbbqdx.ivdtqr(64))
				{
					hashSet.Add((BarcodeFormat)wbbqdx.ivdtqr(53));
				}
				if ((ironEncoding & wbbqdx.ivdtqr(46)) == wbbqdx.ivdtqr(46))
				{
					hashSet.Add((BarcodeFormat)wbbqdx.ivdtqr(62));
				}
				if ((ironEncoding & wbbqdx.ivdtqr(48)) == wbbqdx.ivdtqr(48))
				{
					hashSet.Add((BarcodeFormat)wbbqdx.ivdtqr(46));
				}
				if ((ironEncoding & wbbqdx.ivdtqr(61)) == wbbqdx.ivdtqr(61))
				{
					hashSet.Add((BarcodeFormat)wbbqdx.ivdtqr(61));
				}
				if ((ironEncoding & wbbqdx.ivdtqr(66)) == wbbqdx.ivdtqr(66))
				{
					hashSet.Add((BarcodeFormat)wbbqdx.ivdtqr(58));
				}
				if ((ironEncoding & wbbqdx.ivdtqr(52)) == wbbqdx.ivdtqr(52))
				{
					hashSet.Add((BarcodeFormat)wbbqdx.ivdtqr(2));
				}
				if ((ironEncoding & wbbqdx.ivdtqr(53)) == wbbqdx.ivdtqr(53))
				{
					hashSet.Add((BarcodeFormat)wbbqdx.ivdtqr(79));
				}
				if ((ironEncoding & wbbqdx.ivdtqr(62)) == wbbqdx.ivdtqr(62))
				{
					hashSet.Add((BarcodeFormat)wbbqdx.ivdtqr(57));
				}
				if ((ironEncoding & wbbqdx.ivdtqr(32)) == wbbqdx.ivdtqr(32))
				{
					hashSet.Add((BarcodeFormat)wbbqdx.ivdtqr(64));
				}
				if ((ironEncoding & wbbqdx.ivdtqr(63)) == wbbqdx.ivdtqr(63))
				{
					hashSet.Add((BarcodeFormat)wbbqdx.ivdtqr(32));
				}
				// No flag matched, so the call logs a message and widens the search to every
				// supported format.
				if (hashSet.Count == 0)
				{
					Logger.Log(wbbqea.ivdtrb("", 63033));
					return supportedFormats;
				}
				return hashSet.ToList<BarcodeFormat>();
			}
		}

		internal class BitmapBarcodeReader
		{
			/// <summary>
			/// Decodes at most one barcode; this variant uses wbbqdx.ivdtqr(3) for precdv and
			/// TryHarder and wbbqdx.ivdtqr(2) for PureBarcode, the reverse of ReadOne.
			/// </summary>
			internal static wbbpeu[] ReadOnePure(Bitmap sourcebitmap, BarcodeEncoding barcodeFormat = BarcodeEncoding.All)
			{
				wbbpdv reader = new wbbpdv();
				reader.precdv = (wbbqdx.ivdtqr(3) != 0);
				reader.precdy = new DecodingOptions
				{
					TryHarder = (wbbqdx.ivdtqr(3) != 0),
					PureBarcode = (wbbqdx.ivdtqr(2) != 0),
					PossibleFormats = EncodingConverter.ToZXing(barcodeFormat)
				};
				// The single result sits in slot wbbqdx.ivdtqr(3); if the reader returns null, a
				// new array sized by wbbqdx.ivdtqr(3) is returned instead.
				wbbpeu[] array = new wbbpeu[wbbqdx.ivdtqr(2)];
				array[wbbqdx.ivdtqr(3)] = reader.uosmsq(sourcebitmap);
				if (array[wbbqdx.ivdtqr(3)] == null)
				{
					return new wbbpeu[wbbqdx.ivdtqr(3)];
				}
				return array;
			}

			/// <summary>
			/// Same single-result flow as ReadOnePure with precdv, TryHarder and PureBarcode taking
			/// the opposite flag values; the null check happens before any array is allocated.
			/// </summary>
			internal static wbbpeu[] ReadOne(Bitmap sourcebitmap, BarcodeEncoding barcodeFormat = BarcodeEncoding.All)
			{
				wbbpdv reader = new wbbpdv();
				reader.precdv = (wbbqdx.ivdtqr(2) != 0);
				reader.precdy = new DecodingOptions
				{
					TryHarder = (wbbqdx.ivdtqr(2) != 0),
					PureBarcode = (wbbqdx.ivdtqr(3) != 0),
					PossibleFormats = EncodingConverter.ToZXing(barcodeFormat)
				};
				wbbpeu result = reader.uosmsq(sourcebitmap);
				if (result != null)
				{
					wbbpeu[] array = new wbbpeu[wbbqdx.ivdtqr(2)];
					array[wbbqdx.ivdtqr(3)] = result;
					return array;
				}
				return new wbbpeu[wbbqdx.ivdtqr(3)];
			}

			/// <summary>
			/// Uses the same options as ReadOne but calls uosmsr and returns its array unchanged,
			/// with no null handling here.
			/// </summary>
			internal static wbbpeu[] ReadMany(Bitmap sourcebitmap, BarcodeEncoding barcodeFormat = BarcodeEncoding.All)
			{
				wbbpdv reader = new wbbpdv();
				reader.precdv = (wbbqdx.ivdtqr(2) != 0);
				reader.precdy = new DecodingOptions
				{
					TryHarder = (wbbqdx.ivdtqr(2) != 0),
					PureBarcode = (wbbqdx.ivdtqr(3) != 0),
					PossibleFormats = EncodingConverter.ToZXing(barcodeFormat)
				};
				return reader.uosmsr(sourcebitmap);
			}
		}

		/// <summary>
		/// Product name, key token digest, user-facing messages and temp location used by the
		/// licensing code.
		/// </summary>
		internal static class LicensingInfo
		{
			internal const string ProductName = "DrabeRelCode";

			internal const string ProductPublicKeyTokenDigest = "b971bb3971bdf306";

			internal static readonly string LicensingMessageUnlicensed = wbbqea.ivdtrb("", 59513);

			/// <summary>
			/// A static readonly value evaluated once when the type initializes, so it embeds the
			/// active license as it was then; later license changes do not appear in it.
			/// </summary>
			internal static readonly string LicensingMessageInvalidKey = wbbqea.ivdtrb("", 58658) + License.GetActiveLicense() + wbbqea.ivdtrb("", 58734);

			/// <summary>
			/// Defaults to a folder under the system temp path; the public setter replaces it with
			/// no validation.
			/// </summary>
			private static string tempDirectory = Path.Combine(Path.GetTempPath(), wbbqea.ivdtrb("", 57417));

			public static string TempDirectory
			{
				get
				{
					return LicensingInfo.tempDirectory;
				}
				set
				{
					LicensingInfo.tempDirectory = value;
				}
			}
		}

		internal sealed class LicenseGuard
		{
			/// <summary>
			/// Static and false by default, so EnsureLicensed throws until ujxgez has run.
			/// </summary>
			private static bool isLicensed;

			/// <summary>
			/// Throws through LicensingException.Throw with a message from wbbqea.ivdtrb when the
			/// flag is not set; otherwise it returns without doing anything.
			/// </summary>
			public static void EnsureLicensed()
			{
				if (!LicenseGuard.isLicensed)
				{
					LicensingException.Throw(wbbqea.ivdtrb("", 60871));
				}
			}

			/// <summary>
			/// Sets the shared flag to whether wbbqdx.ivdtqr(2) is nonzero; nothing here resets it.
			/// </summary>
			private static void ujxgez()
			{
				LicenseGuard.isLicensed = (wbbqdx.ivdtqr(2) != 0);
			}
		}
	}
}
