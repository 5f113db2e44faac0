/*
 * Presents a group of byte arrays as one indexed list, read either by direct position or through
 * an index map whose entries, starting at an offset, choose which array each position returns.
 */
#pragma warning disable
namespace DrabeRelCode
{
    namespace Extensions
    {
        sealed class IndexedByteArrays
        {
            private byte[][] arrays = null;
            private int[] indexMap = null;
            private int indexOffset = 0;

            public IndexedByteArrays()
            {
            }

            public IndexedByteArrays(byte[][] sourceArrays, int[] sourceIndexMap, int sourceOffset)
            {
                Set(sourceArrays, sourceIndexMap, sourceOffset);
            }

            /// <summary>
            /// With a map and offset 3, index 0 returns arrays[indexMap[3]]; without a map, the
            /// offset is ignored.
            /// </summary>
            public byte[] this[int i] { get { return indexMap == null ? arrays[i] : arrays[indexMap[i + indexOffset]]; } }

            /// <summary>
            /// Must run, here or via the constructor, before indexing.
            /// </summary>
            public void Set(byte[][] sourceArrays, int[] sourceIndexMap, int sourceOffset)
            {
                arrays = sourceArrays;
                indexMap = sourceIndexMap;
                indexOffset = sourceOffset;
            }
        }
    }
}
#pragma warning restore
