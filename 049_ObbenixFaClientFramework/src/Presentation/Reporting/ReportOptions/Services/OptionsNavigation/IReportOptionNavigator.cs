/*
 * Awaitable navigation from a parent view model to a report's options view model;
 * configureOptions, an Action taking ReportOptionsViewModel, is optional and defaults to null.
 */
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Report;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Services.OptionsNavigation
{
    public interface IReportOptionNavigator
    {
        Task NavigateToOption(
            ViewModelBase parentViewModel,
            ReportOptionsViewModel reportOptionsViewModel,
            ReportItemViewModel report,
            Action<ReportOptionsViewModel>? configureOptions = null);
    }
}
