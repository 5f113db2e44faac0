/*
 * Extends the DevExpress TreeList to track which node is under the mouse and to plug in
 * CustomTreeListViewInfo. Moving the mouse or leaving the control updates HoveredNode and repaints
 * the control, so drawing code can read the current hover target.
 */
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.ViewInfo;

namespace Obbenix.Fa.Client.Views.Vats.Controls;

public class CustomTreeList : TreeList
{
    /// <summary>
    /// Null while the pointer is outside the control or over no node.
    /// </summary>
    private TreeListNode? _hoveredNode;

    public CustomTreeList()
    {
    }

    protected CustomTreeList(object ignore)
        : base(ignore)
    {
    }

    public TreeListNode? HoveredNode => _hoveredNode;

    // Mouse Hover Events
    protected override void OnMouseMove(MouseEventArgs e)
    {
        base.OnMouseMove(e);

        var hitInfo = CalcHitInfo(e.Location);
        var newHoveredNode = hitInfo?.Node;

        // The control repaints only when the pointer moves onto another node or off all nodes, not
        // on every move inside the same row.
        if (newHoveredNode != _hoveredNode)
        {
            _hoveredNode = newHoveredNode;
            Invalidate();
        }
    }

    protected override void OnMouseLeave(EventArgs e)
    {
        base.OnMouseLeave(e);

        if (_hoveredNode != null)
        {
            _hoveredNode = null;
            Invalidate();
        }
    }

    protected override void OnVScroll(object? sender, EventArgs e)
    {
        base.OnVScroll(sender, e);
    }

    protected override void OnHScroll(object? sender, EventArgs e)
    {
        base.OnHScroll(sender, e);
        Invalidate();
    }

    // Custom ViewInfo für getrennten Content-Bereich
    protected override TreeListViewInfo CreateViewInfo()
    {
        return new CustomTreeListViewInfo(this);
    }
}
