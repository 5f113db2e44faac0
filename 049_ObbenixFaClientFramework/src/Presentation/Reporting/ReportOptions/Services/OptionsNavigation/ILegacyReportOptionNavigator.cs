/*
 * Synchronous navigation to a legacy BaseReportOptionsViewModel for a report from a parent view
 * model, returning a bool, unlike the task-based IReportOptionNavigator.
 */
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Report;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Services.OptionsNavigation
{
    public interface ILegacyReportOptionNavigator
    {
        bool NavigateToOption(ViewModelBase parentViewModel, ReportItemViewModel report,
            BaseReportOptionsViewModel option);
    }
}
