/*
 * Reads the "name" table header, then walks its records, keeping three names decoded as big-endian
 * UTF-16. The header fields and each record come from sequential reads on jvoqyn through
 * ReadRecord. String bytes are copied by absolute position from jvoqyn.bnfocm.ckrlph, so the
 * copies do not move the record reads. FamilyName, SubfamilyName and FullName each keep the first
 * matching record and stay empty when none matches.
 */
using System;
using System.Text;

namespace DrabeRelCode.Extensions
{
    internal sealed class NamingTable : wbbpxy
    {
        public const string Tag = "name";
        public ushort Format;
        public ushort Count;
        public ushort StringOffset;
        public string FamilyName = string.Empty;
        public string SubfamilyName = string.Empty;
        public string FullName = string.Empty;
        private byte[] tableData;
        public NamingTable(wbbpxw font)
            : base(font, wbbqea.ivdtrb("", 58086))
        {
            Read();
        }
        public void Read()
        {
            try
            {
                // The buffer is sized by jvoqyo.ypjvlr but receives jvoqyo.imotyk bytes from
                // position jvoqyo.imotyl. BlockCopy throws when the count exceeds the buffer, and
                // the catch turns that into InvalidOperationException.
                tableData = new byte[jvoqyo.ypjvlr];
                Buffer.BlockCopy(jvoqyn.bnfocm.ckrlph, jvoqyo.imotyl, tableData, wbbqdx.ivdtqr(3), jvoqyo.imotyk);
                Format = jvoqyn.xwfdst();
                Count = jvoqyn.xwfdst();
                StringOffset = jvoqyn.xwfdst();
                for (int index = wbbqdx.ivdtqr(3); index < Count; index += wbbqdx.ivdtqr(2))
                {
                    NameRecord record = ReadRecord();
                    byte[] data = new byte[record.Length];
                    // The string's position is the table start plus StringOffset plus the record's
                    // Offset; for example, 1000 + 54 + 20 starts the copy at 1074. The copy runs
                    // before the platform check, so a record whose range lies outside the buffer
                    // throws even if it would have been skipped.
                    Buffer.BlockCopy(jvoqyn.bnfocm.ckrlph, jvoqyo.imotyl + StringOffset + record.Offset, data, wbbqdx.ivdtqr(3), record.Length);
                    // Only two PlatformId values go on to the name checks; other records are
                    // skipped after their bytes are copied.
                    if (record.PlatformId != 0 && record.PlatformId != wbbqdx.ivdtqr(20))
                        continue;
                    // Each name is set only while it is still empty, so the first record with the
                    // matching NameId and LanguageId wins, and later duplicates are ignored.
                    if (record.NameId == wbbqdx.ivdtqr(2) && record.LanguageId == wbbqdx.ivdtqr(3869) && string.IsNullOrEmpty(FamilyName))
                    {
                        FamilyName = Encoding.BigEndianUnicode.GetString(data, wbbqdx.ivdtqr(3), data.Length);
                    }
                    if (record.NameId == wbbqdx.ivdtqr(9) && record.LanguageId == wbbqdx.ivdtqr(3869) && string.IsNullOrEmpty(SubfamilyName))
                    {
                        SubfamilyName = Encoding.BigEndianUnicode.GetString(data, wbbqdx.ivdtqr(3), data.Length);
                    }
                    if (record.NameId == wbbqdx.ivdtqr(10) && record.LanguageId == wbbqdx.ivdtqr(3869) && string.IsNullOrEmpty(FullName))
                    {
                        FullName = Encoding.BigEndianUnicode.GetString(data, wbbqdx.ivdtqr(3), data.Length);
                    }
                }
            }
            catch (Exception ex)
            {
                throw new InvalidOperationException(wbbpoj.smeamp, ex);
            }
        }


        /// <summary>
        /// Reads six consecutive ushort fields in record order. It must run exactly once per record
        /// so that the next call starts at the following record.
        /// </summary>
        private NameRecord ReadRecord()
        {
            return new NameRecord
            {
                PlatformId = jvoqyn.xwfdst(),
                EncodingId = jvoqyn.xwfdst(),
                LanguageId = jvoqyn.xwfdst(),
                NameId = jvoqyn.xwfdst(),
                Length = jvoqyn.xwfdst(),
                Offset = jvoqyn.xwfdst()
            };
        }

        /// <summary>
        /// EncodingId is read to keep the six-field layout in step, but the filtering in Read does
        /// not test it.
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
    }
}
