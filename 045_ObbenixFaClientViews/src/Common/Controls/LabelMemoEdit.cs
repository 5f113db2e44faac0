/*
 * A composite multi-line text field: a title label, a memo editor and a validation message area
 * are stacked top to bottom and exposed as one control. Text is mirrored both ways between this
 * control and the inner editor. Title, required state and required-field validation are delegated
 * to a RequiredFieldSupport built over the three inner controls. BeginInit and EndInit forward to
 * the editor's properties, so designer batching reaches the editor.
 */
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Reactive.Disposables;

using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

using Obbenix.Fa.Client.Framework.Presentation.Common.Validations;
using Obbenix.Fa.Client.Views.Interfaces;
using Obbenix.Fa.Client.Views.Reporting.Printing.DataViews;

namespace Obbenix.Fa.Client.Views.Common.Controls;

public class LabelMemoEdit : XtraUserControl, ISupportInitialize, ITextControl
{
    private readonly RequiredFieldSupport _requiredField;

    private IContainer? components = null;
    private DescriptionLabel lblTitle;
    private MemoEditEx memoEdit;
    private ValidationControl validationControl;

    public LabelMemoEdit()
    {
        InitializeComponent();
        // This must run after InitializeComponent, because it needs the three child controls to
        // exist.
        _requiredField = new RequiredFieldSupport(memoEdit, lblTitle, validationControl);

        // Copies typed text into base.Text so that bindings on Text see user edits. The setter
        // then writes the same string back into memoEdit.
        memoEdit.TextChanged += (s, e) => Text = memoEdit.Text;
    }

    [Description("Fires when the editor’s value is about to change.")]
    [DXCategory("Events")]
    public event ChangingEventHandler EditValueChanging
    {
        add => Properties.EditValueChanging += value;
        remove => Properties.EditValueChanging -= value;
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Bindable(true, BindingDirection.TwoWay)]
    public override string? Text
    {
        get => base.Text;
        [param: AllowNull]
        set
        {
            base.Text = value;
            memoEdit.Text = value;
        }
    }

    [Localizable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public string? Title
    {
        get => _requiredField.Title;
        set => _requiredField.Title = value;
    }

    [DefaultValue(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public bool Required
    {
        get => _requiredField.Required;
        set => _requiredField.Required = value;
    }

    [Description("Gets an object containing this editor’s settings.")]
    [DXCategory("Properties")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public RepositoryItemTextEdit Properties => memoEdit.Properties;

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public int MaxTextLength
    {
        get => memoEdit.Properties.MaxLength;
        set => memoEdit.Properties.MaxLength = value;
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public int EditHeight
    {
        // The getter reports only the editor's minimum height. Values of 32 or less are ignored,
        // so the designer's 32-pixel minimum stays. A value of 80 sets MinimumSize to (0, 80),
        // where width 0 imposes no width limit.
        get => memoEdit.MinimumSize.Height;
        set
        {
            if (value > 32)
            {
                memoEdit.MinimumSize = new(0, value);
            }
        }
    }

    public void BindValidation(ValidationViewModel vm, CompositeDisposable disposables)
    {
        validationControl.Bind(vm, disposables, null);
    }

    public void BindRequiredValidation(ValidationViewModel vm, CompositeDisposable disposables)
    {
        _requiredField.BindRequiredValidation(vm, disposables);
    }

    #region ISupportInitialize

    public void BeginInit()
    {
        memoEdit.Properties.BeginInit();
    }

    public void EndInit()
    {
        memoEdit.Properties.EndInit();
    }

    #endregion ISupportInitialize

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary>
    /// Children are added in reverse order because WinForms docks the last-added control first. The
    /// result is lblTitle at the top, memoEdit at 24, and the validation area at 56, which starts 0
    /// high and grows with its content.
    /// </summary>
    private void InitializeComponent()
    {
        lblTitle = new DescriptionLabel();
        memoEdit = new MemoEditEx();
        validationControl = new ValidationControl();
        ((ISupportInitialize)memoEdit.Properties).BeginInit();
        SuspendLayout();
        // 
        // lblTitle
        // 
        lblTitle.AllowHtmlString = true;
        lblTitle.Appearance.Font = new Font("Segoe UI", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
        lblTitle.Appearance.Options.UseFont = true;
        lblTitle.Appearance.Options.UseTextOptions = true;
        lblTitle.Appearance.TextOptions.Trimming = Trimming.EllipsisCharacter;
        lblTitle.AutoEllipsis = true;
        lblTitle.AutoSizeMode = LabelAutoSizeMode.None;
        lblTitle.Dock = DockStyle.Top;
        lblTitle.Location = new Point(0, 0);
        lblTitle.MaximumSize = new Size(0, 24);
        lblTitle.Name = "lblTitle";
        lblTitle.Size = new Size(265, 24);
        lblTitle.TabIndex = 0;
        lblTitle.Text = "Title";
        // 
        // memoEdit
        // 
        memoEdit.Dock = DockStyle.Top;
        memoEdit.Location = new Point(0, 24);
        memoEdit.Margin = new Padding(0);
        memoEdit.MinimumSize = new Size(0, 32);
        memoEdit.Name = "memoEdit";
        memoEdit.Properties.Appearance.Font = new Font("Segoe UI", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
        memoEdit.Properties.Appearance.Options.UseFont = true;
        memoEdit.Properties.MaxLength = 100;
        memoEdit.Size = new Size(265, 32);
        memoEdit.TabIndex = 1;
        // 
        // validationControl
        // 
        validationControl.AutoSize = true;
        validationControl.AutoSizeMode = AutoSizeMode.GrowAndShrink;
        validationControl.Dock = DockStyle.Top;
        validationControl.IsInvalid = false;
        validationControl.Location = new Point(0, 56);
        validationControl.Margin = new Padding(0);
        validationControl.Name = "validationControl";
        validationControl.Size = new Size(265, 0);
        validationControl.TabIndex = 2;
        validationControl.TabStop = false;
        // 
        // LabelMemoEdit
        // 
        AutoScaleDimensions = new SizeF(6F, 13F);
        AutoScaleMode = AutoScaleMode.Font;
        AutoSize = true;
        AutoSizeMode = AutoSizeMode.GrowAndShrink;
        Controls.Add(validationControl);
        Controls.Add(memoEdit);
        Controls.Add(lblTitle);
        Margin = new Padding(0);
        MinimumSize = new Size(265, 0);
        Name = "LabelMemoEdit";
        Size = new Size(265, 56);
        ((ISupportInitialize)memoEdit.Properties).EndInit();
        ResumeLayout(false);
        PerformLayout();
    }

    #endregion
}
