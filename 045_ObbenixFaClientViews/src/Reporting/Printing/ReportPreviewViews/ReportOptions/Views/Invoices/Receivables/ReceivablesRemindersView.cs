/*
 * Options panel for the reminders report, stacking address place, reminder level, texts, column
 * titles and row titles from top to bottom; on each activation every section is wired to the same
 * view model with the activation's disposables.
 */
using System.Reactive.Disposables;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Invoices.Receivables;
using Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components;
using Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components;
using Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components.Invoices;

namespace Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Views.Invoices.Receivables
{
    public partial class ReceivablesRemindersView
        : Reporting.ReportOptions.Views.ReceivablesRemindersViewBase
    {
        public ReceivablesRemindersView()
        {
            InitializeComponent();
        }

        protected override void OnWhenActivated(CompositeDisposable disposables)
        {
            ArgumentNullException.ThrowIfNull(ViewModel);

            remindersLevelControl.Assign(ViewModel, disposables);
            // The selector names the view model property that holds the address position; the
            // single-invoice view passes IsAddressPositionRight instead.
            addressPlaceControl.AssignAddressPlace(ViewModel, vm => vm.IsRightPosition, disposables);
            remindersTextsControl.AssignTexts(ViewModel, disposables);
            remindersColumnTitlesControl.AssignTitles(ViewModel, disposables);
            remindersRowTitlesControl.AssignTitles(ViewModel, disposables);

            // Base activation runs only after all five sections are assigned.
            base.OnWhenActivated(disposables);
        }
    }
}
