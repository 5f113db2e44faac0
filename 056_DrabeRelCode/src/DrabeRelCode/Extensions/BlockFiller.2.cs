/*
 * Builds a byte array of the requested length by copying successive blocks from a BlockGenerator
 * until the array is full.
 */
namespace DrabeRelCode.Extensions {
    using global::DrabeRelCode;
    
    
    internal abstract class BlockFiller {
        
        public static byte[] Fill(BlockGenerator source, int length) {
            byte[] result = new byte[length];
            int offset = IntegerTable.Get(3);
            while (offset < length) {
                byte[] block = source.NextBlock();
                // Taking the smaller of block length and remaining space cuts the last block short
                // instead of writing past the result's end.
                int count = global::System.Math.Min(block.Length, length - offset);
                int blockOffset = IntegerTable.Get(3);
                global::System.Array.Copy(block, blockOffset, result, offset, count);
                offset += count;
            }
            return result;
        }
        
        protected BlockFiller() {
        }
    }
}
