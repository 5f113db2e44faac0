/*
 * Hot option for a single date stored in the report's Options under a caller-given key. It keeps
 * Date and the subtitle in step with that option, limits the picker to the current fiscal year's
 * start and end dates, and writes Date back to Options before running the base apply. Each
 * activation reloads Date from Options, dropping unapplied edits.
 */
using System.Reactive.Disposables;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Obbenix.Fa.Client.Framework.Framework.Context;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Localization;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.HotOptions.Options.Dates;

public class DateHotOptionViewModel : BaseHotOptionViewModel
{
    //---------------------------------------------------------------------
    private string _dateOptionName;

    //---------------------------------------------------------------------
    [Reactive]
    public DateTime Date { get; set; }

    [Reactive]
    public DateTime MinDate { get; private set; }

    [Reactive]
    public DateTime MaxDate { get; private set; }

    //---------------------------------------------------------------------
    public DateHotOptionViewModel(BaseReportOptionsViewModel options, string dateOptionName)
        : base(options)
    {
        _dateOptionName = dateOptionName;

        // The limits follow the fiscal year and update whenever the context moves to another one.
        Context.WhenAnyValue(x => x.CurrentFiscalYear)
            .Subscribe(x =>
            {
                MinDate = x.DateFrom;
                MaxDate = x.DateUntil;
            })
            .DisposeWith(Disposables);

        // Each change of the stored option updates both Date and the formatted subtitle.
        this.ReportOptions.Options.WhenAnyValue<DateTime>(_dateOptionName)
            .Subscribe(x =>
            {
                Date = x;
                Subtitle = GetSubtitle();
            }).DisposeWith(Disposables);

        Subtitle = GetSubtitle();
    }

    //---------------------------------------------------------------------
    protected override string GetTitle() => ReportingLocalization.ValueDate;

    //---------------------------------------------------------------------
    private string GetSubtitle() => ((DateTime)(ReportOptions.Options[_dateOptionName])).ToShortDateString();

    //---------------------------------------------------------------------
    protected override void OnWhenActivated(CompositeDisposable disposable)
    {
        base.OnWhenActivated(disposable);
        // Resets the picker to the stored value each time the view activates.
        Date = (DateTime)ReportOptions.Options[_dateOptionName];
    }

    //---------------------------------------------------------------------
    protected override async Task OnApply()
    {
        // Written before base.OnApply so the OK command sees the new date.
        ReportOptions.Options[_dateOptionName] = Date;
        await base.OnApply();
    }
}
