/*
 * One table directory record of tag, checksum, offset and length, read and written in that order.
 */
namespace DrabeRelCode.Extensions
{
	internal sealed class TableDirectoryEntry
	{
		public uint CheckSum;

		public shygvu Table;

		public int Length;

		public int Offset;

		public string Tag;

		public int PaddedLength
		{
			get
			{
				// Rounds up to a multiple of four for four-byte table alignment: 13 gives 16, and
				// 16 stays 16.
				return (Length + 3) & ~3;
			}
		}

		public TableDirectoryEntry()
		{
		}

		public TableDirectoryEntry(string tag)
		{
			Tag = tag;
		}

		public void Read(shygvs reader)
		{
			Tag = reader.nqhidf();
			CheckSum = reader.nqhicw();
			Offset = reader.nqhicv();
			Length = (int)reader.nqhicw();
		}

		/// <summary>
		/// Same reads as Read, but returns a new entry instead of filling this one.
		/// </summary>
		public static TableDirectoryEntry ReadEntry(shygvs reader)
		{
			TableDirectoryEntry entry = new TableDirectoryEntry();
			entry.Tag = reader.nqhidf();
			entry.CheckSum = reader.nqhicw();
			entry.Offset = reader.nqhicv();
			entry.Length = (int)reader.nqhicw();
			return entry;
		}

		/// <summary>
		/// Same field order as Read, so a written entry reads back unchanged.
		/// </summary>
		public void Write(FontWriter writer)
		{
			writer.WriteTag(Tag);
			writer.xllagi(CheckSum);
			writer.xllagf(Offset);
			writer.xllagi((uint)Length);
		}
	}
}
