/*
 * Holds one TIFF directory entry's tag, data type, value count and offset. Describe joins the tag,
 * type and offset into text, and GetSize returns one of two sizes chosen by a flag.
 */
using BitMiracle.LibTiff.Classic;
using System;
using System.Globalization;

namespace DrabeRelCode.Extensions
{
	internal sealed class TiffDirectoryEntry
	{
		public TiffTag Tag;

		public TiffType Type;

		public int Count;

		public ulong Offset;

		public string Describe()
		{
			string[] parts = new string[upnrho.qvqupb(29)];
			parts[upnrho.qvqupb(3)] = Tag.ToString();
			parts[upnrho.qvqupb(2)] = upnrhr.qvqupl("", 57378);
			parts[upnrho.qvqupb(9)] = Type.ToString();
			parts[upnrho.qvqupb(20)] = upnrhr.qvqupl("", 57737);
			// Invariant culture keeps the offset text locale-independent.
			parts[upnrho.qvqupb(10)] = Offset.ToString((IFormatProvider)CultureInfo.InvariantCulture);
			return string.Concat(parts);
		}

		public static int GetSize(bool flag)
		{
			return flag ? upnrho.qvqupb(41) : upnrho.qvqupb(55);
		}
	}
}
