/*
 * Holds one table directory record: tag, checksum, offset and length. Read and Write handle these
 * in that order, so the two stay symmetric.
 */
namespace DrabeRelCode.Extensions
{
    internal sealed class TableEntry
    {
        public uint Checksum;
        public kytdem Table;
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
        /// <summary>
        /// Object initializer members run in the order written, so they match the order of the
        /// fields in the stream.
        /// </summary>
        public static TableEntry Read(kytdek reader)
        {
            return new TableEntry()
            {
                Tag = reader.dgdipr(),
                Checksum = reader.dgdipi(),
                Offset = reader.dgdiph(),
                Length = (int)reader.dgdipi()
            };
        }
        /// <summary>
        /// Mirrors Read: the tag goes out as four bytes, and Length is cast back to uint.
        /// </summary>
        public void Write(FontWriter writer)
        {
            writer.WriteTag(Tag);
            writer.bblcgy(Checksum);
            writer.bblcgv(Offset);
            writer.bblcgy((uint)Length);
        }
        public int PaddedLength
        {
            get
            {
                // Because + binds tighter than &, the constant is added to Length first, and the
                // mask is applied to the sum.
                return Length + kytdkl.bpqynq(20) & kytdkl.bpqynq(121);
            }
        }
    }
}
