/*
 * Picks the family, subfamily and version strings out of a font's name table. ReadName, run from
 * the constructor, reads three header values and then one six-field record for each of Count
 * records. For every record it copies the bytes the record points at, and decodes them only when
 * the platform, language and name identifiers match. Strings are located from uqfith.wlbcop plus
 * StringStorageOffset, so the header must be read before any string is copied.
 */
using System;
using System.Text;
namespace DrabeRelCode.Extensions
{
    /// <summary>
    /// The 'name' table provides a place in the font for many kinds of name string required by applications.
    /// </summary>
    internal sealed class NameTable : wcrmia
    {
        public const string Tag = "name"; //Table-Tag

        /// <summary>
        /// Stays empty unless a platform 0 or 3 record with name ID 1 and language 0x409 is found;
        /// the first match that decodes to a non-empty string is kept.
        /// </summary>
        public string FamilyName = string.Empty; //Family Name

        public string SubFamilyName = string.Empty; //SubFamily Name

        public string VersionName = string.Empty; //Version Name

        public ushort Format; //Format
        public ushort Count; //Count
        public ushort StringStorageOffset; //stringStorageOffset
        private byte[] tableData; //buff

        /// <summary>
        /// Parsing 'name' table Buffer storage
        /// </summary>
        public NameTable(wcrmhy reader)
            : base(reader, wcrmyh.sqfrgm("", 59627))
        {
            ReadName();
        }

        /// <summary>
        /// Parsing 'name' Table.
        /// </summary>
        public void ReadName()
        {
            int rec = 0;
            NameRecord nbt;
            byte[] value = null;
            try
            {
                tableData = new byte[this.uqfith.ecrbyv];
                System.Buffer.BlockCopy(this.uqfitg.xifawn.wefdxz, this.uqfith.wlbcop, this.tableData, 0, this.uqfith.wlbcoo);
                Format = uqfitg.lifrlk();
                Count = uqfitg.lifrlk();
                StringStorageOffset = uqfitg.lifrlk();
                rec = 0;

                // A Count of 0 skips the loop and leaves all three names empty. Every record is
                // read whether or not it matches, so the calls stay in step with the record list.
                while (rec < this.Count)
                {
                    nbt = this.ReadNameRecord();
                    value = new byte[nbt.Length];
                    // The source position is wlbcop + StringStorageOffset + Offset, summed as int.
                    // For example, 1000 + 54 + 12 copies from byte 1066. A span past the end of
                    // wefdxz makes BlockCopy throw, and the catch rewraps that exception.
                    System.Buffer.BlockCopy(uqfitg.xifawn.wefdxz, uqfith.wlbcop + StringStorageOffset + nbt.Offset, value, 0, nbt.Length);

                    // Platforms 0 (Unicode) and 3 (Windows) store these names as UTF-16
                    // big-endian, which is how they are decoded. 0x409 is the Windows language ID
                    // for US English, and name IDs 1, 2 and 5 are family, subfamily and version.
                    if (nbt.PlatformId == 0 || nbt.PlatformId == 3)
                    {
                        if (nbt.NameId == 1 && nbt.LanguageId == 0x409 && string.IsNullOrEmpty(FamilyName))
                        {
                            // Decodes two bytes per character, so a Length of 10 gives a
                            // five-character name.
                            FamilyName = Encoding.BigEndianUnicode.GetString(value, 0, value.Length);
                        }
                        if (nbt.NameId == 2 && nbt.LanguageId == 0x409 && string.IsNullOrEmpty(SubFamilyName))
                        {
                            SubFamilyName = Encoding.BigEndianUnicode.GetString(value, 0, value.Length);
                        }
                        if (nbt.NameId == 5 && nbt.LanguageId == 0x409 && string.IsNullOrEmpty(VersionName))
                        {
                            VersionName = Encoding.BigEndianUnicode.GetString(value, 0, value.Length);
                        }
                    }

                    rec++;
                }
            }
            catch (Exception exc)
            {
                // Any failure, including an out-of-range copy, surfaces as
                // InvalidOperationException with wcrlyk.nlbsha and the original as inner
                // exception.
                throw new InvalidOperationException(wcrlyk.nlbsha, exc);
            }
        }

        /// <summary>
        /// The six lifrlk calls run in the initializer's written order, which C# guarantees, so the
        /// members must stay listed in this order.
        /// </summary>
        private NameRecord ReadNameRecord()
        {
            return new NameRecord()
            {
                PlatformId = this.uqfitg.lifrlk(),
                EncodingId =this.uqfitg.lifrlk(),
                LanguageId = this.uqfitg.lifrlk(),
                NameId = uqfitg.lifrlk(),
                Length = this.uqfitg.lifrlk(),
                Offset =this.uqfitg.lifrlk()
            };
        }

        #region  Nested 

        private class NameRecord
        { public ushort PlatformId; public ushort EncodingId; public ushort LanguageId; public ushort NameId; public ushort Length; public ushort Offset; }

        #endregion
    }//NameTable
}
