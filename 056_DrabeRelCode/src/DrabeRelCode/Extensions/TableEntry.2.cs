/*
 * Describes one table record by tag, checksum, offset and length, and reads those fields from a
 * reader in a fixed order.
 */
namespace DrabeRelCode.Extensions
{
    internal sealed class TableEntry
    {
        public uint Checksum;

        public upnqrk Table;

        public int Length;

        public int Offset;

        public string Tag;

        public TableEntry()
        {
        }

        public TableEntry(string tag)
        {
            Tag = tag;
        }

        public static TableEntry Read(upnqri reader)
        {
            // Initializer assignments run as written, so the reader is consumed as tag, checksum,
            // offset, then length.
            return new TableEntry
            {
                Tag = reader.hfegql(),
                Checksum = reader.hfegqc(),
                Offset = reader.hfegqb(),
                Length = (int)reader.hfegqc()
            };
        }

        /// <summary>
        /// Addition binds tighter than &amp;, so the first value is added to Length before the
        /// second masks the sum.
        /// </summary>
        public int AlignedLength => Length + upnrho.qvqupb(20) & upnrho.qvqupb(95);
    }
}
