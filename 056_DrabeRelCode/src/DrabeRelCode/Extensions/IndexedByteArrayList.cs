/*
 * Looks up byte arrays by position, either directly or through an index table shifted by an
 * offset.
 */
namespace DrabeRelCode.Extensions
{
    internal sealed class IndexedByteArrayList
    {
        private byte[][] arrays;
        private int[] indices;
        private int offset;

        public byte[] this[int i]
        {
            get
            {
                // With offset 2, position 0 reads indices[2].
                return this.indices == null ? this.arrays[i] : this.arrays[this.indices[i + offset]];
            }
        }
    }
}
