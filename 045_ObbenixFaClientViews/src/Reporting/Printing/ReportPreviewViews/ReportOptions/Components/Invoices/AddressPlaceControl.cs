/*
 * Shows one toggle switch and binds its on/off value two-way to a view-model property the caller
 * picks. AssignAddressPlace must run after construction, and the binding lasts until the given
 * disposables are disposed.
 */
using System;
using System.Linq.Expressions;
using System.Reactive.Disposables;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base;
using Obbenix.Fa.Client.Views.Common;
using Obbenix.Fa.Client.Views.Common.Helpers;
using Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components;
using ReactiveUI;

namespace Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components.Invoices;

public partial class AddressPlaceControl : SectionControl
{
    public AddressPlaceControl()
    {
        InitializeComponent();
    }

    public void AssignAddressPlace<TVM, TProp>(TVM viewModel, Expression<Func<TVM, TProp>> vmProperty, CompositeDisposable disposables)
        where TVM : BaseReportOptionsViewModel
    {
        ControlHelper.ApplyResources(this, viewModel, null);

        ViewModel = viewModel;

        // Two-way: flipping the switch writes back to the chosen property, and changes to that
        // property move the switch.
        this.Bind(viewModel, vmProperty, v => v.toggleSwitch.EditValue).DisposeWith(disposables);
    }
}
