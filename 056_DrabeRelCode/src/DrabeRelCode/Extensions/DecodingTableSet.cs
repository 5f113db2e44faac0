/*
 * Bundles a shycyj reference with four arrays into one data holder that has no methods.
 */
namespace DrabeRelCode.Extensions
{
    internal sealed class DecodingTableSet
    {
        public shycyj Table;

        /// <summary>
        /// Every array is allocated at construction, sized by a shyhmb.dpdmfl call.
        /// </summary>
        public int[] BlockValues = new int[shyhmb.dpdmfl(798)];

        public int[] MatrixValues = new int[shyhmb.dpdmfl(1389)];

        public int[] Positions = new int[shyhmb.dpdmfl(17)];

        public byte[] Lengths = new byte[shyhmb.dpdmfl(17)];
    }
}
