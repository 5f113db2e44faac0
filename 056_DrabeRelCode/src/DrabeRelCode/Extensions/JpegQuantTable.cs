/*
 * Holds a table of short values and a flag that records whether the table has been sent.
 */
namespace DrabeRelCode.Extensions
{
    internal sealed class JpegQuantTable
    {
        private bool sentTable;

        /// <summary>
        /// Only the reference is readonly; callers still write the elements in place.
        /// </summary>
        internal readonly short[] quantValues = new short[kytdkl.bpqynq(0x3A)];

        internal JpegQuantTable()
        {
        }

        public bool SentTable
        {
            get
            {
                return this.sentTable;
            }
            set
            {
                this.sentTable = value;
            }
        }
    }
}
