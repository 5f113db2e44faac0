/*
 * Event data that pairs a row's data object with the DevExpress tree node that shows it.
 */
using DevExpress.XtraTreeList.Nodes;

namespace Obbenix.Fa.Client.Views.Vats.Controls;

public class VatTreeNodeEventArgs(VatTreeNodeDataBase nodeData, TreeListNode treeNode) : EventArgs
{
    public VatTreeNodeDataBase NodeData { get; } = nodeData;
    public TreeListNode TreeNode { get; } = treeNode;
}
