/*
 * Supplies a tree view info whose cell text padding is 12 on the left and right and 8 on the top
 * and bottom.
 */
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.ViewInfo;

namespace Obbenix.Fa.Client.Views.Vats.Controls;

// ViewInfo für getrennten Content-Bereich
public class CustomTreeListViewInfo(TreeList treeList) : TreeListViewInfo(treeList)
{
    public override Padding CellTextPadding => new(12, 8, 12, 8);
}
