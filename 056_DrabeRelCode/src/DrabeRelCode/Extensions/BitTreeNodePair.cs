/*
 * Holds two BitTreeNode references, First and Second, in one object.
 */
namespace DrabeRelCode.Extensions
{
	internal sealed class BitTreeNodePair
	{
		internal BitTreeNode First;

		internal BitTreeNode Second;
	}
}
