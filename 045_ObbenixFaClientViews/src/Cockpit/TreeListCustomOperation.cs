/*
 * Sets a parent node's expanded state from the text in its IsExpanded cell, as a tree-list node
 * operation.
 */
namespace Obbenix.Fa.Client.Views.Cockpit;

using DevExpress.XtraTreeList.Nodes;

using DevExpress.XtraTreeList.Nodes.Operations;

public class TreeListCustomOperation : TreeListOperation
{
    public override void Execute(TreeListNode node)
    {
        if (node.HasChildren)
        {
            // A null cell becomes empty text, which fails parsing like any other non-boolean text,
            // so Expanded stays unchanged.
            if (bool.TryParse(node["IsExpanded"]?.ToString() ?? "", out bool isExpanded))
            {
                node.Expanded = isExpanded;
            }
        }
    }
}
