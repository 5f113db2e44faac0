/*
 * Pulls the family, subfamily and full names from the font's 'name' table. Read takes three header
 * values from euxaix, then reads Count records through ReadNameRecord. Platform 0 or 3 records
 * whose LanguageId equals kytdkl.bpqynq(3893) with name IDs 1, 2 or 4 are decoded as big-endian
 * UTF-16. Header and records are read in sequence from euxaix, while string bytes are sliced
 * straight from euxaix.tpogaz.vqpyep.
 */
using System;
using System.Text;

namespace DrabeRelCode.Extensions
{
    /// <summary>
    /// 'name'
    /// </summary>
    internal sealed class NameTable : kytdem
    {
        public const string Tag = "name";
        public ushort Format;
        public ushort Count;
        public ushort StringOffset;
        private byte[] data;
		public string FamilyName = string.Empty;
		public string SubfamilyName = string.Empty;
		public string FullName = string.Empty;

        public NameTable(kytdek font) : base(font, kytcux.ionwly)
        {
            Read();
        }

        public void Read()
        {
            try
            {
                data = new byte[euxaiy.ygjcvp];

                Buffer.BlockCopy(euxaix.tpogaz.vqpyep, euxaiy.timlwo, data, 0x0, euxaiy.timlwn);

                Format = euxaix.dgdipg();
                Count = euxaix.dgdipg();
                StringOffset = euxaix.dgdipg();

                // With a Count of zero no records are read and all three names stay empty. Each
                // pass advances euxaix past one six-value record.
                for (int i = 0; i < Count; i += 0x1)
                {
                    var record = ReadNameRecord();
                    var text = new byte[record.Length];

                    // Example: with timlwo 1000, StringOffset 60 and record Offset 12, the text
                    // starts at index 1072 of vqpyep and spans record.Length bytes.
                    Buffer.BlockCopy(euxaix.tpogaz.vqpyep, euxaiy.timlwo + StringOffset + record.Offset, text, 0x0, (int)record.Length);

                    // Records on other platform IDs match no case and are skipped after their
                    // record is read.
                    switch (record.PlatformId)
                    {
                        case 0x0:
                        case 0x3:
                            {
                                // The IsNullOrEmpty guard keeps the first matching record for each
                                // name, so later records with the same ID and language are
                                // ignored.
                                if (record.NameId == 0x1 && record.LanguageId == kytdkl.bpqynq(3893))
                                    if (string.IsNullOrEmpty(FamilyName))
                                        FamilyName = Encoding.BigEndianUnicode.GetString(text, 0x0, text.Length);

                                if (record.NameId == 0x2 && record.LanguageId == kytdkl.bpqynq(3893))
                                    if (string.IsNullOrEmpty(SubfamilyName))
                                        SubfamilyName = Encoding.BigEndianUnicode.GetString(text, 0x0, text.Length);

                                if (record.NameId == 0x4 && record.LanguageId == kytdkl.bpqynq(3893))
                                    if (string.IsNullOrEmpty(FullName))
                                        FullName = Encoding.BigEndianUnicode.GetString(text, 0x0, text.Length);
                            }
                            break;
                    }
                }
            }
            catch (Exception e)
            {

                throw new InvalidOperationException(kytcux.urueyu, e);
            }
        }

        /// <summary>
        /// Holds one record's six ushort values in the order ReadNameRecord reads them.
        /// </summary>
        private class NameRecord
        {
            public ushort PlatformId;
            public ushort EncodingId;
            public ushort LanguageId;
            public ushort NameId;
            public ushort Length;
            public ushort Offset;
        }

        /// <summary>
        /// Object initializers run in written order, so these six reads follow the record layout.
        /// Reordering them would swap fields.
        /// </summary>
        private NameRecord ReadNameRecord() => new NameRecord
        {
            PlatformId = euxaix.dgdipg(),
            EncodingId = euxaix.dgdipg(),
            LanguageId = euxaix.dgdipg(),
            NameId = euxaix.dgdipg(),
            Length = euxaix.dgdipg(),
            Offset = euxaix.dgdipg()
        };
    }
}
