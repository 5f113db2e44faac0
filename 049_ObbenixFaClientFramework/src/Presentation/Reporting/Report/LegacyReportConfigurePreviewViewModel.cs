/*
 * Sets up a report preview that passes false to its base and adds a side-settings child view
 * model, which only starts listening for events once the view is activated.
 */
using System.Reactive.Disposables;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses.Module;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.Report;

public class LegacyReportConfigurePreviewViewModel
    : ReportConfigurePreviewViewModel
{
    public LegacyReportConfigurePreviewViewModel(ReportItemViewModel report)
        : base(report, false)
    {
        this.SideSettings = this.CreateViewModel(() => new SideSettingsViewModel(), true);
    }

    protected override void OnWhenActivated(CompositeDisposable disposables)
    {
        // Base activation runs first, before the side settings begin listening.
        base.OnWhenActivated(disposables);

        this.SideSettings?.ListenEvents();
    }
}
