/*
 * Provides a grid-embeddable lookup item for account codes that ReactiveUI can treat as a view.
 * The constructor creates Code and Name columns and captions them. Bind ties a view-model property
 * two-way to DataSource and makes Code both the shown and the stored value. Its subscriptions live
 * in a composite disposable that is released when the item is disposed.
 */
using System.ComponentModel;
using System.Linq.Expressions;
using System.Reactive.Disposables;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using ReactiveUI;
using Obbenix.Fa.Client.Framework.Framework.Services.Reporting;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Localization;
using Obbenix.Fa.Client.Views.Common.Controls;

namespace Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components;

public class AccountRepositoryItemLookUpEdit : ObbenixRepositoryItemLookUpEdit, IViewFor, IActivatableView
{
    /// <summary>
    /// Collects the Bind subscriptions and is disposed by the Disposed handler set in the
    /// constructor.
    /// </summary>
    private readonly System.Reactive.Disposables.CompositeDisposable _disposables = new();

    public AccountRepositoryItemLookUpEdit() {
        // The columns must exist before Localize runs, because it looks them up by the field names
        // "Code" and "Name".
        Columns.AddRange(new[] { new LookUpColumnInfo("Code"), new LookUpColumnInfo("Name") });
        Localize();
        Disposed += (_, _) => _disposables.Dispose();
    }

    [Localizable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public string NullTextCaption {
        get => NullText;
        set => NullText = value;
    }

    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public object? ViewModel { get; set; }

    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public LookUpColumnInfoCollection Columns => base.Columns;

    public void Bind<TViewModel, TVMProp>(TViewModel viewModel, Expression<Func<TViewModel, TVMProp>> vmProperty)
        where TViewModel : class {
        ViewModel = viewModel;

        // The returned binding is added to _disposables, so it ends when this item is disposed.
        this.Bind(viewModel, vmProperty, x => x.DataSource)
            .DisposeWith(_disposables);

        // With display and value both "Code", the chosen row's code string becomes the edit value.
        DisplayMember = "Code";
        ValueMember = "Code";
    }

    public void Localize() {
        Columns["Code"].Caption = ReportingLocalization.LookUpColumnInfo_Account_Code;
        Columns["Name"].Caption = ReportingLocalization.LookUpColumnInfo_Account_Name;
    }
}
