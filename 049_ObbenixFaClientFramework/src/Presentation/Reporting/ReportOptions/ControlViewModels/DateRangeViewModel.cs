/*
 * Keeps a report's from and until date options within a fiscal year, or within fixed bounds, and
 * describes the chosen period. The constructor first seeds any missing date options from the
 * current fiscal year. It then connects reactive pipelines: the fiscal year and the custom-period
 * flag set MinimumDate and MaximumDate, and any change to the bounds or dates pulls out-of-range
 * dates back inside and may move FiscalYear to the one holding the start date. The date pair is
 * matched against quarter presets to give SelectedRange and Title. _suppresFiscalYearChange is
 * shared by two subscriptions so that rewriting the bounds does not also switch the fiscal year.
 */
using DeepL;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Reactive;
using System.Reactive.Linq;
using Obbenix.Fa.Client.Framework.Framework.Context;
using Obbenix.Fa.Client.Framework.Presentation.Common;
using Obbenix.Fa.Client.Framework.Presentation.Common.Validations;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Localization;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base;
using Obbenix.Fa.Shared.Utilities.DateJokers;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.ControlViewModels;

public class DateRangeViewModel : ValidationViewModel
{
    private readonly ObservableAsPropertyHelper<DateTime> _dateFrom;
    private readonly ObservableAsPropertyHelper<DateTime> _dateUntil;
    private readonly ObservableAsPropertyHelper<string> _title;
    private readonly ObservableAsPropertyHelper<bool> _enabled;
    private readonly ObservableAsPropertyHelper<RangeMask> _selectedRange;

    /// <summary>
    /// True only while the fiscal-year or custom-period subscription rewrites bounds and dates;
    /// meanwhile the clamping subscription skips AdjustFiscalYearToDate, so an intermediate start
    /// date cannot select another fiscal year.
    /// </summary>
    private bool _suppresFiscalYearChange = false;

    [Reactive]
    public IReadOnlyList<RangeMask> Ranges { get; private set; }
    public ReactiveCommand<RangeMask, Unit> SelectDataRange { get; }
    public ReactiveCommand<Unit, Unit> ResetDatesCommand { get; }
    public ReactiveCommand<Unit, Unit> RestoreValuesCommand { get; }
    public ValidationViewModel Validation { get; }

    [Reactive]
    public FiscalYear FiscalYear { get; set; }
    [Reactive]
    public DateTime MinimumDate { get; private set; }
    [Reactive]
    public DateTime MaximumDate { get; private set; }
    public DateTime DateFrom => _dateFrom.Value;
    public DateTime DateUntil => _dateUntil.Value;
    public string Title => _title.Value;
    public string DateFromOptionName { get; }
    public string DateUntilOptionName { get; }
    public bool Enabled => _enabled.Value;
    public RangeMask SelectedRange => _selectedRange.Value;
    public DynamicOptionsViewModel ReportOptions { get; }

    public DateRangeViewModel(BaseReportOptionsViewModel baseReportOptions
        , string dateFromKey = "dateFrom"
        , string dateUntilKey = "dateUntil"
        , DateTime? minDate = null
        , DateTime? maxDate = null)
    {
        // Ties this view model's disposal to the owning report options.
        this.DisposeWith(baseReportOptions);
        // Takes the current value now and then follows later changes of Context.CurrentFiscalYear.
        FiscalYear = Context.CurrentFiscalYear;
        Context
            .WhenAnyValue(x => x.CurrentFiscalYear)
            .Subscribe(x => FiscalYear = x)
            .DisposeWith(Disposables);

        var dateFromOptionName = DateFromOptionName = dateFromKey;
        var dateUntilOptionName = DateUntilOptionName = dateUntilKey;
        ReportOptions = baseReportOptions.Options;

        // DateFrom and DateUntil only mirror the stored options, so every change to them is made
        // by writing ReportOptions under the same key.
        _dateFrom = ReportOptions.WhenAnyValue<DateTime>(dateFromOptionName, true)
            .ToProperty(this, x => x.DateFrom)
            .DisposeWith(Disposables);
        _dateUntil = ReportOptions.WhenAnyValue<DateTime>(dateUntilOptionName, true)
            .ToProperty(this, x => x.DateUntil)
            .DisposeWith(Disposables);

        // Only missing keys are seeded, so values already stored in the options survive
        // construction.
        if(!ReportOptions.OptionKeys.Contains(dateFromOptionName))
            ReportOptions[dateFromOptionName] = FiscalYear.DateFrom;
        if(!ReportOptions.OptionKeys.Contains(dateUntilOptionName))
            ReportOptions[dateUntilOptionName] = FiscalYear.DateUntil;

        Validation = new DateRangeValidationViewModel<DateRangeViewModel>(this, x => x.DateFrom, x => x.DateUntil);

        // Both explicit bounds must be given to fix them; if either is null, both bounds follow
        // the fiscal year instead.
        if(minDate == null || maxDate == null)
        {
            this.WhenAnyValue(x => x.FiscalYear)
            .CombineLatest(baseReportOptions.WhenAnyValue(x => x.CustomPeriod), (fiscalYear, customPeriod) => (fiscalYear, customPeriod))
            .Subscribe(x =>
            {
                this._suppresFiscalYearChange = true;
                // A custom period opens the bounds to the full DateTime range.
                if(x.customPeriod)
                {
                    MaximumDate = DateTime.MaxValue;
                    MinimumDate = DateTime.MinValue;
                }
                else
                {
                    ApplyFiscalYearRange(x.fiscalYear);
                }
                this._suppresFiscalYearChange = false;
            })
            .DisposeWith(Disposables);
        }
        else
        {
            MinimumDate = minDate.Value;
            MaximumDate = maxDate.Value;
        }

        // Becomes false when the fiscal year is FiscalYear.None.
        _enabled = this.WhenAnyValue(x => x.FiscalYear).Select(x => x != FiscalYear.None)
            .ToProperty(this, x => x.Enabled)
            .DisposeWith(Disposables);

        // Any out-of-range start moves to the minimum and any out-of-range end to the maximum. For
        // example, with bounds 1 Jan 2024 to 31 Dec 2024, a start of 15 Mar 2023 becomes 1 Jan
        // 2024.
        this.WhenAnyValue(x => x.MinimumDate, x => x.MaximumDate, x => x.DateFrom, x => x.DateUntil)
            .Subscribe(x =>
            {
                if(DateFrom < MinimumDate || DateFrom > MaximumDate)
                {
                    ReportOptions[DateFromOptionName] = MinimumDate;
                }
                if(DateUntil < MinimumDate || DateUntil > MaximumDate)
                {
                    ReportOptions[DateUntilOptionName] = MaximumDate;
                }

                // Reads the stored option after any clamp above, so the fiscal year is matched to
                // the final start date.
                var dateFromValue = (DateTime)ReportOptions[DateFromOptionName];
                if(!_suppresFiscalYearChange)
                    AdjustFiscalYearToDate(dateFromValue);
            })
            .DisposeWith(Disposables);
        Ranges = GetRanges();
        SelectDataRange = ReactiveCommand.Create<RangeMask>(range =>
        {
            // Preset days and months get their years from the current FiscalYear; OnRangeSelected
            // runs only after both options are written.
            ReportOptions[dateFromOptionName] = GetDateFrom(range);
            ReportOptions[dateUntilOptionName] = GetDateUntil(range);
            OnRangeSelected(range);
        });
        ResetDatesCommand = ReactiveCommand.Create(() =>
        {
            ReportOptions[dateFromOptionName] = FiscalYear.DateFrom;
            ReportOptions[dateUntilOptionName] = FiscalYear.DateUntil;
        });
        RestoreValuesCommand = ReactiveCommand.Create(baseReportOptions.RestoreValues);
        // Ranges is rebuilt on each localization change so that the preset names follow the
        // language.
        this.WhenAnyValue(x => x.Context.CurrentLocalization)
            .Subscribe(x =>
            {
                Ranges = GetRanges();
            })
            .DisposeWith(_disposables);

        _selectedRange = this.WhenAnyValue(x => x.DateFrom, x => x.DateUntil)
            .Select(x =>
            {
                // The first preset whose dates, built in the current fiscal year, equal the pair
                // wins. With fiscal year 1 Jan 2024 to 31 Dec 2024, 1 Apr 2024 to 30 Jun 2024
                // matches the 2nd quarter. Any other pair gets an ad-hoc mask named by its short
                // dates.
                var result = Ranges.FirstOrDefault(r => x.Item1 == GetDateFrom(r) && x.Item2 == GetDateUntil(r));
                result ??= new RangeMask($"{x.Item1:d}-{x.Item2:d}", new DayMonth(x.Item1.Day, x.Item1.Month), new DayMonth(x.Item2.Day, x.Item2.Month));
                return result;
            })
            .ToProperty(this, x => x.SelectedRange)
            .DisposeWith(Disposables);

        _title = this.WhenAnyValue(x => x.SelectedRange)
            .Select(range =>
            {
                // Plain dates are shown when no named range applies or a custom period is active;
                // in custom period mode the text is wrapped in brackets.
                var value = range == null || range == RangeMask.None || baseReportOptions.CustomPeriod
                    ? DateFromString + " - " + DateUntilString
                    : range.Name;
                if(!baseReportOptions.CustomPeriod) return value;
                return "[" + value + "]";

            })
            .ToProperty(this, x => x.Title)
            .DisposeWith(Disposables);
    }

    private string DateFromString => DateFrom.ToShortDateString();

    private string DateUntilString => DateUntil.ToShortDateString();

    /// <summary>
    /// The bound on the side the year moves toward is widened first and the other bound is narrowed
    /// last. Each bound change triggers the clamping subscription, and this order keeps it from
    /// overwriting the dates written in between.
    /// </summary>
    private void ApplyFiscalYearRange(FiscalYear fiscalYear)
    {
        if(fiscalYear.DateFrom >= MinimumDate)
        {
            MaximumDate = fiscalYear.DateUntil;
            ReportOptions[DateUntilOptionName] = fiscalYear.DateUntil;
            ReportOptions[DateFromOptionName] = fiscalYear.DateFrom;
            MinimumDate = fiscalYear.DateFrom;
        }
        else
        {
            MinimumDate = fiscalYear.DateFrom;
            ReportOptions[DateFromOptionName] = fiscalYear.DateFrom;
            ReportOptions[DateUntilOptionName] = fiscalYear.DateUntil;
            MaximumDate = fiscalYear.DateUntil;
        }
    }

    /// <summary>
    /// Does nothing if the start already lies in FiscalYear; otherwise it takes the first tenant
    /// fiscal year containing it, and leaves FiscalYear unchanged if none does.
    /// </summary>
    private void AdjustFiscalYearToDate(DateTime dateFromValue)
    {
        if(!FiscalYear.Contains(dateFromValue))
        {
            var fiscalYear = Context.CurrentTenant.FiscalYears.FirstOrDefault(fy => fy.Contains(dateFromValue));
            if(fiscalYear != null)
            {
                FiscalYear = fiscalYear;
            }
        }
    }

    /// <summary>
    /// The start takes the fiscal year's starting calendar year and the end takes its ending year.
    /// For fiscal year 2024, the 2nd quarter gives 1 Apr 2024 to 30 Jun 2024.
    /// </summary>
    private DateTime GetDateFrom(RangeMask range)
    {
        return new DateTime(FiscalYear.DateFrom.Year, range.DayMonthFrom.Month, range.DayMonthFrom.Day);
    }
    private DateTime GetDateUntil(RangeMask range)
    {
        return new DateTime(FiscalYear.DateUntil.Year, range.DayMonthUntil.Month, range.DayMonthUntil.Day);
    }

    /// <summary>
    /// Hook called after a preset has set both dates; DateRangeWithPreviousYearViewModel uses it to
    /// set the previous-year dates.
    /// </summary>
    protected virtual void OnRangeSelected(RangeMask range)
    {

    }
    /// <summary>
    /// DayMonth takes the day first, then the month, as in new(31,12). The list is built on each
    /// call so that the localized names are read again.
    /// </summary>
    private IReadOnlyList<RangeMask> GetRanges()
    {
        return [
            new(
                ReportingLocalization.QuarterRange_Fiscal_year
                , new( 1, 1)
                , new(31,12)),
                new(
                ReportingLocalization.QuarterRange_1st_Quarter
                , new( 1, 1)
                , new(31,3)),
                new(
                ReportingLocalization.QuarterRange_2nd_Quarter
                , new( 1, 4)
                , new(30,6)),
                new(
                ReportingLocalization.QuarterRange_3rd_Quarter
                , new( 1, 7)
                , new(30,9)),
                new(
                ReportingLocalization.QuarterRange_4th_Quarter
                , new( 1, 10)
                , new(31,12))
            ];
    }
}
