/*
 * Pairs a labelled memo editor with a localize button whose view model owns the LocalizedString
 * being edited. Typing flows from the memo into Text and into the string. After BindModel or
 * BindString, each JsonChanged notification writes the string's Text back into the memo.
 */
using System.ComponentModel;
using System.Reactive.Disposables;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Framework.Presentation.Common.Translate;
using Obbenix.Fa.Client.Framework.Presentation.Common.Validations;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base;

namespace Obbenix.Fa.Client.Views.Common.Controls;

public partial class LocMemoEdit : DevExpress.XtraEditors.XtraUserControl, ISupportInitialize
{
    /// <summary>
    /// Read through the button's view model on each access, so it names whichever string the last
    /// BindModel or BindString attached.
    /// </summary>
    private LocalizedString LocString => btnLocalize.ViewModel.LocalizedString;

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
            memoEdit.Text = value;
        }
    }

    [Localizable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public string Title
    {
        get => memoEdit.Title;
        set => memoEdit.Title = value;
    }        

    [DefaultValue(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public bool Required
    {
        get => memoEdit.Required;
        set
        {
            // Only a true value reaches the view model, and only if the view model exists; setting
            // false later leaves its required setup as it was.
            memoEdit.Required = value;

            if (value)
            {
                btnLocalize.ViewModel?.ConfigureRequired();
            }
        }
    }
    
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public int MaxTextLength
    {
        get => memoEdit.Properties.MaxLength;
        set => memoEdit.Properties.MaxLength = value;
    }

    public LocMemoEdit()
    {
        InitializeComponent();
        btnLocalize.EditorMode = TranslateEditorMode.MemoEdit;
        memoEdit.TextChanged += (s,e) =>
        {
            // The memo text is stored in Text, whose setter echoes it to the memo, and then in the
            // localized string.
            LocString.Text = Text = memoEdit.Text;
        };
    }

    public void BindValidation(ValidationViewModel vm, System.Reactive.Disposables.CompositeDisposable disposables)
    {
        memoEdit.BindValidation(vm, disposables);
    }

    public void BindModel<TVM>(TVM viewModel, string propName, System.Reactive.Disposables.CompositeDisposable disposables)
        where TVM : BaseReportOptionsViewModel
    {
        // Binding comes first so that LocString and the text shown next refer to the new string;
        // MaxTextLength is copied only here, so later changes to it do not reach the view model.
        btnLocalize.ViewModel.BindModel(viewModel, propName, disposables);
        btnLocalize.ViewModel.MaxTextLength = MaxTextLength;
        memoEdit.Text = LocString.Text;
            
        // There is no duplicate filter, so each JsonChanged notification reassigns the memo text,
        // even when the text is unchanged.
        LocString.JsonChanged
            .Subscribe(_ =>
            {
                memoEdit.Text = LocString.Text;
            }).DisposeWith(disposables);
    }
    public void BindString(LocalizedString bindString, System.Reactive.Disposables.CompositeDisposable disposables)
    {
        // Same steps as BindModel, but the view model is attached to an existing LocalizedString
        // rather than a report options property.
        btnLocalize.ViewModel.BindString(bindString, disposables);
        btnLocalize.ViewModel.MaxTextLength = MaxTextLength;
        memoEdit.Text = LocString.Text;
        
        LocString.JsonChanged.Subscribe(_ =>
        {
            memoEdit.Text = LocString.Text;
        }).DisposeWith(disposables);
    }
        
    /// <summary>
    /// Forwarded only to the memo's Properties, so editor settings made by the designer are applied
    /// together at EndInit.
    /// </summary>
    public void BeginInit()
    {
        memoEdit.Properties.BeginInit();
    }

    public void EndInit()
    {
        memoEdit.Properties.EndInit();
    }
}
