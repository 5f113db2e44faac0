/*
 * Reads a name table header and its records and keeps up to three strings. Each record's bytes are
 * located by offset in wibgsv.bpescz.jbmcjw and are decoded as big-endian UTF-16 only when the
 * platform, name and language ids match fixed values. Records come from consecutive wibgsv calls,
 * while string bytes are copied straight from the array without going through wibgsv.
 */
using System;
using System.Text;

namespace DrabeRelCode.Extensions
{
	internal sealed class NamingTable : upnqrk
	{
		private class NameRecord
		{
			public ushort PlatformId;

			public ushort EncodingId;

			public ushort LanguageId;

			public ushort NameId;

			public ushort Length;

			public ushort Offset;
		}

		public const string Tag = "name";

		public ushort Format;

		public ushort Count;

		public ushort StringOffset;

		/// <summary>
		/// Starting empty lets the first matching record fill each name, and a name stays empty if
		/// no record matches.
		/// </summary>
		public string PrimaryName = string.Empty;

		public string SecondaryName = string.Empty;

		public string TertiaryName = string.Empty;

		private byte[] tableData;

		public NamingTable(upnqri font) : base(font, upnrhr.qvqupl("", 60697))
		{
			Read();
		}

		public void Read()
		{
			try
			{
				tableData = new byte[wibgsw.gcictr];
				System.Buffer.BlockCopy(wibgsv.bpescz.jbmcjw, wibgsw.mhvbdu, tableData, upnrho.qvqupb(3), wibgsw.mhvbdt);
				Format = wibgsv.hfegqa();
				Count = wibgsv.hfegqa();
				StringOffset = wibgsv.hfegqa();
				int i = upnrho.qvqupb(3);
				for (; i < Count; i += upnrho.qvqupb(2))
				{
					NamingTable.NameRecord record = ReadNameRecord();
					byte[] nameBytes = new byte[record.Length];
					// The source index is wibgsw.mhvbdu + StringOffset + record.Offset; with 1000,
					// 66 and 12, copying starts at 1078. This copy runs before the platform test,
					// so an out-of-range offset in any record fails the whole read.
					System.Buffer.BlockCopy(wibgsv.bpescz.jbmcjw, wibgsw.mhvbdu + StringOffset + record.Offset, nameBytes, upnrho.qvqupb(3), record.Length);
					if (record.PlatformId == 0 || record.PlatformId == upnrho.qvqupb(20))
					{
						// IsNullOrEmpty keeps the first match, and a later duplicate is ignored
						// unless the earlier one decoded to an empty string.
						if (record.NameId == upnrho.qvqupb(2) && record.LanguageId == upnrho.qvqupb(3765) && string.IsNullOrEmpty(PrimaryName))
						{
							PrimaryName = System.Text.Encoding.BigEndianUnicode.GetString(nameBytes, upnrho.qvqupb(3), nameBytes.Length);
						}
						if (record.NameId == upnrho.qvqupb(9) && record.LanguageId == upnrho.qvqupb(3765) && string.IsNullOrEmpty(SecondaryName))
						{
							SecondaryName = System.Text.Encoding.BigEndianUnicode.GetString(nameBytes, upnrho.qvqupb(3), nameBytes.Length);
						}
						if (record.NameId == upnrho.qvqupb(10) && record.LanguageId == upnrho.qvqupb(3765) && string.IsNullOrEmpty(TertiaryName))
						{
							TertiaryName = System.Text.Encoding.BigEndianUnicode.GetString(nameBytes, upnrho.qvqupb(3), nameBytes.Length);
						}
					}
				}
			}
			catch (Exception innerException)
			{
				throw new InvalidOperationException(upnqhu.dfjwga, innerException);
			}
		}

		private NamingTable.NameRecord ReadNameRecord()
		{
			// Object initializers run in written order, so these six calls must stay in this
			// sequence.
			return new NamingTable.NameRecord
			{
				PlatformId = wibgsv.hfegqa(),
				EncodingId = wibgsv.hfegqa(),
				LanguageId = wibgsv.hfegqa(),
				NameId = wibgsv.hfegqa(),
				Length = wibgsv.hfegqa(),
				Offset = wibgsv.hfegqa()
			};
		}
	}
}
