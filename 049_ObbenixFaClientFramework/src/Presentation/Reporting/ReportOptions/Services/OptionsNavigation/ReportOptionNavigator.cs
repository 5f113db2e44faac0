/*
 * Opens the options for a report. The optional configure callback runs first on the options view
 * model. Gl_Financial_Statement reports are then handed to the injected legacy navigator, and
 * every other report type is shown as modal settings on the parent view model.
 */
using System.Reactive.Threading.Tasks;
using System.Threading.Tasks;
using ReactiveUI;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Common;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Report;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Services.OptionsNavigation
{
    public class ReportOptionNavigator : IReportOptionNavigator
    {
        ILegacyReportOptionNavigator _legacyReportOptionNavigator;

        public ReportOptionNavigator(ILegacyReportOptionNavigator legacyReportOptionNavigator)
        {
            _legacyReportOptionNavigator = legacyReportOptionNavigator;
        }

        public async Task NavigateToOption(ViewModelBase parentViewModel, ReportOptionsViewModel reportOptionsViewModel, ReportItemViewModel report, Action<ReportOptionsViewModel>? configureOptions = null)
        {
            configureOptions?.Invoke(reportOptionsViewModel);

            var options = reportOptionsViewModel.OptionsViewModel;

            // If the legacy navigator returns false, nothing further happens and OkCommand is not
            // executed.
            if (report.ReportType == ReportType.Gl_Financial_Statement.Id)
            {
                if (_legacyReportOptionNavigator.NavigateToOption(parentViewModel, report, options))
                {
                    // Legacy report option navigator navigated to the option, so we invoke the OkCommand.
                    await options.OkCommand.Execute().ToTask();
                }
            }
            else
            {
                // Awaited, so this method completes only when the modal settings task completes.
                await parentViewModel.ShowModalSettings(reportOptionsViewModel);
            }
        }
    }
}
