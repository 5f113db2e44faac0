/*
 * Displays the chosen payment runs in a read-only button edit, and its button asks the view model
 * to open a selection dialog.
 */
using System.Reactive.Disposables;
using ReactiveUI;
using Obbenix.Fa.Client.Framework.Common.ItemsSelection;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Invoices;
using Obbenix.Fa.Client.Views.Common.Helpers;
using Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components;

namespace Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components.Invoices;

public partial class PaymentRunButtonEditControl: SectionControl
{
    public PaymentRunButtonEditControl()
    {
        InitializeComponent();
    }

    public void AssignPaymentRun(PaymentRunSelectionViewModel viewModel, CompositeDisposable disposables)
    {
        this.ApplyResources(viewModel);
        ViewModel = viewModel;

        // The editor text mirrors ValuesText. Because the designer makes the editor read-only,
        // only the view model changes it.
        this.Bind(viewModel, x => x.ValuesText, x => x.buttonEditPR.Text).DisposeWith(disposables);
        // Like the text binding, the command binding is released when disposables is disposed.
        this.BindCommand(viewModel, x => x.ShowDialogCommand, x => x.buttonEditPR).DisposeWith(disposables);
    } 
}
