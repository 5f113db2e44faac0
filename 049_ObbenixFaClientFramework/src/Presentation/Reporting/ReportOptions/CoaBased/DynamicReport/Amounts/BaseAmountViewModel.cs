/*
 * Base view model for one amount column of a dynamic report, edited in a dialog. The column's
 * settings live in the shared options object under fixed name prefixes followed by the column
 * number. AssignOptions loads them into this view model, and the OK command writes them back
 * through Apply and then closes. Subclasses add their own keys and caption through the
 * OnAssignOptions, OnApply, OnAddOptionNamePrefixes and GetDescription hooks.
 */
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base;
using Obbenix.Fa.Client.Framework.Framework.Messages;
using Obbenix.Fa.Shared.Utilities.DateJokers;
using System.Reactive.Disposables;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.CoaBased.DynamicReport.Amounts;

public abstract partial class BaseAmountViewModel : InitializedViewModel, IDialogViewModel
{
    [Reactive] public LocalizedString BalanceTitle { get; set; }
    [Reactive] public LocalizedString PLTitle { get; set; }
    [Reactive] public bool InclCompare { get; set; }
    public ReactiveCommand<Unit, bool> OkCommand { get; }
    public ReactiveCommand<Unit, bool> CancelCommand { get; }
    public string Description { get; protected set; }
    public PeriodDynamicViewModel Period { get; }
    public string? DatesDescription { get; private set; }

    private readonly DynamicOptionsViewModel _options;
    private readonly int _amountNumber;

    /// <summary>
    /// Column <paramref name="amountNumber"/> (1-based) of a dynamic report; its settings live in
    /// <paramref name="options"/> under each option name prefix followed by that number.
    /// </summary>
    protected BaseAmountViewModel(DynamicOptionsViewModel options, int amountNumber)
    {
        _options = options;
        _amountNumber = amountNumber;
        BalanceTitle = string.Empty;
        PLTitle = string.Empty;
        Description = string.Empty;
        // Period picker over the tenant's fiscal years, starting at the current one, and disposed
        // together with this view model.
        Period = new PeriodDynamicViewModel(Context.CurrentTenant.FiscalYears, Context.CurrentFiscalYear).DisposeWith(Disposables);
        // This virtual call runs inside the base constructor, so an override runs before the
        // derived constructor body.
        InitOptions();

        // Keeps DatesDescription as both dates in short date format joined by " - ", and updates
        // it whenever either date changes.
        this.WhenAnyValue(x => x.Period.DateFrom, x => x.Period.DateUntil)
            .Subscribe(x => DatesDescription = $"{x.Item1:d} - {x.Item2:d}")
            .DisposeWith(Disposables);

        OkCommand = ReactiveCommand.Create(() =>
        {
            Apply();
            return Close();
        }, Period.Validation.WhenAnyValue(x => x.IsValid));
        CancelCommand = ReactiveCommand.Create(Close);
    }

    /// <summary>
    /// Takes the stored settings of this column, once the column's constructors have set their defaults.
    /// </summary>
    public void AssignOptions()
    {
        // Without a stored columnType key, the column keeps the defaults set by its constructors.
        if (!_options.ContainsOption($"columnType{_amountNumber}"))
        {
            return;
        }

        var jokerFrom = _options.GetSafeOption<string>($"dateFromJoker{_amountNumber}");
        var jokerUntil = _options.GetSafeOption<string>($"dateUntilJoker{_amountNumber}");
        // The fiscal year is chosen from the jokers before they are set on Period.
        SetYear(jokerFrom, jokerUntil);
        Period.JockerFrom = jokerFrom;
        Period.JockerUntil = jokerUntil;
        BalanceTitle = LocalizedString.CreateFrom(_options.GetSafeOption<string>($"columnBalanceTitle{_amountNumber}"));
        PLTitle = LocalizedString.CreateFrom(_options.GetSafeOption<string>($"columnPLTitle{_amountNumber}"));
        InclCompare = _options.GetSafeOption<bool>($"columnInclCompare{_amountNumber}");
        OnAssignOptions(_options, _amountNumber);
        RefreshDescription();
    }

    private void Apply()
    {
        // These keys use the same prefixes that GetOptionNamePrefixes lists, each followed by the
        // column number.
        _options[$"columnType{_amountNumber}"] = Type.Id;
        _options[$"fiscalYearFID{_amountNumber}"] = Period.CurrentYear.Id;
        _options[$"dateFromJoker{_amountNumber}"] = Period.JockerFrom;
        _options[$"dateUntilJoker{_amountNumber}"] = Period.JockerUntil;
        _options[$"columnBalanceTitle{_amountNumber}"] = BalanceTitle.Text;
        _options[$"columnPLTitle{_amountNumber}"] = PLTitle.Text;
        _options[$"columnInclCompare{_amountNumber}"] = InclCompare;
        OnApply(_options, _amountNumber);
        RefreshDescription();
    }

    protected abstract void OnAddOptionNamePrefixes(List<string> namePrefixes);
    public abstract ColumnType Type { get; }
    
    protected virtual void InitOptions()
    {
    }

    protected abstract void OnAssignOptions(DynamicOptionsViewModel options, int index);

    protected abstract void OnApply(DynamicOptionsViewModel options, int index);

    protected void RefreshDescription() => Description = GetDescription();
    protected abstract string GetDescription();

    public IReadOnlyCollection<string> GetOptionNamePrefixes()
    {
        var result = new List<string>
        {
            "columnType",
            "fiscalYearFID", "dateFromJoker", "dateUntilJoker",
            "columnBalanceTitle", "columnPLTitle",
            "columnInclCompare"
        };
        
        OnAddOptionNamePrefixes(result);

        return result;
    }

    protected bool Close()
    {
        this.SendMessage(new CloseMessage(ViewModelId));
        // The command result is always false.
        return false;
    }

    /// <summary>
    /// Resolves both jokers against the current tenant fiscal year and selects the year whose start
    /// and end calendar years match the resolved dates. With no match, an end year later than the
    /// last year's end picks the last year, and any other case picks the first. For example, with
    /// calendar years 2022 to 2024 and a resolved end in 2026, the 2024 year is selected.
    /// </summary>
    public void SetYear(string? jokerFrom, string? jockerUntil)
    {
        var dateFrom = DateJokerHelper.Parse(jokerFrom, Period.CurrentTenantFiscalYear.DateFrom,
            Period.CurrentTenantFiscalYear.DateUntil).Date;
        var dateUntil = DateJokerHelper.Parse(jockerUntil, Period.CurrentTenantFiscalYear.DateFrom,
            Period.CurrentTenantFiscalYear.DateUntil).Date;

        var year = Period.Years.FirstOrDefault(x => x.DateFrom.Year == dateFrom.Year && x.DateUntil.Year == dateUntil.Year);

        if (year is null)
        {
            if (dateUntil.Year > Period.Years.Last().DateUntil.Year)
            {
                year = Period.Years.Last();
            }
            else
            {
                year = Period.Years.First();                
            }
        }

        Period.CurrentYear = year;
        
        var splittedValues = jokerFrom.Split(DateJokerHelper.JockerSplitters);
        
        // A three-part joker whose third part equals some year's DateFrom text marks the period as
        // a static year. StaticYear is only ever set to true here.
        if (splittedValues.Count() == 3 && Period.Years.FirstOrDefault(x=> x.DateFrom.ToString() == splittedValues[2]) != null)
        {                
            Period.StaticYear = true;
        }
    }
}
