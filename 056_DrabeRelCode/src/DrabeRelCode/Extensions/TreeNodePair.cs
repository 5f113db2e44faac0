/*
 * Holds two TreeNode references so they can be passed or returned as one object.
 */
namespace DrabeRelCode.Extensions
{
    internal sealed class TreeNodePair
    {
        internal TreeNode First;
        internal TreeNode Second;
    }
}
