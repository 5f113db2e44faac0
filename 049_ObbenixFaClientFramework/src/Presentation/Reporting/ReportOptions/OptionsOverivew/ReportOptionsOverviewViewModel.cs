/*
 * Shows a summary of a stored option set. Setting OptionId builds the matching options view model,
 * loads it, and rebuilds PreviewSections whenever that model asks for a refresh. A
 * SerialDisposable holds the current model together with its refresh subscription, so switching
 * ids disposes the previous pair.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Disposables;
using System.Reactive.Linq;

using ReactiveUI;
using ReactiveUI.Fody.Helpers;

using Obbenix.Fa.Client.Framework.Common;
using Obbenix.Fa.Client.Framework.DI;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Localization;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Report;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base.Common;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.OptionsOverivew;

public class ReportOptionsOverviewViewModel : InitializedViewModel
{
    private readonly SerialDisposable _previewSubscription = new();
    private BaseReportOptionsViewModel? _options;
    private readonly ReportItemViewModel _report;

    public ReportOptionsOverviewViewModel(ReportItemViewModel report)
    {
        PreviewSections = [];
        _report = report;
        _previewSubscription.DisposeWith(Disposables);

        this.WhenAnyValue(x => x.OptionId)
            .WhereNotNull()
            .Subscribe(x =>
            {
                // The preview is hooked up before LoadCommand runs, so refresh requests raised by
                // the load reach RefreshPreviewSections.
                _options = BaseReportOptionsViewModel.CreateFrom(GetReportForOptions(), x);
                ObservePreview(_options);
                _options.LoadCommand.Execute().Subscribe().DisposeWith(Disposables);
            })
            .DisposeWith(Disposables);
    }

    [Reactive]
    public IReadOnlyList<ReportOptionPreviewSection> PreviewSections { get; private set; }

    [Reactive]
    public Guid? OptionId { get; set; }

    private ICommonOptionLocalizer CommonOptionLoalizer
    {
        get { return this.GetRequiredService<ICommonOptionLocalizer>(); }
    }

    /// <summary>
    /// Berechnungen der FIBU-Auswertungen sollen nicht als Hintergrundschritt durchgeführt werden.
    /// </summary>
    private ReportItemViewModel GetReportForOptions()
    {
        if (!_report.IsForReportJob)
        {
            return _report;
        }

        // The with expression yields a copy with only IsForReportJob cleared, so the shared
        // _report keeps its flag.
        return _report with
        {
            IsForReportJob = false
        };
    }

    private void ObservePreview(BaseReportOptionsViewModel? options)
    {
        // Cleared first so the previous set's summary is not shown, and it stays empty until the
        // first refresh request.
        PreviewSections = [];

        if (options == null)
        {
            _previewSubscription.Disposable = Disposable.Empty;
            return;
        }

        // The composite holds options itself, so assigning the next value to _previewSubscription
        // disposes the old options model along with its subscription.
        CompositeDisposable disposable =
        [
            options
        ];

        // ObserveOn moves the rebuild to the UI thread, because it assigns the reactive
        // PreviewSections property.
        options.PreviewRefreshRequested
            .ObserveOn(RxApp.MainThreadScheduler)
            .Subscribe(_ => RefreshPreviewSections(options))
            .DisposeWith(disposable);

        _previewSubscription.Disposable = disposable;
    }

    private void RefreshPreviewSections(BaseReportOptionsViewModel options)
    {
        List<ReportOptionPreviewSection> sections = [];
        // Keeps common options whose entry in options.Options, keyed by their NameAttribute name,
        // is true. For example, two true flags give the Settings section two localized items.
        var settings = options.CommonOptions
            .Where(x =>
            {
                var name = x.GetAttribute<NameAttribute>().Name;
                return (bool)options.Options[name];
            })
            .Select(o => new ReportOptionPreviewItem(CommonOptionLoalizer.GetName(o)))
            .ToList();

        sections.Add(new ReportOptionPreviewSection(ReportingLocalization.PresetOverview_Settings, settings));

        var filterSections = options.GetReportOptionFilteringPreviewItems().ToList();

        // Filters are inserted in front only when filter items exist, so the result is [Settings]
        // or [Filters, Settings], and Settings may be empty.
        if (filterSections.Any())
        {
            sections.Insert(0, new ReportOptionPreviewSection(ReportingLocalization.PresetOverview_Filters, filterSections));
        }

        PreviewSections = sections;
    }
}
