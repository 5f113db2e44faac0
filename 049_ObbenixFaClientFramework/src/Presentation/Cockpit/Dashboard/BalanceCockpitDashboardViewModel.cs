/*
 * Loads a balance cockpit, builds a DataTable of chart-of-accounts rows with one numeric column
 * per selected custom column, and exposes commands to add, edit, reorder and delete those columns
 * and to open settings, export and postings views. LoadCommand is the central path: it fetches the
 * cockpit, rebuilds CustomColumns, reads every account area and its tree state, then
 * BuildDataTable requests balances and maps the nested response recursively into Records. Grid
 * column names come from the current language, and several commands find a column by comparing its
 * localized name with ColumnCode, so _currentLanguage must match what the view shows. Activation,
 * culture and column change messages, settings confirmation and a two-second language poll all
 * re-run LoadCommand. Settings and export flyouts are held in fields until a close message with
 * the matching sender id clears them.
 */
using Obbenix.Fa.Client.Framework.Framework.Messages;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using DynamicData;
using ReactiveUI;
using System.Reactive;
using System.Reactive.Disposables;
using System;
using System.Reactive.Linq;
using System.Threading;
using System.Text.RegularExpressions;
using Obbenix.Fa.Client.Framework.DI;
using Obbenix.Fa.Client.Framework.Framework.Dialogs;
using Obbenix.Fa.Client.Framework.Framework.Helpers;
using Obbenix.Fa.Client.Framework.Framework.LegacyServices.Coas;
using Obbenix.Fa.Client.Framework.Models;
using Obbenix.Fa.Client.Framework.Models.Cockpit;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses.Module;
using Obbenix.Fa.Client.Framework.Presentation.Cockpit.Postings;
using Obbenix.Fa.Client.Framework.Presentation.Cockpit.Settings;
using Obbenix.Fa.Rest.Client.Services.Cockpits;
using Obbenix.Fa.Rest.Client.Services.Cockpits.Cockpit;
using Obbenix.Fa.Rest.Client.Services.Cockpits.Column;
using Obbenix.Fa.Rest.Client.Services.Coas;
using Obbenix.Fa.Shared.Utilities;
using static Obbenix.Fa.Client.Framework.Presentation.Cockpit.Settings.CockpitSettingsViewModel;
using System.Collections;
using Microsoft.Extensions.Logging;
using Obbenix.Fa.Client.Framework.Framework;
using Obbenix.Fa.Client.Framework.Presentation.Cockpit.Dialogs;
using Obbenix.Fa.Client.Framework.Presentation.Cockpit.Localization;

namespace Obbenix.Fa.Client.Framework.Presentation.Cockpit.Dashboard
{
    /// <summary>
    /// Represents a balance cockpit dashboard view model.
    /// </summary>
    public class BalanceCockpitDashboardViewModel : NavigatedViewModel
    {
        #region Fields
        /// <summary>
        /// Resolved from the service provider on every access; used for the warnings, the formula
        /// information box and the delete question.
        /// </summary>
        private IMessageBoxService _messageBoxService => this.GetRequiredService<IMessageBoxService>();
        /// <summary>
        /// Replaced with a new table on every BuildDataTable run and handed to Records only when
        /// the balance response carries CoaItems; MapResponseItem writes its rows.
        /// </summary>
        private DataTable _dataTable;
        /// <summary>
        /// Chart of accounts of the last loaded cockpit; SaveTreelistItemState sends it, so it is 0
        /// until a load sees a ChartOfAccountId.
        /// </summary>
        private int _coaId;
        /// <summary>
        /// Maps a column's ColumnId as a string to its DataTable column name. A column whose
        /// localized name repeats an earlier one gets no entry, so its balance values are dropped
        /// and error messages show its raw id.
        /// </summary>
        private Dictionary<string, string> _columnIdToNameMap = new Dictionary<string, string>();
        private IDisposable? _localizationSubscription;
        /// <summary>
        /// Non-null while the settings flyout is open; OpenSettings refuses a second one until the
        /// close message clears it.
        /// </summary>
        private CockpitSettingsViewModel? _cockpitSettingsVm;
        private BalanceExportViewModel? _cockpitExportVm;
        /// <summary>
        /// Holds one of "En", "De", "Fr" or "It", the codes GetLocalizedColumnName switches on.
        /// </summary>
        private string _currentLanguage = "En";


        #endregion

        #region Properties

        /// <summary>
        /// Set to the freshly built table at the end of a successful BuildDataTable.
        /// </summary>
        [Reactive] public DataTable Records { get; set; }

        /// <summary>
        /// Re-entry guard for BuildDataTable; reset in its finally block.
        /// </summary>
        public bool IsBuildingData { get; set; }

        public Guid CockpitId { get; set; }

        /// <summary>
        /// Localized name of the column the view has selected; edit, delete, confirm and
        /// context-menu add all compare it with GetLocalizedColumnName.
        /// </summary>
        public string ColumnCode { get; set; }

        /// <summary>
        /// Account passed to the postings view by OpenPostingsCommand, together with AccountCode
        /// and AccountName for its description.
        /// </summary>
        public int AccountId { get; set; }
        public string AccountName { get; set; }
        public string AccountCode { get; set; }

        /// <summary>
        /// After a load this holds only the columns marked IsSelected in the cockpit settings.
        /// </summary>
        public IList<CustomColumn> CustomColumns { get; set; } = new List<CustomColumn>();

        /// <summary>
        /// Entries are matched to columns by comparing Name with the column's localized name.
        /// </summary>
        public List<BalanceColumnsOrderingModel> ColumnsOrdering { get; set; } = new List<BalanceColumnsOrderingModel>();

        /// <summary>
        /// Taken from the last balance response; never null after a successful build.
        /// </summary>
        public IList<string> ErrorColumnNames { get; set; } = new List<string>();
        [Reactive] public string Selection { get; set; }
        [Reactive] public string Format { get; set; }
        /// <summary>
        /// Result of ConfirmDialogCommand: the yes/no answer, or false when the column is missing
        /// or still used by a formula.
        /// </summary>
        public bool ConfirmDeleteDialog { get; set; }

        #endregion

        #region ScreenPreferences

        public override bool ShowDescription => true;

        public override bool CloseWhenFiscalYearChanged => false;

        #endregion

        #region Commands

        public ReactiveCommand<Unit, Unit> LoadCommand { get; }
        public ReactiveCommand<Unit, Unit> SettingsCommand { get; }
        public ReactiveCommand<Unit, Unit> ExportCommand { get; }
        public ReactiveCommand<Unit, Unit> OpenPostingsCommand { get; }
        public ReactiveCommand<Unit, Unit> AddBalanceColumn { get; }
        public ReactiveCommand<Unit, Unit> AddBalanceColumnFromMainBar { get; }
        public ReactiveCommand<Unit, Unit> AddFormulaColumnFromMainBar { get; }
        public ReactiveCommand<Unit, Unit> AddBudgetColumnFromMainBar { get; }
        public ReactiveCommand<Unit, Unit> AddCostCenterColumnFromMainBar { get; }
        public ReactiveCommand<Unit, Unit> AddBudgetColumn { get; }
        public ReactiveCommand<Unit, Unit> AddFormulaColumn { get; }
        public ReactiveCommand<Unit, Unit> AddCostCenterColumn { get; }
        public ReactiveCommand<Unit, Unit> EditCustomColumn { get; }
        public ReactiveCommand<Unit, Unit> DeleteCustomColumn { get; }
        public ReactiveCommand<Unit, Unit> ConfirmDialogCommand { get; }
        public ReactiveCommand<string, Unit> InfoDialogCommand { get; }
        public ReactiveCommand<Unit, Unit> CustomColumnsOrderingCommand { get; }
        private ICoaService CoaService => this.GetRequiredService<ICoaService>();
        private ICustomColumnService _customColumnService => this.GetRequiredService<ICustomColumnService>();
        private ICockpitService _cockpitService => this.GetRequiredService<ICockpitService>();
        private ICoaTreeService _coaTreeService => this.GetRequiredService<ICoaTreeService>();

        #endregion

        /// <summary>Initializes a new instance of the <see cref="BalanceCockpitDashboardViewModel"/> class.</summary>
        public BalanceCockpitDashboardViewModel(BalanceItemViewModel itemViewModel)
        {
            // Nullable .Value throws InvalidOperationException when the item carries no cockpit
            // id, so construction requires one.
            CockpitId = itemViewModel.CockpitId.Value;
            Title = itemViewModel.Title;
            Subtitle = itemViewModel.Description;

            LoadCommand = ReactiveCommand.CreateFromTask(async () =>
            {
                // Refreshing the language first makes the DataTable columns and the ColumnCode
                // lookups use the same localized names.
                UpdateCurrentLanguage();
                BalanceCockpitDto cockpitSettings = await _cockpitService.GetBalanceCockpit(CockpitId, CancellationToken);

                if (cockpitSettings != null)
                {
                    // CustomColumns is cleared and refilled in place; the fiscal year's start year
                    // is passed to every column built from its DTO.
                    CustomColumns.Clear();
                    foreach (CustomColumnDto customColumnDto in cockpitSettings.CustomColumns.Where(x => x.IsSelected))
                        CustomColumns.Add(CustomColumn.FromDto(customColumnDto, Context.CurrentFiscalYear.DateFrom.Year));

                    // Without a chart of accounts the table is not rebuilt and Records keeps its
                    // previous value.
                    if (cockpitSettings.ChartOfAccountId.HasValue)
                    {
                        _coaId = cockpitSettings.ChartOfAccountId.Value;
                        CoasResponse coasResponse = await CoaService.GetAll();
                        // The same full list of account area ids drives both the tree-state
                        // request and the balance request in BuildDataTable.
                        IList<int> accountAreasIds = coasResponse.AccountAreas.Select(x => x.Id).ToList();
                        var coaTreeItems = await _coaTreeService.GetAccountAreaTrees(_coaId, accountAreasIds.ToArray(), CancellationToken);
                        await BuildDataTable(coaTreeItems, accountAreasIds);
                    }
                }
            }).HandleExceptions(this);

            // Called after LoadCommand exists, because the poll handler executes it.
            SubscribeToLanguageChanges();

            SettingsCommand = ReactiveCommand.Create(OpenSettings).HandleExceptions(this);

            ExportCommand = ReactiveCommand.Create(OpenExport).HandleExceptions(this);

            #region AddColumns

            // Context-menu variants insert the new column after the one under ColumnCode; the main
            // bar variants pass true and always start at order 0.
            AddBalanceColumn = ReactiveCommand.Create(() =>
                OnCreateColumn(ColumnTypes.Balance)).HandleExceptions(this);

            AddBudgetColumn = ReactiveCommand.Create(() =>
                OnCreateColumn(ColumnTypes.Budget)).HandleExceptions(this);

            AddFormulaColumn = ReactiveCommand.Create(() =>
                OnCreateColumn(ColumnTypes.Formula)).HandleExceptions(this);

            AddCostCenterColumn = ReactiveCommand.Create(() =>
                OnCreateColumn(ColumnTypes.CostCenter)).HandleExceptions(this);

            //on main bar

            AddBalanceColumnFromMainBar = ReactiveCommand.Create(() =>
                OnCreateColumn(ColumnTypes.Balance, true)).HandleExceptions(this);

            AddBudgetColumnFromMainBar = ReactiveCommand.Create(() =>
                OnCreateColumn(ColumnTypes.Budget, true)).HandleExceptions(this);

            AddFormulaColumnFromMainBar = ReactiveCommand.Create(() =>
                OnCreateColumn(ColumnTypes.Formula, true)).HandleExceptions(this);

            AddCostCenterColumnFromMainBar = ReactiveCommand.Create(() =>
               OnCreateColumn(ColumnTypes.CostCenter, true)).HandleExceptions(this);
            #endregion

            EditCustomColumn = ReactiveCommand.Create(() =>
            {
                // Finds the column by its localized name; when nothing matches, no flyout opens.
                CustomColumn column = CustomColumns.FirstOrDefault(x => GetLocalizedColumnName(x.Name) == ColumnCode);

                if (column != null)
                {
                    // The settings flyout receives the column and the whole column list and is
                    // shown through a SideSettingsMessage.
                    ViewModelBase settingsVM = new CockpitColumnSettingsViewModel(column, true, CustomColumns).SetParent(this);
                    this.SendMessage(new SideSettingsMessage(settingsVM, SettingsPresentationMode.Flyout));
                }
            }).HandleExceptions(this);

            // Sends a display order for every column, preferring the ColumnsOrdering entry with
            // the same localized name. Example: column "Budget" at order 2 with an ordering entry
            // at 5 is sent as 5, and the local column becomes 5 too.
            CustomColumnsOrderingCommand = ReactiveCommand.Create(() =>
            {
                List<CustomColumnDto> customColumns = new List<CustomColumnDto>();

                foreach (CustomColumn column in CustomColumns)
                {
                    // SingleOrDefault throws InvalidOperationException if two ordering entries
                    // share a name; the exception goes to the command's HandleExceptions.
                    var columnDisplayOrderModel = ColumnsOrdering.SingleOrDefault(s => s.Name.Equals(GetLocalizedColumnName(column.Name)));
                    var displayOrder = columnDisplayOrderModel?.DisplayOrder ?? column.DisplayOrder;

                    // Only id, cockpit, name, type, order, fiscal year, selection and ColumnId
                    // carry values; the other fields go out empty, false or null.
                    customColumns.Add(new CustomColumnDto(
                        column.Id, 
                        column.CockpitId, 
                        string.Empty, 
                        column.Name.ToDto(), 
                        column.ColumnType, 
                        false, 
                        displayOrder, 
                        column.FiscalYear, 
                        false, 
                        null, 
                        null, 
                        null, 
                        null, 
                        null,
                        column.IsSelected,
                        column.ColumnId
                    ));
                }

                // The list holds the columns of CustomColumns, which after a load are only the
                // selected ones.
                _customColumnService.UpdateCustomColumns(CockpitId, customColumns);

                // Copying the orders back lets the next BuildDataTable lay out columns in the new
                // order without reloading settings.
                foreach (var column in customColumns.Where(x => x.IsSelected))
                {
                    var customColumn = CustomColumns.FirstOrDefault(x => x.Id == column.Id);
                    if (customColumn != null)
                    {
                        customColumn.DisplayOrder = column.DisplayOrder;
                    }
                }
            }).HandleExceptions(this);

            // Decides ConfirmDeleteDialog; the view reads it before running DeleteCustomColumn.
            ConfirmDialogCommand = ReactiveCommand.CreateFromTask(async () =>
            {
                CustomColumn column = CustomColumns.FirstOrDefault(x => GetLocalizedColumnName(x.Name) == ColumnCode);

                if (column == null)
                {
                    ConfirmDeleteDialog = false;
                    return;
                }

                //Warning when the column is used in a mathematical formula column before deleting 
                if (column.ColumnType != ColumnTypes.Formula)
                {
                    // Formulas are compared by ColumnId, because GetFormulasUsingColumn rewrites
                    // bracketed names into ColumnIds first.
                    var formulasUsingColumn = GetFormulasUsingColumn(column.ColumnId);

                    if (formulasUsingColumn.Any())
                    {
                        // Formula names are listed by their English name, whatever the current
                        // language.
                        var formulaNames = string.Join(", ", formulasUsingColumn.Select(f => f.Name.En));
                        string text = $"This column is used in the following formulas: {formulaNames}. You can hide it in settings instead.";
                        _messageBoxService.ShowInformation(text);
                        ConfirmDeleteDialog = false;
                        return;
                    }
                }

                string question = CockpitLocalization.DoYouWantToDelete;
                string title = CockpitLocalization.Confirmation;
                // Stores the yes/no answer from the question box.
                ConfirmDeleteDialog = _messageBoxService.ShowQuestionYesNo(question);
            }).HandleExceptions(this);

            // Deletes by the column's Id, then reloads; InfoDialogCommand is assigned later in the
            // constructor, which works because this body only runs on execution.
            DeleteCustomColumn = ReactiveCommand.CreateFromTask(async () =>
            {
                CustomColumn column = CustomColumns.FirstOrDefault(x => GetLocalizedColumnName(x.Name) == ColumnCode);

                if (column == null)
                    return;

                try
                {
                    await _customColumnService.Delete(column.Id, CancellationToken);
                    // The reload rebuilds CustomColumns and Records, so the deleted column
                    // disappears from the grid.
                    await LoadCommand.Execute();
                }
                catch (Exception ex)
                {
                    await InfoDialogCommand.Execute(ex.Message);
                }
            }).HandleExceptions(this);

            OpenPostingsCommand = ReactiveCommand.Create(() =>
            {
                // Postings are limited to AccountId and the current fiscal year's date range.
                PostingsViewModel postingsVm = new PostingsViewModel(new PostingsItemModel
                {
                    AcountId = AccountId,
                    DateFrom = Context.CurrentFiscalYear.DateFrom,
                    DateUntil = Context.CurrentFiscalYear.DateUntil
                });

                postingsVm.Title = CockpitLocalization.Title;
                postingsVm.Description = AccountCode + " - " + AccountName;
                // Shares this view's ParentModel so the postings view navigates within the same
                // parent.
                postingsVm.ParentModel = ParentModel;

                NavigatedViewModel navigationVm = postingsVm;
                this.NavigateModel(navigationVm);
            }).HandleExceptions(this);

            // Shows the message in an information dialog with only an OK button.
            InfoDialogCommand = ReactiveCommand.Create<string>((string message) =>
            {
                var vm = new InfoDialogViewModel(message);
                this.GetRequiredService<IDialogService>().ShowDialog(vm, CockpitLocalization.Info, CockpitLocalization.Description,
                    new WindowsManagerOptions { Buttons = DialogButtons.OK });
            }).HandleExceptions(this);
        }

        /// <summary>
        /// Gets the column identifier by column name.
        /// </summary>
        public Guid? GetColumnIdByName(string fieldName)
        {
            // Matches case-insensitively on either the localized or the English name, so a field
            // name in either form resolves; returns null when nothing matches or CustomColumns is
            // null.
            var matchingColumn = CustomColumns?.FirstOrDefault(x =>
                string.Equals(GetLocalizedColumnName(x.Name), fieldName, StringComparison.OrdinalIgnoreCase) ||
                string.Equals(x.Name.En, fieldName, StringComparison.OrdinalIgnoreCase));

            return matchingColumn?.ColumnId;
        }

        public override void Refresh()
        {
            // The empty error handler keeps a failed load from surfacing as an unhandled
            // observable error.
            LoadCommand.Execute().Subscribe(_ => { }, _ => { });
        }

        public async Task SaveTreelistItemState(int coaTreeItemId, bool isExpanded)
        {
            // Uses a default token, so the save is not tied to this view model's
            // CancellationToken.
            await _coaTreeService.SaveDefaultState(_coaId, coaTreeItemId, isExpanded, default(CancellationToken));
        }

        private void OpenSettings()
        {
            // Only one settings flyout at a time; the field is cleared by
            // BalanceCloseMessageSettings.
            if (_cockpitSettingsVm != null)
                return;

            _cockpitSettingsVm = (CockpitSettingsViewModel)new CockpitSettingsViewModel(CockpitId, false, true).SetParent(this);
            this.SendMessage(new SideSettingsMessage(_cockpitSettingsVm, SettingsPresentationMode.Flyout));
        }

        private void OpenExport()
        {
            // Same single-instance rule as OpenSettings, cleared by BalanceCloseMessageExport.
            if (_cockpitExportVm != null)
                return;

            _cockpitExportVm = (BalanceExportViewModel)new BalanceExportViewModel().SetParent(this);
            this.SendMessage(new SideSettingsMessage(_cockpitExportVm, SettingsPresentationMode.Flyout));
        }

        /// <summary>
        /// Recursive method that maps Client-side coah tree items to a data row in a data table based on columns.
        /// </summary>
        private void MapResponseItem(CoaResponseItem coaItem, CoaResponseItem parentItem, IReadOnlyList<AccountAreaTree> coaTreeItems)
        {
            // row
            DataRow dataRow = _dataTable.NewRow();
            // Positions 0 to 6 match the fixed columns BuildDataTable adds, in order: Id,
            // ParentId, CoaTreeItemType, IsExpanded, AccountId, Code, Name.
            dataRow[0] = coaItem.Id; //Id
            // Root items get ParentId 0, which marks the top level of the tree.
            dataRow[1] = parentItem?.Id ?? 0; //Parent Id
            dataRow[2] = coaItem.TreeItemType; //Type
            // Scans the nodes of every area tree for each row; when no node matches, IsExpanded
            // and AccountId stay DBNull.
            var coaTreeItem = coaTreeItems.SelectMany(x => x.Nodes)
                .FirstOrDefault(x => x.Id == coaItem.Id);
            if (coaTreeItem != null)
            {
                dataRow[3] = coaTreeItem.Expanded; //Expanded
                dataRow[4] = coaTreeItem.AccountId ?? 0; //Account Id
            }
            dataRow[5] = coaItem.Code; //Code
            dataRow[6] = coaItem.Name; //Name

            foreach (KeyValuePair<string, decimal> item in coaItem.ColumnValues)
            {
                string columnId = item.Key;
                // Values whose column id has no mapped name, or whose name is not a table column,
                // are skipped and the cell stays DBNull.
                if (_columnIdToNameMap.TryGetValue(columnId, out string? columnName))
                {
                    if (dataRow.Table.Columns.Contains(columnName))
                    {
                        // The decimal value is stored in a double column; DataRow converts it on
                        // assignment.
                        dataRow[columnName] = item.Value;
                    }
                }
            }

            // A parent row is added before its children, so rows come out in depth-first preorder.
            _dataTable.Rows.Add(dataRow);

            // children
            foreach (var child in coaItem.CoaTreeViewItems)
            {
                // Recursion depth equals the depth of the account tree.
                MapResponseItem(child, coaItem, coaTreeItems);
            }
        }
        private void UpdateCurrentLanguage()
        {
            // A null localization code falls back to "En".
            _currentLanguage = ConvertLanguageNameToCode(Context.CurrentLocalization.Code?.ToString() ?? "En");
        }

        private string ConvertLanguageNameToCode(string languageName)
        {
            // Case-insensitive mapping: "DE" gives "De", while null or an unsupported code such as
            // "es" gives "En".
            return languageName?.ToLower() switch
            {
                "de" => "De",
                "en" => "En",
                "fr" => "Fr",
                "it" => "It",
                _ => "En"
            };
        }

        private async Task BuildDataTable(IReadOnlyList<AccountAreaTree> coaTreeItems, IList<int> accountAreasIds)
        {
            // A call during a running build returns at once without rebuilding.
            if (IsBuildingData) return;
            IsBuildingData = true;
            try
            {
                // A new table each time gives the grid a new Records instance rather than a
                // mutated one.
                _dataTable = new DataTable();
                _dataTable.Columns.Add("Id", typeof(int));
                _dataTable.Columns.Add("ParentId", typeof(int));
                _dataTable.Columns.Add("CoaTreeItemType", typeof(int));
                _dataTable.Columns.Add("IsExpanded", typeof(bool));
                _dataTable.Columns.Add("AccountId", typeof(int));
                _dataTable.Columns.Add("Code", typeof(string));
                _dataTable.Columns.Add("Name", typeof(string));

                _columnIdToNameMap.Clear();

                // Columns are added in DisplayOrder, so the grid follows it; when two columns
                // share a localized name, only the lower-ordered one gets a table column and a map
                // entry.
                foreach (CustomColumn column in CustomColumns.OrderBy(x => x.DisplayOrder))
                {
                    string columnName = GetLocalizedColumnName(column.Name);
                    string columnId = column.ColumnId.ToString();

                    if (!_dataTable.Columns.Contains(columnName))
                    {
                        _dataTable.Columns.Add(columnName, typeof(double));
                        _columnIdToNameMap[columnId] = columnName;
                    }
                }

                // Balances are requested for the current fiscal year's start year and every
                // account area id.
                CoaResponse response = await _cockpitService.GetCoaBalance(CockpitId, Context.CurrentFiscalYear.DateFrom.Year, accountAreasIds, CancellationToken);

                if (response?.Errors != null && response.Errors.Any())
                {
                    // Warnings are deduplicated by message text, so an identical message is shown
                    // once even when it concerns different columns.
                    HashSet<string> seenMessages = new HashSet<string>();

                    foreach (var error in response.Errors)
                    {
                        if (!seenMessages.Contains(error.Message))
                        {
                            // With both ids present, the message names the columns through the
                            // map, falling back to the raw id for unknown ones.
                            if (!string.IsNullOrEmpty(error.ColumnId) && !string.IsNullOrEmpty(error.ErrorColumnId))
                            {
                                string detailedMessage = string.Format(CockpitLocalization.WrongColumn,
                                    _columnIdToNameMap.GetValueOrDefault(error.ColumnId, error.ColumnId),
                                    _columnIdToNameMap.GetValueOrDefault(error.ErrorColumnId, error.ErrorColumnId));
                                _messageBoxService.ShowWarning(detailedMessage);
                            }
                            else
                            {
                                _messageBoxService.ShowWarning(error.Message);
                            }
                            seenMessages.Add(error.Message);
                        }
                    }
                }

                // When the response or its CoaItems is null, Records and ErrorColumnNames keep
                // their previous values.
                if (response != null && response.CoaItems != null)
                {
                    foreach (var coaItem in response.CoaItems)
                    {
                        MapResponseItem(coaItem, null, coaTreeItems);
                    }

                    Records = _dataTable;
                    ErrorColumnNames = response.ErrorColumnNames ?? new List<string>();
                }
            }
            catch (Exception ex)
            {
                // Any failure is shown as a warning and not rethrown, so LoadCommand still
                // completes normally.
                _messageBoxService.ShowWarning($"Error while building data table: {ex.Message}");
            }
            finally
            {
                // Reset in finally so a failed build does not block later ones.
                IsBuildingData = false;
            }
        }

        private string GetLocalizedColumnName(LocalizedString localizedString)
        {
            // Falls back to English when the chosen language is empty: with "Fr", an empty Fr and
            // En "Balance", the result is "Balance".
            return _currentLanguage switch
            {
                "De" => !string.IsNullOrEmpty(localizedString.De) ? localizedString.De : localizedString.En,
                "Fr" => !string.IsNullOrEmpty(localizedString.Fr) ? localizedString.Fr : localizedString.En,
                "It" => !string.IsNullOrEmpty(localizedString.It) ? localizedString.It : localizedString.En,
                _ => localizedString.En
            };
        }

        private void SubscribeToLanguageChanges()
        {
            // Disposes any earlier poll before starting a new one.
            _localizationSubscription?.Dispose();

            // Captured per subscription; it starts as "En" at construction because no load has run
            // yet.
            var lastLanguage = _currentLanguage;

            // Every two seconds reads the current localization, maps it to a code, drops
            // case-insensitive repeats and hands changes to the main thread.
            _localizationSubscription = Observable.Interval(TimeSpan.FromSeconds(2))
                .Select(_ => ConvertLanguageNameToCode(Context.CurrentLocalization?.ToString() ?? "En"))
                .DistinctUntilChanged(StringComparer.OrdinalIgnoreCase)
                .ObserveOn(RxApp.MainThreadScheduler)
                .Subscribe(async void (newLanguage) =>
                {
                    try
                    {
                        if (newLanguage != lastLanguage)
                        {
                            lastLanguage = newLanguage;
                            _currentLanguage = newLanguage;

                            // Reloads only when columns exist, because only custom column headers
                            // depend on the language.
                            if (CustomColumns != null && CustomColumns.Any())
                            {
                                // Errors here are caught below, so the async void handler never
                                // throws.
                                await LoadCommand.Execute();
                            }
                        }
                    }
                    catch
                    {
                        // Ignore language sync errors
                    }
                });

            // The poll is not tied to activation; it stops only when IsDisposed becomes true.
            this.WhenAnyValue(x => x.IsDisposed)
                .Where(d => d)
                .Subscribe(_ =>
                {
                    _localizationSubscription?.Dispose();
                    _localizationSubscription = null;
                });
        }

        protected override void OnWhenActivated(CompositeDisposable disposables)
        {
            // Each activation loads once; every subscription added here is disposed when the view
            // deactivates.
            base.OnWhenActivated(disposables);

            LoadCommand.Execute().Subscribe(_ => { }, _ => { }).DisposeWith(disposables);
            
            // Listens without a contract, unlike the other messages, which use MessageContract.
            MessageBus.Current.Listen<CultureChangedMessage>()
                .Subscribe(async (msg) => {
                    UpdateCurrentLanguage();
                    if (CustomColumns.Any())
                    {
                        await LoadCommand.Execute();
                    }
                }).DisposeWith(disposables);

            // Clears the field only when the closing flyout is the one this view opened.
            MessageBus.Current.Listen<CockpitSettingsViewModel.BalanceCloseMessageSettings>(MessageContract)
                .Subscribe(msg =>
                {
                    if (_cockpitSettingsVm != null && msg.SenderId == _cockpitSettingsVm.ViewModelId)
                        _cockpitSettingsVm = null;
                })
                .DisposeWith(disposables);

            MessageBus.Current.Listen<BalanceCloseMessageExport>(MessageContract)
                .Subscribe(msg =>
                {
                    if (_cockpitExportVm != null && msg.SenderId == _cockpitExportVm.ViewModelId)
                        _cockpitExportVm = null;
                })
                .DisposeWith(disposables);

            // Column changes and settings confirmation both reload the cockpit through
            // LoadCommand.
            MessageBus.Current.Listen<CustomColumnChagedMessage>(MessageContract)
                .Select(_ => Unit.Default)
                .InvokeCommand(LoadCommand)
                .DisposeWith(disposables);

            MessageBus.Current.Listen<CockpitSettingsViewModel.CockpitsUpdateAfterOk>(MessageContract)
                .Select(_ => Unit.Default)
                .InvokeCommand(LoadCommand)
                .DisposeWith(disposables);

            MessageBus.Current.Listen<BalanceCockpitExportChangedMessage>(MessageContract)
                .Subscribe(message =>
                {
                    // Setting null first makes a change notification fire even when the message
                    // repeats the current Selection and Format.
                    Selection = null;
                    Format = null;

                    Selection = message.Selection;
                    Format = message.Format;
                }).DisposeWith(disposables);
        }


        #region Columns methodes

        private void OnCreateColumn(ColumnTypes columnType, bool fromMainBar = false)
        {
            // Order is 0 from the main bar, when there are no columns, or when ColumnCode matches
            // nothing; otherwise it is one past the selected column, so order 3 gives 4.
            int order = 0;
            if (!fromMainBar && CustomColumns.Count > 0)
            {
                var item = CustomColumns.FirstOrDefault(x => GetLocalizedColumnName(x.Name) == ColumnCode);
                if (item is not null)
                {
                    order = item.DisplayOrder + 1;
                }
            }
            // A new column starts with an empty Id, is selected, and uses the current fiscal
            // year's id and dates.
            ViewModelBase settingsVM = new CockpitColumnSettingsViewModel(new CustomColumn
            {
                Id = Guid.Empty,
                ColumnType = columnType,
                CockpitId = CockpitId,
                FiscalYear = Context.CurrentFiscalYear.Id,
                DateFrom = Context.CurrentFiscalYear.DateFrom,
                DateTo = Context.CurrentFiscalYear.DateUntil,
                DisplayOrder = order,
                IsSelected = true,
            }, false).SetParent(this);

            this.SendMessage(new SideSettingsMessage(settingsVM, SettingsPresentationMode.Flyout));
        }

        #endregion

        #region Formula Validation Methods

        /// <summary>
        /// Gets all mathematical formula columns that use the specified column ID in their formulas.
        /// </summary>
        private IList<CustomColumn> GetFormulasUsingColumn(Guid columnId)
        {
            // Only formula columns with a non-empty formula can reference other columns.
            var formulaColumns = CustomColumns
                .Where(c => c.ColumnType == ColumnTypes.Formula && 
                           !string.IsNullOrEmpty(c.Formula))
                .ToList();

            var formulasUsingColumn = new List<CustomColumn>();

            foreach (var formulaColumn in formulaColumns)
            {
                // Names are rewritten to ids first, so a formula written with any language's
                // column name is found.
                var formulaIds = ConvertFormulaToColumnIds(formulaColumn.Formula);
                if (IsColumnUsedInFormula(formulaIds, columnId))
                {
                    formulasUsingColumn.Add(formulaColumn);
                }
            }

            return formulasUsingColumn;
        }

        /// <summary>
        /// Converts formula from column names to column IDs for comparison.
        /// </summary>
        private string ConvertFormulaToColumnIds(string formula)
        {
            // Null or empty formulas are returned unchanged.
            if (string.IsNullOrEmpty(formula))
                return formula;

            string convertedFormula = formula;

            foreach (var customColumn in CustomColumns)
            {
                // All four language names are replaced: with column "Revenue" having ColumnId g1
                // and column "Cost" whose German name is "Kosten" having g2, "[Revenue]-[Kosten]"
                // becomes "[g1]-[g2]".
                var columnNames = new[] { customColumn.Name.En, customColumn.Name.De, customColumn.Name.Fr, customColumn.Name.It };
                
                foreach (var columnName in columnNames)
                {
                    if (!string.IsNullOrEmpty(columnName))
                    {
                        string oldPattern = $"[{columnName}]";
                        string newPattern = $"[{customColumn.ColumnId}]";
                        // Escaping makes brackets and other regex characters in a name match
                        // literally; matching ignores case.
                        convertedFormula = Regex.Replace(convertedFormula, Regex.Escape(oldPattern), newPattern, RegexOptions.IgnoreCase);
                    }
                }
            }

            return convertedFormula;
        }

        /// <summary>
        /// Checks if a column ID is used in the specified formula.
        /// </summary>
        private bool IsColumnUsedInFormula(string formula, Guid columnId)
        {
            if (string.IsNullOrEmpty(formula))
                return false;

            // Including the brackets means only a whole bracketed id counts as a use.
            string columnIdPattern = $"[{columnId}]";
            return formula.Contains(columnIdPattern, StringComparison.OrdinalIgnoreCase);
        }
        #endregion
    }
}
