/*
 * Placeholder legacy option navigator whose only method throws NotImplementedException, so when it
 * is the navigator given to ReportOptionNavigator, Gl_Financial_Statement reports fail instead of
 * opening options.
 */
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Report;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Services.OptionsNavigation
{
    public class NullLegacyReportOptionNavigator : ILegacyReportOptionNavigator
    {
        public bool NavigateToOption(ViewModelBase parentViewModel, ReportItemViewModel report, BaseReportOptionsViewModel option)
        {
            throw new NotImplementedException("Legacy report option navigator is not implemented.");
        }
    }
}
