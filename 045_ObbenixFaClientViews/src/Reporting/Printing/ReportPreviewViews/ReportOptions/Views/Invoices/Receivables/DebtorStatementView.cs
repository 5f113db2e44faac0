/*
 * Lets users set debtor statement report options in stacked sections for period, party, header and
 * footer, and four checkbox options; activation binds these sections, tying each binding's
 * lifetime to the given disposables.
 */
using System;
using System.Reactive.Disposables;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Invoices.Receivables;
using Obbenix.Fa.Client.Views.Common;
using Obbenix.Fa.Client.Views.Reporting.ReportOptions.Views;

namespace Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Views.Invoices.Receivables;

public partial class DebtorStatementView : DebtorStatementViewBase
{
	public DebtorStatementView()
	{
		InitializeComponent();
	}

	protected override void OnWhenActivated(CompositeDisposable disposables)
	{
		// Every binding below dereferences ViewModel, so activation fails early when it is null.
		ArgumentNullException.ThrowIfNull(ViewModel);

		dateRangeControl.AssignDateRange(ViewModel.DateRange, disposables);

		baseOptionsControl.Bind(vm, disposables);

		titleOptionsControl.Bind(ViewModel, disposables);
		partyRangeControl.Assign(ViewModel.PartiesSelectionViewModel, disposables);

		base.OnWhenActivated(disposables);
	}
}
