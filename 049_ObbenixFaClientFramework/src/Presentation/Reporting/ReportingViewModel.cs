/*
 * Defines the reporting module: its name and caption come from localized strings, and it opens
 * with one overview view model.
 */
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses.Module;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Localization;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting;

public class ReportingViewModel
    : ModuleViewModel
{
    public override string ModuleName => ReportingLocalization.Reports;

    /// <summary>
    /// The collection holds a single element, so the overview is the only initial view.
    /// </summary>
    protected override NavigatedViewModel[] CreateInitialViewModels()
    {
        return
        [
            this.CreateViewModel<ReportingOverviewViewModel>(true),
        ];
    }

    protected override string GetCaption()
    {
        return ReportingLocalization.Overview;
    }
}
