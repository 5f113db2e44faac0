using System.Reactive.Linq;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using System.ComponentModel.DataAnnotations;
using Obbenix.Fa.Client.Framework.Framework.Context;
using Obbenix.Fa.Client.Framework.Presentation.Common;
using Obbenix.Fa.Client.Framework.Presentation.Common.Validations;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base;
using DeepL;
using System.Reactive;
using Obbenix.Fa.Shared.Utilities.DateJokers;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.ControlViewModels;

/// <summary>
/// Represents the view model for a date range with previous year support, including validation, fiscal year
/// management, and range selection commands.
/// </summary>
/// <remarks>DateRangeWithPreviousYearViewModel extends the functionality of DateRangeViewModel by incorporating
/// previous fiscal year date ranges. It manages validation for both current and previous fiscal year periods, computes
/// appropriate minimum and maximum dates, and provides commands for restoring and resetting date values. This view model
/// is suitable for scenarios where users need to select a date range that spans or compares the current and previous
/// fiscal years, ensuring that all date selections remain valid within fiscal year boundaries.</remarks>
public class DateRangeWithPreviousYearViewModel
    : DateRangeViewModel
{
    private readonly ObservableAsPropertyHelper<FiscalYear> _previousFiscalYear;
    private readonly ObservableAsPropertyHelper<DateTime> _prevDateFrom;
    private readonly ObservableAsPropertyHelper<DateTime> _prevDateUntil;
    private readonly ObservableAsPropertyHelper<bool> _prevYearEnabled;

    /// <summary>
    /// Gets the command that resets the values for dates of the previous year to their default state.
    /// </summary>
    /// <remarks>Use this command to quickly revert any changes made to the previous year's dates, restoring
    /// them to the boundaries of the previous fiscal year. The command can be bound to UI controls such as
    /// buttons or menu items to trigger the reset operation when needed.</remarks>
    public ReactiveCommand<Unit, Unit> ResetPreviousYearDatesCommand { get; }
    /// <summary>
    /// Gets the earliest date allowed for the previous year, used to constrain date selection.
    /// </summary>
    [Reactive]
    public DateTime MinimumPreviousYearDate { get; private set; }
    /// <summary>
    /// Gets the maximum date allowed for the previous year, used to constrain date selection.
    /// </summary>
    [Reactive]
    public DateTime MaximumPreviousYearDate { get; private set; }
    /// <summary>
    /// Gets the validation view model for the previous year's data.
    /// </summary>
    public ValidationViewModel ValidationPreviousYear { get; }
    /// <summary>
    /// Gets the fiscal year immediately preceding the current fiscal year.
    /// </summary>
    public FiscalYear PreviousFiscalYear => _previousFiscalYear.Value;
    /// <summary>
    /// Gets the selected start date for the previous year.
    /// </summary>
    public DateTime PreviousDateFrom => _prevDateFrom.Value;
    /// <summary>
    /// Gets the selected end date for the previous year.
    /// </summary>
    public DateTime PreviousDateUntil => _prevDateUntil.Value;
    /// <summary>
    /// Gets a value indicating whether a previous fiscal year is available.
    /// </summary>
    public bool PreviousFiscalYearEnabled => _prevYearEnabled.Value;

    /// <summary>
    /// Gets the option name used to specify the starting date for the previous year in the date range selection
    /// interface.
    /// </summary>
    public string DatePreviousYearFromOptionName { get; }

    /// <summary>
    /// Gets the option name associated with the previous year's end date.
    /// </summary>
    public string DatePreviousYearUntilOptionName { get; }

    public DateRangeWithPreviousYearViewModel(BaseReportOptionsViewModel baseReportOptions
        , string dateFromKey = "dateFrom"
        , string dateUntilKey = "dateUntil"
        , string previousDateFromKey = "prevDateFrom"
        , string previousDateUntilKey = "prevDateUntil")
        : base(baseReportOptions, dateFromKey, dateUntilKey)
    {
        DatePreviousYearFromOptionName = previousDateFromKey;
        DatePreviousYearUntilOptionName = previousDateUntilKey;

        _previousFiscalYear = this.WhenAnyValue(x => x.FiscalYear)
            .Select(x => Context.CurrentTenant.FiscalYears.GetPreviousFiscalYear(x))
            .ToProperty(this, x => x.PreviousFiscalYear, FiscalYear.None)
            .DisposeWith(Disposables);
        _prevYearEnabled = this.WhenAnyValue(x => x.PreviousFiscalYear)
            .Select(x => x != FiscalYear.None)
            .ToProperty(this, x => x.PreviousFiscalYearEnabled)
            .DisposeWith(Disposables);

        // Only missing keys are seeded, as for the current year's dates.
        var (from, until) = PreviousRange(PreviousFiscalYear, FiscalYear);
        if (!ReportOptions.OptionKeys.Contains(previousDateFromKey))
            ReportOptions[previousDateFromKey] = from;
        if (!ReportOptions.OptionKeys.Contains(previousDateUntilKey))
            ReportOptions[previousDateUntilKey] = until;
        _prevDateFrom = ReportOptions.WhenAnyValue<DateTime>(previousDateFromKey, true)
            .ToProperty(this, x => x.PreviousDateFrom)
            .DisposeWith(Disposables);
        _prevDateUntil = ReportOptions.WhenAnyValue<DateTime>(previousDateUntilKey, true)
            .ToProperty(this, x => x.PreviousDateUntil)
            .DisposeWith(Disposables);

        ValidationPreviousYear = new DateRangeValidationViewModel<DateRangeWithPreviousYearViewModel>(this, x => x.PreviousDateFrom, x => x.PreviousDateUntil);

        // The bounds follow the previous fiscal year; in custom period mode they are open.
        this.WhenAnyValue(x => x.PreviousFiscalYear, x => x.FiscalYear)
            .CombineLatest(baseReportOptions.WhenAnyValue(x => x.CustomPeriod), (years, customPeriod) => (years, customPeriod))
            .Subscribe(x =>
            {
                var (minimum, maximum) = x.customPeriod ? (DateTime.MinValue, DateTime.MaxValue) : PreviousRange(x.years.Item1, x.years.Item2);
                MinimumPreviousYearDate = minimum;
                MaximumPreviousYearDate = maximum;
                if (PreviousDateFrom < minimum || PreviousDateFrom > maximum)
                    ReportOptions[previousDateFromKey] = minimum;
                if (PreviousDateUntil < minimum || PreviousDateUntil > maximum)
                    ReportOptions[previousDateUntilKey] = maximum;
            })
            .DisposeWith(Disposables);

        ResetPreviousYearDatesCommand = ReactiveCommand.Create(() =>
        {
            var (resetFrom, resetUntil) = PreviousRange(PreviousFiscalYear, FiscalYear);
            ReportOptions[previousDateFromKey] = resetFrom;
            ReportOptions[previousDateUntilKey] = resetUntil;
        });
    }

    /// <summary>
    /// Returns the comparison bounds. For a current year starting 2024-01-01 with no previous
    /// fiscal year, the result is 2023-01-01 to 2023-12-31.
    /// </summary>
    private static (DateTime, DateTime) PreviousRange(FiscalYear previous, FiscalYear current)
    {
        // prefer the previous fiscal year when it is available
        if(previous != FiscalYear.None)
            return (previous.DateFrom, previous.DateUntil);

        // fallback when there is no current fiscal year or going back one year
        // would fall below DateTime.MinValue
        if(current == FiscalYear.None || current.DateFrom < DateTime.MinValue.AddYears(1))
            return (current.DateFrom, current.DateUntil);

        // default: the year right before the current fiscal year
        return (current.DateFrom.AddYears(-1), current.DateFrom.AddDays(-1));
    }

    /// <summary>
    /// Writes the same day and month into the previous fiscal year's years, so "2nd Quarter" maps
    /// to 1 Apr–30 Jun of that year.
    /// </summary>
    protected override void OnRangeSelected(RangeMask range)
    {
        base.OnRangeSelected(range);
        // The year is the one in which the day and month fall inside the previous fiscal year. A day
        // that does not exist in that month is clamped to the month's last day.
        var from = DateInFiscalYear(PreviousFiscalYear, range.DayMonthFrom.Month, range.DayMonthFrom.Day);
        var until = DateInFiscalYear(PreviousFiscalYear, range.DayMonthUntil.Month, range.DayMonthUntil.Day);
        // A range whose end falls before its start, such as the whole-year entry in a fiscal year
        // that spans two calendar years, covers the whole previous fiscal year.
        if(until < from)
            (from, until) = (PreviousFiscalYear.DateFrom, PreviousFiscalYear.DateUntil);
        ReportOptions[DatePreviousYearFromOptionName] = from;
        ReportOptions[DatePreviousYearUntilOptionName] = until;
    }

    private static DateTime DateInFiscalYear(FiscalYear fiscalYear, int month, int day)
    {
        var year = fiscalYear.DateFrom.Year;
        var date = new DateTime(year, month, Math.Min(day, DateTime.DaysInMonth(year, month)));
        if(date < fiscalYear.DateFrom.Date)
        {
            year = fiscalYear.DateUntil.Year;
            date = new DateTime(year, month, Math.Min(day, DateTime.DaysInMonth(year, month)));
        }
        return date;
    }
}
