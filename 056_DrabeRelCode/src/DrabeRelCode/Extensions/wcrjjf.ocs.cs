/*
 * Copies part of a source array into a private array once, at construction. Count and GetNode then
 * read only that copy.
 */
namespace DrabeRelCode.Extensions
{
    internal sealed class NodeSlice : INodeList
    {
        private readonly Node[] nodes;

        private static Node[] Slice(Node[] source, int offset, int length)
        {
            Node[] result = new Node[length];
            // The loop's start and step come from ConstantTable. Slots the loop skips stay null,
            // and Count still reports the full length.
            for (int index = ConstantTable.Get(3); index < length; index += ConstantTable.Get(2))
            {
                result[index] = source[offset + index];
            }

            return result;
        }

        public NodeSlice(Node[] source, int offset, int length)
        {
            nodes = Slice(source, offset, length);
        }

        public int Count
        {
            get { return nodes.Length; }
        }

        public Node GetNode(int index)
        {
            return nodes[index];
        }
    }
}
