/*
 * A `PanelControl` with no border, zero margin and padding, and auto-sizing that grows and shrinks
 * to fit its contents.
 */
using DevExpress.XtraEditors;

namespace Obbenix.Fa.Client.Views.Common.Controls;

/// <summary>
/// Wrapper for <see cref="PanelControl"/> with default settings applied.
/// </summary>
public class ObbenixDefaultPanelControl : PanelControl
{
    public ObbenixDefaultPanelControl()
    {
        InitializeComponent();
    }
    private void InitializeComponent()
    {
        BeginInit();
        SuspendLayout();
        AutoSize = true;
        AutoSizeMode = AutoSizeMode.GrowAndShrink;
        BorderStyle = BorderStyles.NoBorder;
        Dock = DockStyle.None;
        Margin = new Padding(0);
        MaximumSize = new Size(0, 0);
        MinimumSize = new Size(0, 0);
        Padding = new Padding(0, 0, 0, 0);
        Size = new Size(500, 100);
        EndInit();
        ResumeLayout(false);
    }
}
