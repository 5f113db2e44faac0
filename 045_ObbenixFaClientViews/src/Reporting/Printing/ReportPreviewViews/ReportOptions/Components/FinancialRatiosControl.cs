/*
 * Fills the financial-ratio lookup from a FinancialRatioViewModel: AssignFinancialRatios binds the
 * selected value through the view model's Options under "frTreeFID" and swaps the data source
 * whenever Formulas changes. The designer uses "Name" as the display member and "Id" as the value
 * member, so Formulas items must expose both.
 */
namespace Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components
{
    using System;
    using System.Reactive.Disposables;
    using ReactiveUI;
    using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.CoaBased.Special;
    using Obbenix.Fa.Client.Views.Common.Helpers;
    using Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components;

    public partial class FinancialRatiosControl : SectionControl
    {
        public FinancialRatiosControl()
        {
            InitializeComponent();
        }

        public void AssignFinancialRatios(
            FinancialRatioViewModel vm,
            CompositeDisposable disposables)
        {
            ControlHelper.ApplyResources(this, vm, null!);

            lookUpFinancialRatios.BindDynamicOptions(
               nameof(lookUpFinancialRatios.EditValue), vm.Options, "frTreeFID", disposables);

            // WhenAnyValue also emits the current Formulas at subscription, so the list is filled
            // immediately.
            vm.WhenAnyValue(x => x.Formulas)
                .Subscribe(x =>
                {
                    this.lookUpFinancialRatios.Properties.DataSource = x;
                })
                .DisposeWith(disposables);
        }
    }
}
