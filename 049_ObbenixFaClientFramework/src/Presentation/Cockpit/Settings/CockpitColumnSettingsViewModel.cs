/*
 * Backs a dialog for creating or editing one custom cockpit column. On activation it loads the
 * column types, the cost centers and the cockpit's existing columns, proposes a unique default
 * name and fills the fields from the given column. Fiscal year choices come from the tenant
 * context and drive the date range and the budget list through reactive subscriptions. Formulas
 * are shown with column titles in brackets but stored with column ids, and the two Replace methods
 * convert between those forms. OkCommand writes the fields back into SelectedCustomColumn, creates
 * or updates it through the custom column service, then posts a change message and a close
 * message; ValidateAndAddColumnIdCommand runs it only when the name is not already taken.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Reactive.Threading.Tasks;
using System.Resources;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

using ReactiveUI;

using Obbenix.Fa.Client.Framework.DI;
using Obbenix.Fa.Client.Framework.Framework.Context;
using Obbenix.Fa.Client.Framework.Framework.Helpers;
using Obbenix.Fa.Client.Framework.Framework.LegacyServices;
using Obbenix.Fa.Client.Framework.Framework.Messages;
using Obbenix.Fa.Client.Framework.Models.Cockpit;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Framework.Presentation.Cockpit.Extensions;
using Obbenix.Fa.Client.Framework.Presentation.Cockpit.Localization;
using Obbenix.Fa.Client.Framework.Presentation.Cockpit.Model;
using Obbenix.Fa.Rest.Client.Services.Cockpits;
using Obbenix.Fa.Rest.Client.Services.Cockpits.Column;
using Obbenix.Fa.Shared.Utilities.DateJokers;

namespace Obbenix.Fa.Client.Framework.Presentation.Cockpit.Settings;

public class CockpitColumnSettingsViewModel : ViewModel
{
    /// <summary>
    /// Supplies the suffix for generated default names; as a field it keeps rising across calls on
    /// the same instance instead of restarting at zero.
    /// </summary>
    private int _counter = 0;

    public bool CloseOnOuterClick => false;

    /// <summary>
    /// Get-only: LoadCommand fills it in place with CopyFrom, and OkCommand saves its Text as the
    /// column title and the object itself as the column name.
    /// </summary>
    public LocalizedString Name { get; } = string.Empty;

    [ReactiveUI.Fody.Helpers.Reactive] public LocalizedString CustomColumnName { get; set; } = string.Empty;

    public ReactiveUI.Interaction<string, Unit> ShowDuplicateWarning { get; } = new();

    public bool IsDateRange { get; set; }

    public bool IsEditMode { get; set; }

    public CustomColumn SelectedCustomColumn { get; set; }

    /// <summary>
    /// Columns in the same cockpit as the edited column, set by GenerateCustomColumnName;
    /// ExistColumnName treats null here as no duplicates.
    /// </summary>
    public IReadOnlyList<CustomColumnDto> Columns { get; set; }

    /// <summary>
    /// Same cockpit's columns minus the one whose title equals the edited column's title, sorted by
    /// title.
    /// </summary>
    public IReadOnlyList<CustomColumnDto> ColumnsForIntellisense { get; set; }

    public Guid? SelectedCockpitId { get; }

    [ReactiveUI.Fody.Helpers.Reactive] public List<int> SelectedBudgetIds { get; set; } = [];

    [ReactiveUI.Fody.Helpers.Reactive] public IReadOnlyList<QuarterRange> Ranges { get; private set; }

    [ReactiveUI.Fody.Helpers.Reactive] public KeyName SelectedColumnType { get; set; }

    [ReactiveUI.Fody.Helpers.Reactive] public KeyName[] ColumnTypes { get; private set; } = [];

    [ReactiveUI.Fody.Helpers.Reactive] public Budget SelectedBudget { get; set; }

    [ReactiveUI.Fody.Helpers.Reactive] public Budget[] Budgets { get; private set; } = [];

    [ReactiveUI.Fody.Helpers.Reactive] public CostCenter SelectedCostCenter { get; set; }

    [ReactiveUI.Fody.Helpers.Reactive] public CostCenter[] CostCenters { get; private set; } = [];

    [ReactiveUI.Fody.Helpers.Reactive] public FiscalYearModel SelectedFiscalYear { get; set; }

    [ReactiveUI.Fody.Helpers.Reactive] public FiscalYearModel[] FiscalYears { get; private set; } = [];

    [ReactiveUI.Fody.Helpers.Reactive] public DateTime? DateFrom { get; set; }

    [ReactiveUI.Fody.Helpers.Reactive] public DateTime? DateTo { get; set; }

    [ReactiveUI.Fody.Helpers.Reactive] public bool IsStatic { get; set; }

    [ReactiveUI.Fody.Helpers.Reactive] public string Formula { get; set; }

    public ReactiveUI.ReactiveCommand<Unit, bool> ValidateAndAddColumnIdCommand { get; }

    public ReactiveUI.ReactiveCommand<QuarterRange, Unit> SelectDataRange { get; }

    public ReactiveUI.ReactiveCommand<Unit, Unit> LoadCommand { get; }

    public ReactiveUI.ReactiveCommand<Unit, Unit> OkCommand { get; }

    public ReactiveUI.ReactiveCommand<Unit, Unit> CloseCommand { get; }

    /// <summary>
    /// Resolved from the service container on every access rather than cached.
    /// </summary>
    private ICustomColumnService _customColumnService => this.GetRequiredService<ICustomColumnService>();

    private IBudgetService _budgetService => this.GetRequiredService<IBudgetService>();

    private ICostCenterService _costCenterService => this.GetRequiredService<ICostCenterService>();

    /// <summary>
    /// The customColumn argument is read again inside LoadCommand and OkCommand, so it stays the
    /// source for initial values and IsSelected; customColumns, when given, is the lookup for
    /// converting between titles and ids in formulas.
    /// </summary>
    public CockpitColumnSettingsViewModel(CustomColumn customColumn, bool isEditMode = false, IList<CustomColumn> customColumns = null)
    {
        IsEditMode = isEditMode;

        Ranges = GetQuarters();

        SelectedCustomColumn = customColumn.Copy();

        // Takes the years from the selected fiscal year and the day and month from the range: for
        // a fiscal year from 1 Jan 2024 to 31 Dec 2024, the 2nd quarter gives DateFrom 1 Apr 2024
        // and DateTo 30 Jun 2024. SelectedFiscalYear must be set before this runs.
        SelectDataRange = ReactiveUI.ReactiveCommand.Create<QuarterRange>(range =>
        {
            DateFrom = new DateTime(SelectedFiscalYear.DateFrom.Year, range.DayMonthFrom.Month, range.DayMonthFrom.Day);
            DateTo = new DateTime(SelectedFiscalYear.DateUntil.Year, range.DayMonthUntil.Month, range.DayMonthUntil.Day);
        });

        LoadCommand = ReactiveUI.ReactiveCommand.CreateFromTask(async () =>
        {
            var columnTypes = EnumDescriptionExtension.GetLocalizedPair(typeof(ColumnTypes));

            ColumnTypes = columnTypes.ToArray();

            // Also fills Columns and ColumnsForIntellisense as a side effect, so it has to run
            // before any duplicate check.
            CustomColumnName = await GenerateCustomColumnName(customColumn.ColumnType);

            CostCenters = (await _costCenterService.GetAll(false, CancellationToken)).OrderBy(x => x.Code).ToArray();

            if (customColumn is not null)
            {
                // A column without a name is treated as new and gets the generated default; a
                // named one also brings back its stored dates.
                if (customColumn.Name is null)
                {
                    Name.CopyFrom(CustomColumnName);
                }
                else
                {
                    Name.CopyFrom(customColumn.Name);
                    DateFrom = customColumn.DateFrom;
                    DateTo = customColumn.DateTo;
                }

                // Name holds the enum member name because OkCommand turns it back into the enum
                // with Enum.Parse.
                SelectedColumnType = new KeyName((int)customColumn.ColumnType, customColumn.ColumnType.ToString());
                IsStatic = customColumn.IsStatic;

                if (customColumn.CostCenterId.HasValue)
                    SelectedCostCenter = CostCenters.SingleOrDefault(x => x.Id == customColumn.CostCenterId.Value);

                // Stored formulas hold column ids in brackets; the editor shows titles instead.
                Formula = !string.IsNullOrWhiteSpace(customColumn.Formula) ? ReplaceIdsWithTitles(customColumn.Formula, customColumns) : string.Empty;
            }
        }).HandleExceptions(this, true, true);

        CloseCommand = ReactiveUI.ReactiveCommand.Create(() =>
        {
            SendMessage(new CloseMessage(ViewModelId));
        }).HandleExceptions(this, true, true);

        OkCommand = ReactiveUI.ReactiveCommand.CreateFromTask(async () =>
        {
            // A blank name makes OK do nothing, so the dialog stays open.
            if (Name is not null && !string.IsNullOrWhiteSpace(Name.Text))
            {
                if (IsDateRange)
                {
                    return;
                }

                SelectedCustomColumn.IsStatic = IsStatic;
                SelectedCustomColumn.ColumnType = (ColumnTypes)Enum.Parse(typeof(ColumnTypes), SelectedColumnType.Name);

                // Formula columns carry no period, budget or cost center, so these selections are
                // cleared before they are copied into the column below. A null SelectedFiscalYear
                // is filtered out by the subscription in OnWhenActivated, so no budget reload
                // follows.
                if (SelectedCustomColumn.ColumnType == Obbenix.Fa.Rest.Client.Services.Cockpits.ColumnTypes.Formula)
                {
                    SelectedFiscalYear = default;
                    DateFrom = default;
                    DateTo = default;
                    SelectedBudget = default;
                    SelectedCostCenter = default;
                }
                else
                {
                    SelectedCustomColumn.FiscalYear = SelectedFiscalYear?.Year;
                }

                var formula = string.Empty;

                // With the sibling column list, titles typed in brackets are turned back into ids;
                // without it the formula is stored as typed.
                if (customColumns is not null)
                {
                    if (!string.IsNullOrWhiteSpace(Formula))
                    {
                        formula = ReplaceTitlesWithIds(Formula, customColumns);
                    }
                }
                else
                {
                    formula = !string.IsNullOrWhiteSpace(Formula) ? Formula : string.Empty;
                }

                SelectedCustomColumn.Title = Name.Text;
                SelectedCustomColumn.Name = Name;
                SelectedCustomColumn.DateFrom = DateFrom;
                SelectedCustomColumn.DateTo = DateTo;
                SelectedCustomColumn.Formula = formula;
                SelectedCustomColumn.BudgetId = SelectedBudget?.Id;
                SelectedCustomColumn.CostCenterId = SelectedCostCenter?.Id;
                SelectedCustomColumn.IsSelected = customColumn.IsSelected;

                // An empty Id marks a new column, which gets a fresh id and is created. An
                // existing column is updated only when it belongs to a cockpit. In either case the
                // change and close messages still follow.
                if (SelectedCustomColumn.Id == Guid.Empty)
                {
                    SelectedCustomColumn.Id = Guid.NewGuid();

                    // ToDto receives the start year of the context's current fiscal year.
                    await _customColumnService.CreateCustomColumn(SelectedCustomColumn.ToDto(Context.CurrentFiscalYear.DateFrom.Year), CancellationToken);
                }
                else if (SelectedCustomColumn.CockpitId != Guid.Empty)
                {
                    await _customColumnService.UpdateCustomColumn(SelectedCustomColumn.ToDto(Context.CurrentFiscalYear.DateFrom.Year), CancellationToken);
                }

                SendMessage(new CustomColumnChagedMessage(ViewModelId, SelectedCustomColumn));
                SendMessage(new CloseMessage(ViewModelId));
            }
        }).HandleExceptions(this, true, true);

        // Returns false without saving when the name duplicates another column, and true after
        // OkCommand has run.
        ValidateAndAddColumnIdCommand = ReactiveUI.ReactiveCommand.CreateFromTask(async () =>
        {
            if (ExistColumnName(Name.Text))
            {
                return false;
            }

            await OkCommand.Execute();

            return true;
        });
    }

    private async Task<LocalizedString> GenerateCustomColumnName(ColumnTypes columnType)
    {
        // Loads every custom column once, then narrows the list to the edited column's cockpit.
        var customColumnDtos = await _customColumnService.GetCustomColumns(CancellationToken);

        Columns = customColumnDtos.Where(s => s.CockpitId == SelectedCustomColumn.CockpitId).ToList();

        ColumnsForIntellisense = customColumnDtos.Where(s => s.CockpitId == SelectedCustomColumn.CockpitId && !s.Title.Equals(SelectedCustomColumn.Title)).OrderBy(s => s.Title).ToList();

        // Titles of the cockpit's columns; a candidate name is rejected if any of its four
        // language variants is already one of them.
        var titles = Columns.Select(s => s.Title).ToHashSet();

        LocalizedString localizedString;

        string name, name_en, name_fr, name_it;

        // Resource key of the default name for the column type; other types fall back to a literal
        // key that goes through the same lookup.
        string columnName = columnType switch
        {
            Obbenix.Fa.Rest.Client.Services.Cockpits.ColumnTypes.Balance => nameof(CockpitLocalization.DefaultCustomColumnBalanceName),
            Obbenix.Fa.Rest.Client.Services.Cockpits.ColumnTypes.Budget => nameof(CockpitLocalization.DefaultCustomColumnBudgetName),
            Obbenix.Fa.Rest.Client.Services.Cockpits.ColumnTypes.CostCenter => nameof(CockpitLocalization.DefaultCustomColumnCostcenterName),
            Obbenix.Fa.Rest.Client.Services.Cockpits.ColumnTypes.Formula => nameof(CockpitLocalization.DefaultCustomColumnFormulaName),
            _ => "Custom Column"
        };

        // Appends the counter to each language's text and repeats with a larger counter until none
        // of the four variants matches an existing title.
        do
        {
            _counter++;

            var tmp = ReadAllLanguages(columnName);

            name = $"{tmp.De}{_counter}";
            name_en = $"{tmp.En}{_counter}";
            name_fr = $"{tmp.Fr}{_counter}";
            name_it = $"{tmp.It}{_counter}";

            _counter++;

            localizedString = new LocalizedString(name_en, name, name_fr, name_it);

        } while (titles.Contains(localizedString.De) ||
                 titles.Contains(localizedString.En) ||
                 titles.Contains(localizedString.Fr) ||
                 titles.Contains(localizedString.It));

        return localizedString;
    }

    /// <summary>
    /// Compares case-insensitively against the English part of each column's name. In edit mode the
    /// column with the same Id is skipped, so a column may keep its own name. With no columns
    /// loaded or a blank name it reports no duplicate.
    /// </summary>
    private bool ExistColumnName(string columnName)
    {
        if (Columns is null || string.IsNullOrWhiteSpace(columnName))
        {
            return false;
        }

        if (IsEditMode)
        {
            return Columns.Any(s => s.Id != SelectedCustomColumn.Id && s.Name.En.Equals(columnName, StringComparison.OrdinalIgnoreCase));
        }
        else
        {
            return Columns.Any(s => s.Name.En.Equals(columnName, StringComparison.OrdinalIgnoreCase));
        }
    }

    /// <summary>
    /// Static columns may pick any tenant fiscal year, labelled by its name; other columns pick a
    /// year relative to the current one, and only the current and earlier years are offered. Names
    /// are parsed as integers, and the list is sorted by the name string, newest first.
    /// </summary>
    public void SetAvailableFiscalYears(bool isStatic)
    {
        if (isStatic)
        {
            FiscalYears = Context.CurrentTenant.FiscalYears.OrderByDescending(x => x.Name).Select(x => new FiscalYearModel(x.Id, int.Parse(x.Name), x.Name, x.DateFrom, x.DateUntil, x.DefaultBudgetId)).ToArray();
        }
        else
        {
            // If the current fiscal year name is not a number, FiscalYears keeps its previous
            // contents.
            if (int.TryParse(Context.CurrentFiscalYear.Name, out var fyYear))
            {
                var tempList = new List<FiscalYearModel>();

                foreach (var fiscalYear in Context.CurrentTenant.FiscalYears.Where(x => int.Parse(x.Name) <= fyYear).OrderByDescending(x => x.Name))
                {
                    // Labels give the offset from the current year: with current year 2024, year
                    // 2022 reads 'Current fiscal year - 2 (2022)' and 2024 reads 'Current fiscal
                    // year (2024)'.
                    tempList.Add(new FiscalYearModel(fiscalYear.Id, int.Parse(fiscalYear.Name), fiscalYear.Name == Context.CurrentFiscalYear.Name ? $"Current fiscal year ({fiscalYear.Name})" : $"Current fiscal year - {fyYear - int.Parse(fiscalYear.Name)} ({fiscalYear.Name})",
                        fiscalYear.DateFrom, fiscalYear.DateUntil, fiscalYear.DefaultBudgetId));
                }

                FiscalYears = tempList.ToArray();
            }
        }

        // Prefers the year stored on the column and falls back to the context's current fiscal
        // year; the selection is null if neither is in the list.
        if (SelectedCustomColumn.FiscalYear.HasValue)
        {
            SelectedFiscalYear = FiscalYears.FirstOrDefault(x => x.Year == SelectedCustomColumn.FiscalYear.Value) ?? FiscalYears.FirstOrDefault(x => x.Id == Context.CurrentFiscalYear.Id);
        }
        else
        {
            SelectedFiscalYear = FiscalYears.FirstOrDefault(x => x.Id == Context.CurrentFiscalYear.Id);
        }
    }

    protected override void OnWhenActivated(System.Reactive.Disposables.CompositeDisposable disposables)
    {
        base.OnWhenActivated(disposables);

        // Started without awaiting, so the subscriptions below are attached while loading is still
        // running.
        _ = LoadAsync();

        // WhenAnyValue emits the current value on subscription, so the fiscal year list is built
        // right away and again whenever the context changes year. It uses the column's stored
        // IsStatic, not the IsStatic property bound to the dialog.
        this.WhenAnyValue(x => x.Context.CurrentFiscalYear)
            .Subscribe(x =>
            {
                SetAvailableFiscalYears(SelectedCustomColumn.IsStatic);
            })
            .DisposeWith(_disposables);

        // Each non-null fiscal year selection resets the dates to that whole fiscal year, then
        // reloads the budgets.
        this.WhenAnyValue(x => x.SelectedFiscalYear)
            .WhereNotNull()
            .Subscribe(async x =>
            {
                DateFrom = x.DateFrom;
                DateTo = x.DateUntil;

                await SetBudgets(x);
            })
            .DisposeWith(_disposables);
    }

    private async Task LoadAsync()
    {
        // Turns the command's observable into a Task so it can be awaited.
        await LoadCommand.Execute().ToTask();
    }

    /// <summary>
    /// The lazy pattern matches each bracket pair separately. Titles are trimmed and matched
    /// exactly, and a title with no matching column is left unchanged: '[Revenue] - [Costs]'
    /// becomes the Revenue column's id in brackets followed by ' - [Costs]' when only Revenue is in
    /// the list.
    /// </summary>
    private string ReplaceTitlesWithIds(string expression, IList<CustomColumn> columns)
    {
        var pattern = @"\[(.*?)\]";

        return Regex.Replace(expression, pattern, match =>
        {
            var title = match.Groups[1].Value.Trim();

            var column = columns.FirstOrDefault(c => c.Title == title);

            return column is not null
                ? $"[{column.ColumnId}]"
                : match.Value;
        });
    }

    /// <summary>
    /// The inverse of ReplaceTitlesWithIds: bracket contents that do not parse as a Guid, or that
    /// match no column id, are kept as they are.
    /// </summary>
    private string ReplaceIdsWithTitles(string expression, IList<CustomColumn> columns)
    {
        string pattern = @"\[(.*?)\]";

        return Regex.Replace(expression, pattern, match =>
        {
            var guid = match.Groups[1].Value.Trim();

            if (!Guid.TryParse(guid, out var id))
            {
                return match.Value;
            }

            var column = columns.FirstOrDefault(c => c.ColumnId == id);

            return column is not null
                ? $"[{column.Title}]"
                : match.Value;
        });
    }

    /// <summary>
    /// Holds day and month only; SelectDataRange adds the years from the selected fiscal year. The
    /// first entry covers the whole year.
    /// </summary>
    private static IReadOnlyList<QuarterRange> GetQuarters()
    {
        return
        [
            new QuarterRange(CockpitLocalization.QuarterRange_Fiscal_year, new DayMonth(1, 1), new DayMonth(31, 12)),
            new QuarterRange(CockpitLocalization.QuarterRange_1st_Quarter, new DayMonth(1, 1), new DayMonth(31, 3)),
            new QuarterRange(CockpitLocalization.QuarterRange_2nd_Quarter, new DayMonth(1, 4), new DayMonth(30, 6)),
            new QuarterRange(CockpitLocalization.QuarterRange_3rd_Quarter, new DayMonth(1, 7), new DayMonth(30, 9)),
            new QuarterRange(CockpitLocalization.QuarterRange_4th_Quarter, new DayMonth(1, 10), new DayMonth(31, 12)),
        ];
    }

    /// <summary>
    /// ResourceManager.GetString returns null for a missing key, which becomes empty text here, so
    /// an unknown key yields names made of the counter alone. The LocalizedString constructor takes
    /// the English text first.
    /// </summary>
    private LocalizedString ReadAllLanguages(string resourceKey)
    {
        ResourceManager resourceManager = CockpitLocalization.ResourceManager;

        // Read the resource string for each language
        string tmpDe = resourceManager.GetString(resourceKey, new CultureInfo("de")) ?? string.Empty;
        string tmpEn = resourceManager.GetString(resourceKey, new CultureInfo("en")) ?? string.Empty;
        string tmpFr = resourceManager.GetString(resourceKey, new CultureInfo("fr")) ?? string.Empty;
        string tmpIt = resourceManager.GetString(resourceKey, new CultureInfo("it")) ?? string.Empty;

        return new LocalizedString(tmpEn, tmpDe, tmpFr, tmpIt);
    }

    /// <summary>
    /// Static columns offer the fiscal year's budgets sorted by name and keep the column's stored
    /// budget if it is present, otherwise the fiscal year's default budget; the selection ends up
    /// null if neither exists. Non-static columns get a single placeholder budget with id 0, which
    /// is always selected.
    /// </summary>
    private async Task SetBudgets(FiscalYearModel fiscalYear)
    {
        if (IsStatic)
        {
            Budgets = (await _budgetService.GetByFiscalYearId(fiscalYear.Id, CancellationToken)).OrderBy(x => x.Name).ToArray();

            if (SelectedCustomColumn.BudgetId.HasValue)
            {
                SelectedBudget = Budgets.FirstOrDefault(x => x.Id == SelectedCustomColumn.BudgetId.Value);
            }

            if (SelectedBudget is null || !Budgets.Any(x => x.Id == SelectedBudget.Id))
            {
                SelectedBudget = Budgets.FirstOrDefault(x => x.Id == fiscalYear.DefaultBudgetId);
            }
        }
        else
        {
            var tempList = new List<Budget>
            {
                new Budget(0, CockpitLocalization.Default_Budget, "", false)
            };

            Budgets = tempList.ToArray();

            SelectedBudget = Budgets[0];
        }
    }
}
