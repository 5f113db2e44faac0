/*
 * Shows memo fields for the salutation, body and footer of a payables advice of settlement.
 * AssignTexts sets the view model, applies resources, then binds each field to its string. The
 * caller's disposables own the bindings.
 */
using System.Reactive.Disposables;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Invoices.Payables;
using Obbenix.Fa.Client.Views.Common.Helpers;
namespace Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components;

public partial class AdviceTextsControl : SectionControl {
    public AdviceTextsControl() {
        InitializeComponent();
    }

    public void AssignTexts(PayablesAdviceOfSettlementViewModel vm, CompositeDisposable disposables) {
        ViewModel = vm;
        ControlHelper.ApplyResources(this, vm);

        tbSalutation.BindString(vm.Salutation, disposables);
        tbText.BindString(vm.Text, disposables);
        tbFooter.BindString(vm.Footer, disposables);
    }
}
