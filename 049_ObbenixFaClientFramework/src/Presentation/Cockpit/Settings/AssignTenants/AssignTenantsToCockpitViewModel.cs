/*
 * Lets an admin choose which other tenants a cockpit is shared with, then sends that choice and
 * the cockpit's resolved account or cost-center codes to the cockpit service. Activation runs
 * LoadCommand. Load fills CockpitTenants with one unassigned row for each tenant except the
 * current one. It also wires each row's Assigned flag to AssignedTenants and
 * AssignedForAllTenants, while the select-all flag writes back to every row. The shared
 * _assignLocked flag keeps these two paths from re-triggering each other. OkCommand resolves codes
 * for cost-center or balance cockpits from the chart-of-accounts or cost-center trees, calls the
 * service, announces the assignment with a message and closes.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Threading.Tasks;
using DynamicData;
using System.Linq;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Obbenix.Fa.Client.Framework.Framework.Dto;
using Obbenix.Fa.Client.Framework.Framework.Helpers;
using Obbenix.Fa.Client.Framework.Framework.LegacyServices;
using Obbenix.Fa.Client.Framework.Framework.LegacyServices.Coas;
using Obbenix.Fa.Client.Framework.Framework.Messages;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Framework.Common.Model;
using Obbenix.Fa.Client.Framework.DI;
using Obbenix.Fa.Rest.Client.Services.Cockpits;
using Obbenix.Fa.Rest.Client.Services.Cockpits.Cockpit;
using Obbenix.Fa.Rest.Client.Services.Coas;

namespace Obbenix.Fa.Client.Framework.Presentation.Cockpit.Settings.AssignTenants;

public class AssignTenantsToCockpitViewModel : ViewModel
{
    #region Private members

    /// <summary>
    /// Backs CanAssignTenants, which is true whenever CockpitTenants is non-null; the constructor
    /// starts CockpitTenants as an empty array.
    /// </summary>
    private readonly ObservableAsPropertyHelper<bool> _canAssignTenants;

    /// <summary>
    /// Re-entrancy guard, set while either the select-all handler or a row handler is writing, so
    /// the other handler ignores the change notifications that its writes cause.
    /// </summary>
    private bool _assignLocked;
    /// <summary>
    /// Cleared after a successful assignment so that HasChanges reports false from then on; Load
    /// sets it back to true.
    /// </summary>
    private bool _canHasChanges = true;
    /// <summary>
    /// Baseline of assigned tenant ids taken at load, which HasChanges compares with the current
    /// selection.
    /// </summary>
    private List<Guid> _tenantGuids = [];
    private readonly Guid CockpitId;
    private readonly CockpitTypes CockpitType;
    /// <summary>
    /// Tenants other than the current one; its count decides whether every row counts as selected.
    /// </summary>
    private IList<Tenant> _allTenants;

    #endregion Private members

    #region Construction

    public AssignTenantsToCockpitViewModel(Guid cockpitId, CockpitTypes cockpitType)
        : base()
    {
        SubTitle = string.Empty;
        CockpitTenants = [];
        AssignedTenants = [];

        _canAssignTenants = this.WhenAnyValue(x => x.CockpitTenants)
            .Select(tenants => tenants != null)
            .ToProperty(this, x => x.CanAssignTenants);

        // A non-admin gets a CloseMessage right away, but construction still continues, so the
        // commands are created either way.
        if (!IsAdmin)
        {
            Close();
        }

        this.CockpitId = cockpitId;
        this.CockpitType = cockpitType;

        LoadCommand = ReactiveCommand.CreateFromTask(Load).HandleExceptions(this);
        OkCommand = ReactiveCommand.CreateFromTask(AssignTenants).HandleExceptions(this);
        CloseCommand = ReactiveCommand.Create(() => { this.Close(); return true; }).HandleExceptions(this);
    }

    protected override void OnWhenActivated(System.Reactive.Disposables.CompositeDisposable disposables)
    {
        base.OnWhenActivated(disposables);

        // WhenAnyValue emits the current value on subscription, so activation starts a load;
        // CockpitId is only set in the constructor.
        this.WhenAnyValue(x => x.CockpitId)
            .Select(_ => Unit.Default)
            .WhereNotNull()
            .InvokeCommand(this, x => x.LoadCommand)
            .DisposeWith(disposables);

        this.WhenAnyValue(x => x.AssignedForAllTenants)
            .Where(_ => !_assignLocked)
            .Subscribe(allAssigned =>
            {
                // Locking first makes each row's Assigned subscription skip its update, so the
                // selection is recomputed once below instead of once per row.
                _assignLocked = true;
                foreach (var i in CockpitTenants)
                {
                    i.Assigned = allAssigned;
                }
                // Replacing the array with a copy changes the reference, so the reactive property
                // raises a change notification for anything bound to the rows.
                CockpitTenants = CockpitTenants.ToArray();
                AssignedTenants = GetSelectedTenants();
                _assignLocked = false;
            })
            .DisposeWith(disposables);
    }
    #endregion Construction

    #region Properties
    public bool CloseOnOuterClick => false;
    public bool HasChanges
    {
        get
        {
            if (!_canHasChanges)
            {
                return false;
            }

            // The comparison is order-sensitive, and both sides follow row order. Example: an
            // empty baseline with tenant A ticked compares [A] against [] and returns true.
            return !_tenantGuids.ToArray().SequenceEqual(CockpitTenants.Where(i => i.Assigned)
                .Select(i => i.TenantId)
                .ToArray());
        }
    }
    private bool CanAssigned
    {
        get
        {
            return CockpitTenants != null && !_assignLocked;
        }
    }
    public bool CanAssignTenants => _canAssignTenants.Value;

    [Reactive]
    public string SubTitle { get; private set; }

    [Reactive]
    public CockpitTenantViewModel[] CockpitTenants { get; private set; }

    [Reactive]
    public Tenant[] AssignedTenants { get; private set; }

    [Reactive]
    public CockpitItemViewModel CockpitItem { get; set; }

    [Reactive]
    public bool AssignedForAllTenants { get; set; }

    public ReactiveCommand<Unit, Unit> LoadCommand { get; }

    public ReactiveCommand<Unit, bool> OkCommand { get; }

    public ReactiveCommand<Unit, bool> CloseCommand { get; }

    /// <summary>
    /// Each access calls GetRequiredService again rather than caching the service.
    /// </summary>
    private ICoaTreeService _coaTreeService => this.GetRequiredService<ICoaTreeService>();

    private ITenantService _tenantService => this.GetRequiredService<ITenantService>();

    private ICockpitService _cockpitService => this.GetRequiredService<ICockpitService>();

    private ICoaService _coaService => this.GetRequiredService<ICoaService>();

    #endregion Properties

    private async Task Load()
    {
        _canHasChanges = true;

        var cockpitId = this.CockpitId;

        _allTenants = (await this._tenantService.GetTenants()).ToList();
        // Single throws unless the current tenant appears exactly once in the list.
        var currentTenant = _allTenants.Single(x => x.TenantId == Context.CurrentTenant.Id);
        _allTenants.Remove(currentTenant);

        _tenantGuids = _allTenants.Select(x => x.TenantId).ToList();

        // Every row starts with Assigned false, so the selection computed next is empty and the
        // HasChanges baseline set just after it is an empty list.
        CockpitTenants = _allTenants.Select(t => new CockpitTenantViewModel(
                                cockpitId,
                                t.TenantId,
                                t.Name,
                                t.PostalCode,
                                t.City,
                                false)).ToArray()!;

        this.AssignedTenants = GetSelectedTenants();

        _tenantGuids = AssignedTenants.Select(i => i.TenantId).ToList();

        foreach (var i in CockpitTenants)
        {
            // WhenAnyValue also fires once on subscription, so the handler runs immediately for
            // each row. With three other tenants and none assigned, AssignedForAllTenants becomes
            // 0 == 3, which is false.
            i.WhenAnyValue(x => x.Assigned)
                .Where(assigned => CanAssigned)
                .Subscribe(_ =>
                {
                    // Set before updating the selection so that the "select all" subscription,
                    // which this assignment can trigger, sees the lock and leaves the tenant rows
                    // as they are.
                    _assignLocked = true;
                    this.AssignedTenants = GetSelectedTenants();
                    // Example: with three other tenants all ticked, 3 == 3 turns select-all on;
                    // writing it while locked keeps the select-all handler from rewriting the
                    // rows.
                    AssignedForAllTenants = AssignedTenants.Length == _allTenants.Count;
                    _assignLocked = false;
                })
                .DisposeWith(_disposables);
        }
    }

    private async Task<bool> AssignTenants()
    {
        var tenantIds = AssignedTenants.Select(i=>i.TenantId).ToArray();

        IList<string> balanceValues = [];

        // Cockpit types other than CostCenter and Balance make no service call but still send the
        // message and close.
        if (CockpitType == CockpitTypes.CostCenter)
        {
            // Each helper fetches the cost-center cockpit on its own, so the cockpit is requested
            // twice here.
            var accountCodes = await AssignCostCenterAccountValues(CockpitId);
            var costCenterCodes = await AssignCostCenterCostCenterValues(CockpitId);
            await _cockpitService.AssignCostCenterCockpitToTenants(this.CockpitId, tenantIds, accountCodes, costCenterCodes, CancellationToken);
        }

        if (CockpitType == CockpitTypes.Balance)
        {
            balanceValues = await AssignBalanceValues(CockpitId);
            await _cockpitService.AssignBalanceCockpitToTenants(this.CockpitId, tenantIds, balanceValues, CancellationToken);
        }

        _canHasChanges = false;


        // The message carries this view model's id and the cockpit id; Close then sends a
        // CloseMessage.
        this.SendMessage(new CockpitTenantAssignedMessage(this.ViewModelId, CockpitId));
        this.Close();

        return true;
    }

    /// <summary>
    /// Builds Tenant objects from the rows whose Assigned is true, in row order.
    /// </summary>
    private Tenant[] GetSelectedTenants()
    {
        return CockpitTenants
            .Where(x => x.Assigned)
            .Select(x => new Tenant(x.TenantId, x.PostalCode, x.Name, x.PostalCode, x.City))
            .ToArray();
    }

    private void Close()
    {
        this.SendMessage(new CloseMessage(this.ViewModelId));
    }

    /// <summary>
    /// Resolves a cost-center cockpit's account selection to account codes. Ids that match a
    /// non-group account are kept, and every other id is treated as a group whose direct
    /// Account-type children are added, one level deep only. Example: ids {10, 20}, where 10 is an
    /// account and 20 is a group holding account 21 and subgroup 22 with 23, yields the codes for
    /// 10 and 21. Returns an empty list when the cockpit has no chart, has no account ids or the
    /// tree is empty.
    /// </summary>
    private async Task<IList<string>> AssignCostCenterAccountValues(Guid cockpitId)
    {
        var cockpit = await this._cockpitService.GetCostCenterCockpit(cockpitId, CancellationToken);

        List<string> accountCodes = [];

        if (cockpit.CoaId.HasValue && cockpit.AccountIds.Count > 0)
        {
            var accounts = await GetAccounts(cockpit.CoaId.Value);
            if (accounts.Count > 0)
            {
                var cockpitAccountIdSet = new HashSet<int>(cockpit.AccountIds);

                var filteredAccountIdList = new List<int>();

                var directNonGroupIds = accounts
                    .Where(x => x.Type != CoaTreeItemType.Group && cockpitAccountIdSet.Contains(x.Id))
                    .Select(x => x.Id)
                    .ToList();

                filteredAccountIdList.AddRange(directNonGroupIds);

                var directNonGroupSet = new HashSet<int>(directNonGroupIds);

                // This also includes ids absent from the tree; those match no ParentId and add
                // nothing.
                var groupIds = cockpit.AccountIds
                    .Where(id => !directNonGroupSet.Contains(id))
                    .ToHashSet();

                var accountIdUnderGroupIds = accounts
                    .Where(x => x.Type == CoaTreeItemType.Account
                        && x.ParentId.HasValue
                        && groupIds.Contains(x.ParentId.Value))
                    .Select(x => x.Id)
                    .ToList();

                filteredAccountIdList.AddRange(accountIdUnderGroupIds);

                var filteredAccountIdSet = new HashSet<int>(filteredAccountIdList);

                // Codes come out in tree order, because the filter walks the accounts rather than
                // the id list.
                accountCodes = accounts
                    .Where(x => filteredAccountIdSet.Contains(x.Id))
                    .Select(x => x.Code)
                    .ToList();
            }
        }

        return accountCodes;
    }

    /// <summary>
    /// Same rule for cost centers, using IsGroup instead of the item type, and dropping items whose
    /// code is null or empty. Returns an empty list when the cockpit lists no cost centers or the
    /// tree is empty.
    /// </summary>
    private async Task<IList<string>> AssignCostCenterCostCenterValues(Guid cockpitId)
    {
        var cockpit = await this._cockpitService.GetCostCenterCockpit(cockpitId, CancellationToken);

        List<string> costCenterCodes = [];

        if (cockpit.CostCenterIds.Count > 0)
        {
            var costCenters = await GetCostCenters();
            if (costCenters.Count > 0)
            {
                var cockpitCostCenterIdSet = new HashSet<int>(cockpit.CostCenterIds);

                var filteredCostCenterIdList = new List<int>();

                var directNonGroupCostCenterIds = costCenters
                    .Where(x => !x.IsGroup && cockpitCostCenterIdSet.Contains(x.Id))
                    .Select(x => x.Id)
                    .ToList();

                filteredCostCenterIdList.AddRange(directNonGroupCostCenterIds);

                var directNonGroupCostCenterSet = new HashSet<int>(directNonGroupCostCenterIds);

                var costCenterGroupIds = cockpit.CostCenterIds
                    .Where(id => !directNonGroupCostCenterSet.Contains(id))
                    .ToHashSet();

                var costCenterIdUnderGroupIds = costCenters
                    .Where(x => !x.IsGroup
                        && x.ParentId.HasValue
                        && costCenterGroupIds.Contains(x.ParentId.Value))
                    .Select(x => x.Id)
                    .ToList();

                filteredCostCenterIdList.AddRange(costCenterIdUnderGroupIds);

                var filteredCostCenterIdSet = new HashSet<int>(filteredCostCenterIdList);

                costCenterCodes = costCenters
                    .Where(x => filteredCostCenterIdSet.Contains(x.Id) && !string.IsNullOrEmpty(x.Code))
                    .Select(x => x.Code)
                    .ToList();
            }
        }

        return costCenterCodes;
    }

    /// <summary>
    /// For balance cockpits, ids that match a non-group account are set aside. Only the direct
    /// Account-type children of the remaining ids contribute codes, so the codes of directly listed
    /// non-group accounts are not included.
    /// </summary>
    private async Task<IList<string>> AssignBalanceValues(Guid cockpitId)
    {
        var cockpit = await this._cockpitService.GetBalanceCockpit(cockpitId, CancellationToken);

        IList<string> codes = new List<string>();

        if (cockpit.ChartOfAccountId.HasValue)
        {
            // The tree is fetched even when the cockpit lists no account ids; the count check
            // comes afterwards.
            var accounts = await GetAccounts(cockpit.ChartOfAccountId.Value);

            if (cockpit.AccountsIds.Count > 0 && accounts.Count > 0)
            {
                var cockpitIdSet = new HashSet<int>(cockpit.AccountsIds);
                var nonGroupAccounts = accounts
                    .Where(x => x.Type != CoaTreeItemType.Group && cockpitIdSet.Contains(x.Id))
                    .Select(x => x.Id)
                    .ToList();

                var newIds = cockpit.AccountsIds
                    .Where(id => !nonGroupAccounts.Contains(id))
                    .ToList();

                var tempIdSet = new HashSet<int>(newIds);
                var filteredCodes = accounts
                    .Where(x => x.Type == CoaTreeItemType.Account
                        && x.ParentId.HasValue
                        && tempIdSet.Contains(x.ParentId.Value))
                    .Select(x => x.Code)
                    .ToList();

                codes.AddRange(filteredCodes);
            }
        }

        return codes;
    }

    /// <summary>
    /// Loads every account area, fetches the chart's tree for all of them and flattens the nodes,
    /// tagging each node with its area tree's type as Category. Inactive, Result and Counter nodes
    /// are dropped, and a null IsInactive counts as active.
    /// </summary>
    private async Task<IReadOnlyList<AccountTreeItemModel>> GetAccounts(int CoaId)
    {
        var accountAreas = await this._coaService.GetAll(default);
        var accountAreaIds = accountAreas.AccountAreas.Select(x => x.Id).ToArray();

        var chartOfAccount = await this._coaTreeService.GetAccountAreaTrees(CoaId, accountAreaIds, default);

        var accountsTreeItems = chartOfAccount.SelectMany(x => x.Nodes.Select(y => new AccountTreeItemModel()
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
            .Where(w => w.IsInactive != true
                && w.Type != CoaTreeItemType.Result
                && w.Type != CoaTreeItemType.Counter)
            .ToImmutableList();

        return accountsTreeItems;
    }

    /// <summary>
    /// Fetches the cost-center tree and keeps only the items whose IsMethod is false, mapped to
    /// CostCenterTreeItemModel.
    /// </summary>
    private async Task<IReadOnlyList<CostCenterTreeItemModel>> GetCostCenters()
    {
        var costCenterService = this.GetRequiredService<ICostCenterService>();
        var costCenterItems = await costCenterService.GetTree(CancellationToken);

        var treeItems = costCenterItems
            .Where(x  => x.IsMethod == false)
           .Select(x => new CostCenterTreeItemModel(
                    x.Id,
                    x.Code,
                    x.Name,
                    x.Comment,
                    x.IsMethod,
                    x.IsGroup,
                    x.GroupId,
                    x.ParentId,
                    x.AccountId))
            .ToImmutableList();

        return treeItems;
    }

}
