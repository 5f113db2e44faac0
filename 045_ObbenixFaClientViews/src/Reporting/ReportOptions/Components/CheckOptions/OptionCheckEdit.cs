/*
 * Wraps a DevExpress CheckEdit in a borderless panel of fixed size 268×32, so that one report
 * option shows as one checkbox row. Setting Option writes the option's NameAttribute text into the
 * checkbox caption. Text, Checked and Properties all pass straight through to the inner CheckEdit.
 * The inner box's CheckedChanged is raised again as this control's own CheckedChanged event.
 */
using System;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base.Common;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Obbenix.Fa.Client.Framework.Common;

namespace Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions;

public class OptionCheckEdit : PanelControl
{
    private static readonly Font ItemFont = new Font("Segoe UI", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
    
    private CommonOption _option;
    private CheckEdit _checkEdit;
    private IContainer components = null;

    protected override Padding DefaultMargin => new(0);

    protected override Size DefaultMinimumSize => new(268, 32);

    protected override Size DefaultMaximumSize => new(268, 32);

    protected override Size DefaultSize => new(268, 32);

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public CommonOption Option
    {
        get => _option;
        set
        {
            if (_option != value)
            {
                _option = value;
                // The caption is set only when a different option is assigned. An option with no
                // NameAttribute gives an empty caption.
                Text = OptionName;
            }
        }
    }

    public CheckEdit CheckEdit => _checkEdit;

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public bool Checked
    {
        get => _checkEdit.Checked;
        set => _checkEdit.Checked = value;
    }
    public event EventHandler CheckedChanged;

    protected virtual void OnCheckedChanged(object? sender, EventArgs e)
    {
        // The sender is replaced with this panel, so subscribers see the wrapper rather than the
        // inner CheckEdit.
        CheckedChanged?.Invoke(this, e);
    }

    public RepositoryItemCheckEdit Properties => _checkEdit.Properties;
    public string OptionName => Option.GetAttribute<NameAttribute>()?.Name ?? string.Empty;

    public override string Text
    {
        get => _checkEdit.Text;
        set => _checkEdit.Text = value;
    }

    public OptionCheckEdit()
    {
        // The inner CheckEdit must exist before InitializeComponent runs, because that method sets
        // Properties.Caption, which reads _checkEdit.Properties.
        _checkEdit = new CheckEdit();
        InitializeComponent();
        this.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        _checkEdit.Margin = new Padding(0);
        // The inner box is pinned to the panel's 268×32 size, so it fills the panel exactly.
        _checkEdit.MaximumSize = _checkEdit.MinimumSize = _checkEdit.Size = this.DefaultSize;
        _checkEdit.Font = ItemFont;
        _checkEdit.Properties.Appearance.Options.UseTextOptions = true;
        // Captions too long for the fixed 268-pixel width are cut at a word boundary and end with
        // an ellipsis.
        _checkEdit.Properties.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisWord;
        Controls.Add(_checkEdit);
        _checkEdit.CheckedChanged += OnCheckedChanged;

        this.Margin = this.DefaultMargin;
    }
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        this.Margin = new Padding(0);
        this.MaximumSize = new Size(268, 32);
        this.MinimumSize = new Size(268, 32);
        this.Name = "checkEdit";
        Properties.Caption = "checkEdit";
        this.Size = new Size(268, 32);
    }
}
