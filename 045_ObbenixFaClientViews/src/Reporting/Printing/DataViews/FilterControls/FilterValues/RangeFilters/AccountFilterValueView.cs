/*
 * Range filter view whose editors are lookups over the view model's accounts, listing code and
 * name and storing the chosen account's code.
 */
using Obbenix.Fa.Client.Framework.Presentation.DataViews.FilterValues;
using ReactiveUI;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using System.ComponentModel;
using C = Obbenix.Fa.Client.Framework.Reporting.Common;
using DevExpress.XtraEditors.Repository;
namespace Obbenix.Fa.Client.Views.Reporting.Printing.DataViews.FilterControls.FilterValues.RangeFilters;

public partial class AccountFilterValueView : RangeFilterValueView, IViewFor<AccountFilterValueViewModel>
{
    public AccountFilterValueView()
    {
        InitializeComponent();
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public new AccountFilterValueViewModel? ViewModel { get => (AccountFilterValueViewModel?)base.ViewModel; set => base.ViewModel = value; }

    protected override Control? CreateValueControl()
    {
        ArgumentNullException.ThrowIfNull(ViewModel, nameof(ViewModel));

        var editor = new LookUpEdit();


        // WhenAnyValue emits the current value at once and again on every change, so each editor's
        // list follows later replacements of Accounts.
        ViewModel.WhenAnyValue(x => x.Accounts)
            .Subscribe(x =>
            {
                editor.Properties.DataSource = ViewModel.Accounts;
            });



        // With both members set to Code, EditValue, and with it the bound single, From or To
        // value, holds the account code shown in the box.
        editor.Properties.DisplayMember = "Code";
        editor.Properties.ValueMember = "Code";
        editor.Properties.Columns.AddRange(new[] {
             new LookUpColumnInfo("Code", "Code"),
             new LookUpColumnInfo("Name", "Name"),
        });

        return editor;
    }

    protected override string GetValuePropertyName() => "EditValue";
}
