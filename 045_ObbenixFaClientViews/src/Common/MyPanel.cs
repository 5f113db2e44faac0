/*
 * Provides a panel that fills its parent with zero margin and padding, so its layout comes from
 * docking alone. Size, MinimumSize, MaximumSize, Margin and Padding are hidden from the property
 * grid, designer serialization and IntelliSense. Each hidden property only forwards to the base.
 */
using DevExpress.XtraEditors;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Obbenix.Fa.Client.Views.Common;

public class MyPanel : PanelControl
{
    private IContainer? components = null;

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public override Size MaximumSize
    {
        get => base.MaximumSize;
        set => base.MaximumSize = value;
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public override Size MinimumSize
    {
        get => base.MinimumSize;
        set => base.MinimumSize = value;
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public new Size Size
    {
        get => base.Size;
        set => base.Size = value;
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public new Padding Margin
    {
        get => base.Margin;
        set => base.Margin = value;
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public new Padding Padding
    {
        get => base.Padding;
        set => base.Padding = value;
    }
    /// <summary>
    /// Zero defaults mean a new panel already starts with no margin or padding, before the
    /// constructor assigns them again.
    /// </summary>
    protected override Padding DefaultMargin => new Padding(0);

    protected override Padding DefaultPadding => new Padding(0);

    /// <summary>
    /// Dock Fill makes the panel take the whole client area of whatever container it is added to.
    /// </summary>
    public MyPanel()
    {
        InitializeComponent();
        Dock = System.Windows.Forms.DockStyle.Fill;
        Padding = new System.Windows.Forms.Padding(0);
        Margin = new System.Windows.Forms.Padding(0);
    }

    /// <summary>
    /// components is the empty container created in InitializeComponent; it is disposed before the
    /// base releases the control.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
            components.Dispose();

        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        components = new Container();
    }
}
