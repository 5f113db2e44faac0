/*
 * Reads the font's "name" table through the shared reader joerfk. The constructor hands parsing to
 * jbapgk, and readNamingRecord takes one record's six values from the reader's current position.
 */
namespace DrabeRelCode.Extensions
{
    /// <summary> Naming Table</summary><remarks>
    /// http://developer.apple.com/fonts/TTRefMan/RM06/Chap6name.html</remarks>
    internal sealed partial class shygwh : shygvu
    {
        public const string joerfe = "name";
        public ushort joerfn;
        public ushort joerio;
        public ushort joerip;

        /// <summary>
        /// These start as empty strings, not null, so they hold a value even if parsing never sets
        /// them.
        /// </summary>
        public string joeril = string.Empty;
        public string joerim = string.Empty;
        public string joerin = string.Empty;

        private byte[] nameData;

        /// <summary>Construct a new naming table.</summary>
        /// <param name="font">The TTF font.</param>
        public shygwh(shygvs font)
            : base(font, "name")
        {
            jbapgk();
        }


        /// <summary> Reads one naming record at the current file offset.</summary>
        private namingRecord readNamingRecord()
        {
            namingRecord record = new namingRecord();
            // Each call takes the next value from the reader, so reordering these reads would swap
            // record fields.
            record.platformId = joerfk.nqhicu(); // platformID
            record.encodingId = joerfk.nqhicu(); // encodingID
            record.languageId = joerfk.nqhicu(); // languageID
            record.nameId = joerfk.nqhicu(); // nameID
            record.length = joerfk.nqhicu(); // length
            record.offset = joerfk.nqhicu(); // offset
            return record;
        }

        /// <summary>
        /// Holds one record's raw values; length and offset are stored as read and are not used
        /// here.
        /// </summary>
        private class namingRecord
        {
            public ushort platformId;
            public ushort encodingId;
            public ushort languageId;
            public ushort nameId;
            public ushort length;
            public ushort offset;
        }
    }
}
