/*
 * Shows a cost-center cockpit as a grid. It fetches the cockpit and its period figures from the
 * cockpit service and builds a DataTable with account id, code and name, followed by one string
 * column per column name the server returns. The date range comes from an options view model that
 * is created on activation, with the current fiscal year used while that model is absent.
 * Message-bus subscriptions made on activation reload the grid when settings or options change,
 * record the export selection, and clear the settings or export flyout reference when that flyout
 * closes. A postings sub-view opens for AccountId over the current date range.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading.Tasks;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Obbenix.Fa.Client.Framework.Common.Model;
using Obbenix.Fa.Client.Framework.DI;
using Obbenix.Fa.Client.Framework.Framework.Helpers;
using Obbenix.Fa.Client.Framework.Framework.LegacyServices;
using Obbenix.Fa.Client.Framework.Framework.LegacyServices.Coas;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses.Module;
using Obbenix.Fa.Client.Framework.Presentation.Cockpit.Base;
using Obbenix.Fa.Client.Framework.Presentation.Cockpit.Model;
using Obbenix.Fa.Client.Framework.Presentation.Cockpit.Postings;
using Obbenix.Fa.Client.Framework.Presentation.Cockpit.Settings;

namespace Obbenix.Fa.Client.Framework.Presentation.Cockpit.Dashboard;

public class CostCenterCockpitDashboardViewModel : NavigatedViewModel
{
    /// <summary>
    /// Backing helper for CostCenterOptionsViewModel; its value stays null until
    /// CreateCostCenterOptionsViewModelCommand has produced a result, and LoadGridData checks for
    /// that null.
    /// </summary>
    private readonly ObservableAsPropertyHelper<CostCenterOptionsViewModel> costCenterOptionsViewModel;
    /// <summary>
    /// Non-null while the settings flyout opened by OpenSettings is open; blocks a second one and
    /// is reset by a matching close message.
    /// </summary>
    private CostCenterCockpitSettingsViewModel _cockpitSettingsVm;
    /// <summary>
    /// Same role as the settings field, for the export flyout opened by OpenExport.
    /// </summary>
    private CostCenterExportViewModel _cockpitExportVm;
    [Reactive] public DataTable Records { get; set; }
    public CostCenterOptionsViewModel CostCenterOptionsViewModel => costCenterOptionsViewModel.Value;
    [Reactive] public List<AccountTreeItemModel> SelectedAccounts { get; set; }
    [Reactive] public CostCenterTreeItem[] SelectedCostCenters { get; set; }
    public CostCenterOptionsViewModel CenterOptionsViewModel;
    [Reactive] public Guid? CockpitId { get; set; }
    [Reactive] public List<CostCenterSelected> CostCenterCheckedColumns { get; set; }
    [Reactive] public string Selection { get; set; }
    [Reactive] public string Format { get; set; }
    [Reactive] public bool ShowTotalBalancePerAccount { get; set; }
    [Reactive] public bool ShowBalancePercentagePerCostCenter { get; set; }
    [Reactive] public bool? Deviation { get; set; }
    [Reactive] public bool? SelectedAccount { get; set; }
    [Reactive] public DateTime DateFrom { get; set; }
    [Reactive] public DateTime DateUntil { get; set; }
    /// <summary>
    /// AccountId, AccountName and AccountCode are read by OpenPostingsCommand to build the postings
    /// view and its description.
    /// </summary>
    public int AccountId { get; set; }
    public string AccountName { get; set; }
    public string AccountCode { get; set; }
    public override bool ShowDescription => true;
    public override bool CloseWhenFiscalYearChanged => false;
    public ReactiveCommand<Unit, Unit> SettingsCommand { get; }
    public ReactiveCommand<Unit, Unit> ExportCommand { get; }
    public ReactiveCommand<Unit, Unit> LoadCommand { get; }
    public ReactiveCommand<Unit, Unit> OpenPostingsCommand { get; }
    public ReactiveCommand<Unit, Unit> RefreshCommand { get; }
    /// <summary>
    /// Each service property resolves its service again on every access instead of caching it.
    /// </summary>
    private Rest.Client.Services.Cockpits.Cockpit.ICockpitService CockpitService => this.GetRequiredService<Rest.Client.Services.Cockpits.Cockpit.ICockpitService>();
    private Rest.Client.Services.Coas.ICoaService CoaService => this.GetRequiredService<Rest.Client.Services.Coas.ICoaService>();
    private ICoaTreeService CoaTreeService => this.GetRequiredService<ICoaTreeService>();
    private ICostCenterService CostCenterService => this.GetRequiredService<ICostCenterService>();
    private ReactiveCommand<Unit, CostCenterOptionsViewModel> CreateCostCenterOptionsViewModelCommand { get; }
    public CostCenterCockpitDashboardViewModel(CostCenterItemViewModel costCenter)
    {
        CenterOptionsViewModel = new CostCenterOptionsViewModel();
        SelectedAccounts = [];
        Selection = string.Empty;
        Format = string.Empty;
        CockpitId = costCenter.CockpitId;
        Title = costCenter.Title;
        Subtitle = costCenter.Description;
        ImageName = "Image";
        // LoadCommand and RefreshCommand both run LoadGridData; activation and Refresh use
        // LoadCommand, while the settings and hot-options messages invoke RefreshCommand.
        LoadCommand = ReactiveCommand.CreateFromTask(async () => { await LoadGridData(); }).HandleExceptions(this);
        SettingsCommand = ReactiveCommand.Create(OpenSettings).HandleExceptions(this);
        OpenPostingsCommand = ReactiveCommand.Create(() =>
        {
            // The postings view receives the dates currently shown in the grid and shares this
            // view's ParentModel.
            NavigatedViewModel subContent = new PostingsViewModel(new PostingsItemModel()
            {
                AcountId = AccountId,
                DateFrom = DateFrom,
                DateUntil = DateUntil
            })
            {
                Title = "Cost Center Postings",
                Description = $"{AccountCode} - {AccountName}",
                ParentModel = ParentModel
            };
            this.NavigateModel(subContent);
        }).HandleExceptions(this);
        ExportCommand = ReactiveCommand.Create(OpenExport).HandleExceptions(this);
        CreateCostCenterOptionsViewModelCommand = ReactiveCommand.Create(() => CreateCostCenterOptionsViewModel(costCenter, false)).HandleExceptions(this);
        // Every execution of the command replaces the value exposed by CostCenterOptionsViewModel.
        costCenterOptionsViewModel = CreateCostCenterOptionsViewModelCommand.ToProperty(this, x => x.CostCenterOptionsViewModel);
        RefreshCommand = ReactiveCommand.CreateFromTask(async () => { await LoadGridData(); }).HandleExceptions(this);
    }

    protected override void OnWhenActivated(CompositeDisposable disposables)
    {
        base.OnWhenActivated(disposables);
        MessageBus.Current
            .Listen<CockpitCostCentersExportChangedMessage>(MessageContract)
            .Subscribe(msg =>
            {
                // Clearing both values first makes the [Reactive] setters raise a change even when
                // a message repeats the previous Selection and Format.
                Selection = null;
                Format = null;
                Selection = msg.Selection;
                Format = msg.Format;
            })
            .DisposeWith(disposables);

        // InvokeCommand skips a message that arrives while RefreshCommand is still executing,
        // because the command cannot execute during that time.
        MessageBus.Current
            .Listen<CostCenterCockpitSettingsChangedMessage>(MessageContract)
            .Select(_ => Unit.Default)
            .InvokeCommand(RefreshCommand)
            .DisposeWith(disposables);

        MessageBus.Current
            .Listen<HotOptionsChangedMessage>(MessageContract)
            .Select(_ => Unit.Default)
            .InvokeCommand(RefreshCommand)
            .DisposeWith(disposables);

        MessageBus.Current
            .Listen<CostCenterCloseMessageSettings>(MessageContract)
            .Subscribe((CostCenterCloseMessageSettings msg) =>
            {
                // The SenderId check ensures that a close message from some other settings flyout
                // leaves this view's reference in place.
                if (_cockpitSettingsVm != null && msg.SenderId == _cockpitSettingsVm.ViewModelId)
                {
                    _cockpitSettingsVm = null;
                }
            })
            .DisposeWith(disposables);

        MessageBus.Current
            .Listen<CostCenterCloseMessageExport>(MessageContract)
            .Subscribe((CostCenterCloseMessageExport msg) =>
            {
                if (_cockpitExportVm != null && msg.SenderId == _cockpitExportVm.ViewModelId)
                {
                    _cockpitExportVm = null;
                }
            })
            .DisposeWith(disposables);

        // The empty error handler keeps Subscribe from rethrowing if the load fails.
        LoadCommand.Execute()
            .Subscribe(_ => { }, _ => { })
            .DisposeWith(disposables);

        // If LoadGridData reads the options before this command has set them, it falls back to the
        // fiscal-year dates.
        CreateCostCenterOptionsViewModelCommand.Execute()
            .Subscribe()
            .DisposeWith(disposables);
    }

    /// <summary>
    /// Copies the new options' dates into DateFrom and DateUntil, so postings and the grid use the
    /// same range as the options panel; the constructor always passes autoDispose as false.
    /// </summary>
    private CostCenterOptionsViewModel CreateCostCenterOptionsViewModel(CostCenterItemViewModel costCenter, bool autoDispose)
    {
        var costCenterOptionsViewModel = this.CreateViewModel<CostCenterOptionsViewModel>(true);
        costCenterOptionsViewModel.CockpitId = costCenter.CockpitId;
        costCenterOptionsViewModel.AutoDisposed = autoDispose;
        DateFrom = costCenterOptionsViewModel.DateFrom;
        DateUntil = costCenterOptionsViewModel.DateUntil;
        return costCenterOptionsViewModel;
    }

    private async Task LoadGridData()
    {
        // Without a CockpitId, or when the cockpit is not found, the method returns and Records
        // keeps its previous table.
        if (CockpitId.HasValue)
        {
            var cockpit = await CockpitService.GetCostCenterCockpit(CockpitId.Value, CancellationToken);
            if (cockpit == null)
            {
                return;
            }

            ShowBalancePercentagePerCostCenter = cockpit.ShowBalancePercentagePerCostCenter;
            // Dates come from the options view model when it exists, otherwise from the current
            // fiscal year; the data request then uses the chosen range.
            var options = costCenterOptionsViewModel.Value;
            if (options == null)
            {
                DateFrom = Context.CurrentFiscalYear.DateFrom;
                DateUntil = Context.CurrentFiscalYear.DateUntil;
            }
            else
            {
                DateFrom = options.DateFrom;
                DateUntil = options.DateUntil;
            }

            var response = await CockpitService.GetCostCenterData(CockpitId.Value, DateFrom, DateUntil, CancellationToken);

            // The three fixed columns occupy indexes 0 to 2, which the row[0] to row[2]
            // assignments below depend on.
            var table = new DataTable();
            table.Columns.Add("AccountId", typeof(int));
            table.Columns.Add("Code", typeof(string));
            table.Columns.Add("Name", typeof(string));

            if (response != null)
            {
                // Dynamic columns are added as strings; DataTable throws DuplicateNameException if
                // a returned name matches an existing column, compared case-insensitively by
                // default.
                foreach (var columnName in response.ColumnNames)
                {
                    var column = new DataColumn(columnName, typeof(string));
                    table.Columns.Add(column);
                }

                foreach (var ccAccountResponseItem in response.CCAccountItems)
                {
                    var row = table.NewRow();
                    row[0] = ccAccountResponseItem.Id;
                    row[1] = ccAccountResponseItem.Code;
                    row[2] = ccAccountResponseItem.Name;

                    foreach (var columnName in response.ColumnNames)
                    {
                        // A null value is stored as an empty string, so every dynamic cell holds
                        // text.
                        row[columnName] = ccAccountResponseItem.ColumnValues[columnName] ?? "";
                    }

                    table.Rows.Add(row);
                }
            }
            // Assigned even when the response is null, in which case the grid gets the three fixed
            // columns and no rows.
            Records = table;
        }
    }

    public override void Refresh()
    {
        // Fire-and-forget reload; the subscription is not kept, and errors are swallowed by the
        // empty handler.
        LoadCommand.Execute()
            .Subscribe(_ => { }, _ => { });
    }

    private void OpenSettings()
    {
        // Only one settings flyout exists at a time; the field is cleared by
        // CostCenterCloseMessageSettings.
        if (_cockpitSettingsVm != null)
        {
            return;
        }

        _cockpitSettingsVm = new CostCenterCockpitSettingsViewModel(CockpitId, false, true).SetParent(this) as CostCenterCockpitSettingsViewModel;
        this.SendMessage(new SideSettingsMessage(_cockpitSettingsVm, SettingsPresentationMode.Flyout));
    }

    private void OpenExport()
    {
        // Only one export flyout exists at a time; the field is cleared by
        // CostCenterCloseMessageExport.
        if (_cockpitExportVm != null)
        {
            return;
        }

        _cockpitExportVm = new CostCenterExportViewModel().SetParent(this) as CostCenterExportViewModel;
        this.SendMessage(new SideSettingsMessage(_cockpitExportVm, SettingsPresentationMode.Flyout));
    }

    /// <summary>
    /// Resolves selected ids into accounts. A selected id that belongs to a non-group item is taken
    /// directly. Every remaining selected id is treated as a parent, adding its direct Account-type
    /// children. Example: items 7 (Account, parent 3), 10 (Group) and 5 (Account, parent 10) with
    /// selected ids [7, 10] give 7 in the first pass, leave {10}, then add 5, giving [7, 5].
    /// </summary>
    private List<AccountTreeItemModel> GetSelectedAccounts(IReadOnlyList<AccountTreeItemModel> accounts, IList<int> selectedAccountIds)
    {
        var finalList = new List<AccountTreeItemModel>();
        var accountIdSet = new HashSet<int>(selectedAccountIds);

        // Items with a null Type count as non-group here, because GetValueOrDefault yields the
        // enum's default.
        var selectedAccounts = accounts
            .Where(x => x.Type.GetValueOrDefault() != CoaTreeItemType.Group && accountIdSet.Contains(x.Id))
            .ToList();

        finalList.AddRange(selectedAccounts);

        // If both an account and its parent group are selected, that account is added in both
        // passes and appears twice.
        var selectedIdSet = new HashSet<int>(selectedAccountIds.Except(selectedAccounts.Select(x => x.Id)));

        // Only direct children are added; accounts deeper under a selected group are not reached.
        var groupAccounts = accounts
            .Where(x => x.Type.GetValueOrDefault() == CoaTreeItemType.Account && x.ParentId != null && selectedIdSet.Contains(x.ParentId.Value))
            .ToList();

        finalList.AddRange(groupAccounts);

        return finalList;
    }

    private async Task<IReadOnlyList<AccountTreeItemModel>> GetAccounts(Rest.Client.Services.Cockpits.Cockpit.CostCenterCockpitDto cockpit)
    {
        // Requests trees for every account area returned by CoaService, using the cockpit's CoaId,
        // or the default value when it is null.
        var account = await CoaService.GetAll();
        var accountAreaIds = account.AccountAreas.Select(x => x.Id).ToArray();
        var accountAreaTrees = await CoaTreeService.GetAccountAreaTrees(cockpit.CoaId.GetValueOrDefault(), accountAreaIds);
        // Flattens all tree nodes into one list; Category records the tree's Type and the other
        // fields copy the node.
        var accounts = accountAreaTrees.SelectMany(
                x => x
                    .Nodes
                    .Select(y =>
                        new AccountTreeItemModel()
                        {
                            Id = y.Id,
                            Name = y.Name,
                            Code = y.Code,
                            Type = y.Type,
                            Category = x.Type,
                            GroupId = y.GroupId,
                            IsInactive = y.IsInactive,
                            ParentId = y.ParentId,
                            AccountId = y.AccountId,
                        }))
            .ToList();
        return accounts;
    }
}
