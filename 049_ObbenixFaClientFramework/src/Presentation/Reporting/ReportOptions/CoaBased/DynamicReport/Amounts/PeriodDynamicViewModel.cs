/*
 * Keeps a report period in two linked forms: the dates DateFrom/DateUntil and the joker strings
 * JockerFrom/JockerUntil, which DateJokerHelper builds and parses. Picking a range mask, changing
 * CurrentYear or toggling StaticYear rewrites the jokers. Each joker change is parsed back into
 * its date, and a date the user edits is turned back into a joker. _valueChangeLock keeps a date
 * written by a joker handler from being converted again. Ranges offers the whole fiscal year and
 * its four quarters and is rebuilt when the culture changes.
 */
using System;
using System.Collections.Generic;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using ReactiveUI;
using Obbenix.Fa.Client.Framework.Framework.Messages;
using Obbenix.Fa.Client.Framework.Framework.Context;
using Obbenix.Fa.Client.Framework.Presentation.Common;
using Obbenix.Fa.Client.Framework.Presentation.Common.Validations;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Localization;
using Obbenix.Fa.Shared.Utilities.DateJokers;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.CoaBased.DynamicReport.Amounts;

public class PeriodDynamicViewModel : ValidationViewModel
{
    /// <summary>
    /// Holds true once a joker handler has finished. It is false only while OnJockerFromChanged or
    /// OnJockerUntilChanged write a date, so the date handlers skip that write.
    /// </summary>
    private bool _valueChangeLock = false;
    
    [ReactiveUI.Fody.Helpers.Reactive]
    public IReadOnlyList<RangeMask> Ranges { get; private set; }

    public ReactiveUI.ReactiveCommand<RangeMask, System.Reactive.Unit> SelectDataRange { get; }

    [ReactiveUI.Fody.Helpers.Reactive]
    public DateTime DateFrom { get; set; }
    [ReactiveUI.Fody.Helpers.Reactive]
    public DateTime DateUntil { get; set; }

    [ReactiveUI.Fody.Helpers.Reactive]
    public DateTime MinDate { get; set; }
    [ReactiveUI.Fody.Helpers.Reactive]
    public DateTime MaxDate { get; set; }

    [ReactiveUI.Fody.Helpers.Reactive]
    public string JockerFrom { get; set; }
    [ReactiveUI.Fody.Helpers.Reactive]
    public string JockerUntil { get; set; }

    public IReadOnlyList<FiscalYear> Years { get; private set; }
    [ReactiveUI.Fody.Helpers.Reactive]
    public FiscalYear CurrentYear { get; set; }
    public FiscalYear CurrentTenantFiscalYear { get; set; }

    [ReactiveUI.Fody.Helpers.Reactive]
    public bool StaticYear { get; set; }

    public ValidationViewModel Validation { get; }

    /// <summary>
    /// Starts on the whole tenant fiscal year; every later change goes through the handlers below.
    /// </summary>
    public PeriodDynamicViewModel(IReadOnlyList<FiscalYear> years, FiscalYear currentTenantFiscalYear)
    {
        Years = years;
        CurrentTenantFiscalYear = currentTenantFiscalYear;
        CurrentYear = currentTenantFiscalYear;
        // The date bounds start at the tenant fiscal year; OnCurrentYearChanged later moves them
        // to the chosen year.
        MinDate = currentTenantFiscalYear.DateFrom;
        MaxDate = currentTenantFiscalYear.DateUntil;
        Ranges = GetJockerQuarter();
        // This runs before any subscription exists, so it only sets the whole-year jokers; the
        // subscriptions below replay those values to fill in the dates.
        OnSelectRangeMask(Ranges[0]);

        SelectDataRange = ReactiveUI.ReactiveCommand.Create<RangeMask>(OnSelectRangeMask);
        Validation = new DateRangeValidationViewModel<PeriodDynamicViewModel>(this, x => x.DateFrom, x => x.DateUntil);

        // WhenAnyValue emits the current value on subscribe, so this at once parses the initial
        // JockerFrom into DateFrom. The date subscriptions then fire with the lock already true
        // and rebuild each joker from its date.
        this.WhenAnyValue(x => x.JockerFrom).Subscribe(OnJockerFromChanged).DisposeWith(Disposables);
        this.WhenAnyValue(x => x.JockerUntil).Subscribe(OnJockerUntilChanged).DisposeWith(Disposables);
        this.WhenAnyValue(x => x.DateFrom).Subscribe(OnDateFromChanged).DisposeWith(Disposables);
        this.WhenAnyValue(x => x.DateUntil).Subscribe(OnDateUntilChanged).DisposeWith(Disposables);
        // Skip(1) drops the value replayed on subscribe, so only a later year or flag change
        // rebuilds the jokers; a null year is ignored.
        this.WhenAnyValue(x => x.CurrentYear).Skip(1).WhereNotNull().Subscribe(OnCurrentYearChanged).DisposeWith(Disposables);
        this.WhenAnyValue(x => x.StaticYear).Skip(1).Subscribe(OnStaticYearChanged).DisposeWith(Disposables);
        MessageBus.Current.Listen<CultureChangedMessage>().Subscribe(_ => OnCurrentCultureChanged(Context.CurrentLocalization)).DisposeWith(Disposables);
    }

    // Methods
    private IReadOnlyList<RangeMask> GetJockerQuarter() => new List<RangeMask>
    {
        new RangeMask(Name: ReportingLocalization.QuarterRange_Fiscal_year, DayMonthFrom: new DayMonth(1, 1), DayMonthUntil: new DayMonth(31, 12)),
        new RangeMask(Name: ReportingLocalization.QuarterRange_1st_Quarter, DayMonthFrom: new DayMonth(1, 1), DayMonthUntil: new DayMonth(31, 3)),
        new RangeMask(Name: ReportingLocalization.QuarterRange_2nd_Quarter, DayMonthFrom: new DayMonth(1, 4), DayMonthUntil: new DayMonth(30, 6)),
        new RangeMask(Name: ReportingLocalization.QuarterRange_3rd_Quarter, DayMonthFrom: new DayMonth(1, 7), DayMonthUntil: new DayMonth(30, 9)),
        new RangeMask(Name: ReportingLocalization.QuarterRange_4th_Quarter, DayMonthFrom: new DayMonth(1, 10), DayMonthUntil: new DayMonth(31, 12))
    };

    /// <summary>
    /// Builds the jokers from the mask's day and month. DayMonth takes the day first, so the 2nd
    /// quarter passes 1 April and 30 June. The start side passes "&lt;" and the end side "&gt;".
    /// </summary>
    private void OnSelectRangeMask(RangeMask range)
    {
        JockerFrom = DateJokerHelper.GetJoker(range.DayMonthFrom, StaticYear, CurrentYear.DateFrom.Year, CurrentTenantFiscalYear.DateFrom.Year, "<");
        JockerUntil = DateJokerHelper.GetJoker(range.DayMonthUntil, StaticYear, CurrentYear.DateUntil.Year, CurrentTenantFiscalYear.DateUntil.Year, ">");
    }
    /// <summary>
    /// Takes the day and month from the current dates, so toggling keeps the chosen days and
    /// rebuilds only the jokers with the new flag.
    /// </summary>
    private void OnStaticYearChanged(bool x)
    {
        JockerFrom = DateJokerHelper.GetJoker(DayMonth.CreateDayMonth(DateFrom), x, CurrentYear.DateFrom.Year, CurrentTenantFiscalYear.DateFrom.Year, "<");
        JockerUntil = DateJokerHelper.GetJoker(DayMonth.CreateDayMonth(DateUntil), x, CurrentYear.DateUntil.Year, CurrentTenantFiscalYear.DateUntil.Year, ">");
    }
    private void OnCurrentYearChanged(FiscalYear x)
    {
        JockerFrom = DateJokerHelper.GetJoker(DayMonth.CreateDayMonth(DateFrom), StaticYear, x.DateFrom.Year, CurrentTenantFiscalYear.DateFrom.Year, "<");
        JockerUntil = DateJokerHelper.GetJoker(DayMonth.CreateDayMonth(DateUntil), StaticYear, x.DateUntil.Year, CurrentTenantFiscalYear.DateUntil.Year, ">");

        // The jokers are rebuilt first, and their handlers parse against the tenant fiscal year,
        // not x; only the selectable bounds move to the chosen year.
        MinDate = x.DateFrom;
        MaxDate = x.DateUntil;
    }
    private void OnJockerFromChanged(string x)
    {
        _valueChangeLock = false;

        // Parsing always uses the tenant fiscal year bounds, and .Date drops any time of day.
        // Because the lock is false here, the DateFrom change this causes is not turned back into
        // a joker.
        DateFrom = DateJokerHelper.Parse(x, CurrentTenantFiscalYear.DateFrom, CurrentTenantFiscalYear.DateUntil).Date;

        _valueChangeLock = true;
    }
    private void OnJockerUntilChanged(string x)
    {
        _valueChangeLock = false;

        // This mirrors the start side for DateUntil.
        DateUntil = DateJokerHelper.Parse(x, CurrentTenantFiscalYear.DateFrom, CurrentTenantFiscalYear.DateUntil).Date;

        _valueChangeLock = true;
    }
    private void OnDateFromChanged(DateTime x)
    {
        // Only a date set outside the joker handlers is converted. Setting JockerFrom re-enters
        // OnJockerFromChanged, which parses it back into DateFrom with the lock off and then sets
        // the lock true again.
        if (_valueChangeLock)
        {
            JockerFrom = DateJokerHelper.GetJoker(DayMonth.CreateDayMonth(x), StaticYear, CurrentYear.DateFrom.Year, CurrentTenantFiscalYear.DateFrom.Year, "<");

            _valueChangeLock = false;
            _valueChangeLock = true;
        }
    }
    private void OnDateUntilChanged(DateTime x)
    {
        if (_valueChangeLock)
        {
            JockerUntil = DateJokerHelper.GetJoker(DayMonth.CreateDayMonth(x), StaticYear, CurrentYear.DateUntil.Year, CurrentTenantFiscalYear.DateUntil.Year, ">");

            _valueChangeLock = false;
            _valueChangeLock = true;
        }
    }
    private void OnCurrentCultureChanged(LocalizationLanguage x)
    {
        // A new list with names in the current culture raises a change on Ranges, so the displayed
        // range names follow the culture.
        Ranges = GetJockerQuarter();
    }
}
