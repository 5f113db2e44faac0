/*
 * Hot option for the report period, backed by a shared DateRangeViewModel. Its subtitle tracks the
 * selected range: the range name for a named range, otherwise the from and until dates joined by "
 * - ", with brackets added when the report uses a custom period. Closing runs the range's restore
 * command.
 */
using System.Reactive.Disposables;
using System.Reactive.Linq;
using ReactiveUI;
using Obbenix.Fa.Client.Framework.Presentation.Common;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Localization;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.ControlViewModels;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.HotOptions.Options.Periods;

public class PeriodHotOptionViewModel : BaseHotOptionViewModel
{
    //---------------------------------------------------------------------
    public DateRangeViewModel DateRange { get; }

    //---------------------------------------------------------------------
    public PeriodHotOptionViewModel(
        BaseReportOptionsViewModel options,
        DateRangeViewModel dateRange)
        : base(options)
    {
        DateRange = dateRange;
        // Sets Title again now that DateRange is assigned; the base constructor already set it
        // once.
        Title = GetTitle();

        this.DateRange.WhenAnyValue(x => x.SelectedRange)
            .Select(range =>
            {
                // A custom period always falls back to the explicit dates, even with a named range
                // selected. Example: range "X" with CustomPeriod true gives "[from - until]"; with
                // CustomPeriod false it gives "X".
                var isDefaultRange = range == null || range == RangeMask.None || options.CustomPeriod;
                var text = isDefaultRange
                    ? $"{DateFromString} - {DateUntilString}"
                    : range.Name;

                return options.CustomPeriod ? $"[{text}]" : text;
            })
            .ObserveOn(RxApp.MainThreadScheduler)
            .Subscribe(sub => Subtitle = sub)
            .DisposeWith(Disposables);
    }

    //---------------------------------------------------------------------
    protected override string GetTitle() => ReportingLocalization.Period;

    //---------------------------------------------------------------------
    private string DateFromString => DateRange.DateFrom.ToShortDateString();

    //---------------------------------------------------------------------
    private string DateUntilString => DateRange.DateUntil.ToShortDateString();
    
    //---------------------------------------------------------------------
    protected override void OnClose()
    {
        // Reverts unapplied range edits; the subscription is kept in _disposables.
        this.DateRange.RestoreValuesCommand.Execute().Subscribe().DisposeWith(_disposables);
        base.OnClose();
    }
}
