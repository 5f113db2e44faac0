/*
 * A binary tree node with a leaf flag, a symbol, and Zero/One children.
 */
namespace DrabeRelCode.Extensions
{
	internal sealed class BitTreeNode
	{
		internal bool IsLeaf;

		internal ushort Symbol;

		internal BitTreeNode Zero;

		internal BitTreeNode One;
	}
}
