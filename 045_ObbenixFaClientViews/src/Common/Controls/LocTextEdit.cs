/*
 * Single-line counterpart of the memo control: a labelled text editor plus a localize button whose
 * view model owns the LocalizedString. Typed text flows into Text and into the string. After
 * binding, JsonChanged pushes the string's Text back, filtered so that an unchanged value is not
 * reassigned. Its parts are recoloured from the application palette at construction and on every
 * skin change. The button can also receive a list of existing names for a uniqueness check.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using DevExpress.LookAndFeel;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Framework.Presentation.Common.Translate;
using Obbenix.Fa.Client.Framework.Presentation.Common.Validations;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base;
using Obbenix.Fa.Client.Views.Common.Style;

namespace Obbenix.Fa.Client.Views.Common.Controls;

public partial class LocTextEdit : DevExpress.XtraEditors.XtraUserControl, ISupportInitialize
{
    private LocalizedString LocString => btnLocalize.ViewModel.LocalizedString;
    public void ConfigureLocalizeUniqueness(IReadOnlyList<LocalizedString>? existingNames)
    {
        // Null means no uniqueness check is configured; an empty list is still passed on.
        if (existingNames == null)
        {
            return;
        }
            
        btnLocalize.ViewModel.ConfigureUniqueness(existingNames);
    }

    [DefaultValue(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public bool Required
    {
        get => textEdit.Required;
        set
        {
            textEdit.Required = value;
            // Only true is forwarded, and only if the view model exists; false leaves the view
            // model's required setup untouched.
            if(value)
                btnLocalize.ViewModel?.ConfigureRequired();
        }
    }
    
    public void BindRequiredValidation(ValidationViewModel vm, System.Reactive.Disposables.CompositeDisposable disposables)
    {
        textEdit.BindRequiredValidation(vm, disposables);
        // Set after binding, so the editor and the localize view model both end up marked
        // required.
        Required = true;
    }
    [Browsable(true)]
    [EditorBrowsable(EditorBrowsableState.Always)]
    public event EventHandler LocalizeClick
    {
        add => btnLocalize.Click += value;
        remove => btnLocalize.Click -= value;
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Bindable(true, BindingDirection.TwoWay)]
    public override string? Text
    {
        get => base.Text;
        set
        {
            base.Text = value;
            textEdit.Text = value;
        }
    }

    [Localizable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public string Title
    {
        get => textEdit.Title;
        set => textEdit.Title = value;
    }

    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Description("Gets or sets the placeholder text shown when the editor is empty.")]
    public string? NullValuePrompt
    {
        get => textEdit.Properties.NullValuePrompt;
        set => textEdit.Properties.NullValuePrompt = value;
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public int MaxTextLength
    {
        get => textEdit.Properties.MaxLength;
        set => textEdit.Properties.MaxLength = value;
    }

    public LocTextEdit()
    {
        InitializeComponent();
        textEdit.TextChanged += (s,e) =>
        {
            // The editor text goes to Text, whose setter echoes it to the editor, and then into
            // the localized string.
            LocString.Text = Text = textEdit.Text;
        };
        // Subscribes to the application-wide default look-and-feel; the designer Dispose removes
        // the handler again.
        UserLookAndFeel.Default.StyleChanged += OnPaletteChanged;
        // Applied once now, because StyleChanged fires only on later skin changes.
        SetSkinColors();
    }
    
    private void OnPaletteChanged(object? sender, EventArgs e) {
        SetSkinColors();
    }
    
    /// <summary>
    /// Every part gets the same neutral background, so the panel and button blend with the editor;
    /// the colours are read from AppColors on each call, so they follow the current skin.
    /// </summary>
    private void SetSkinColors() {
        var bg = AppColors.NeutralBackground1.Color;
        var fg = AppColors.NeutralForeground1.Color;
        BackColor = bg;
        textEdit.BackColor = bg;
        textEdit.ForeColor = fg;
        panelControl.BackColor = bg;
        btnLocalize.BackColor = bg;
    }

    public void BindValidation(ValidationViewModel vm, System.Reactive.Disposables.CompositeDisposable disposables)
    {
        textEdit.BindValidation(vm, disposables);
    }

    public void BindModel<TVM>(TVM viewModel, string propName, System.Reactive.Disposables.CompositeDisposable disposables)
        where TVM : BaseReportOptionsViewModel
    {
        btnLocalize.ViewModel.BindModel(viewModel, propName, disposables);
        // Copied only at bind time, so MaxTextLength must be set before binding for it to limit
        // the view model.
        btnLocalize.ViewModel.MaxTextLength = MaxTextLength;
        textEdit.Text = LocString.Text;
            
        // Each notification is mapped to the current Text and repeats are dropped, so JSON changes
        // that keep Text the same do not reassign the editor.
        LocString.JsonChanged
            .Select(_ => LocString.Text)
            .DistinctUntilChanged()
            .Subscribe(_ =>
            {
                textEdit.Text = LocString.Text;
            }).DisposeWith(disposables);
    }
    public void BindString(LocalizedString bindString, System.Reactive.Disposables.CompositeDisposable disposables)
    {
        // Same steps as BindModel, attached to an existing LocalizedString rather than a report
        // options property.
        btnLocalize.ViewModel.BindString(bindString, disposables);
        btnLocalize.ViewModel.MaxTextLength = MaxTextLength;
        textEdit.Text = LocString.Text;
        
        LocString.JsonChanged.Select(_ => LocString.Text).DistinctUntilChanged().Subscribe(_ =>
        {
            textEdit.Text = LocString.Text;
        }).DisposeWith(disposables);
    }
        
    public void BeginInit()
    {
        textEdit.Properties.BeginInit();
    }

    public void EndInit()
    {
        textEdit.Properties.EndInit();
    }
}
