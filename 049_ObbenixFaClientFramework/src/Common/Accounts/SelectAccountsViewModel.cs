/*
 * Lets the user pick accounts from a chart of accounts and filter them by category and type. The
 * constructor runs RefreshCommand at once: it loads the account tree nodes, preselects accounts
 * from the given ids and builds the two filter child view models. Those children publish filter
 * changes on the message bus. OnWhenActivated listens for them, stores the chosen filter and
 * rebuilds FilteredAccounts from Accounts. OkCommand sends the selected and stored ids in a
 * SelectedAccountsChangedMessage, then closes the dialog.
 */
using System;
using System.Linq;
using Obbenix.Fa.Client.Framework.DI;
using System.Reactive;
using System.Reactive.Linq;
using System.Reactive.Disposables;
using System.ComponentModel;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Threading.Tasks;
using DynamicData;
using Obbenix.Fa.Client.Framework.Framework.LegacyServices.Coas;
using ReactiveUI.Fody.Helpers;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Framework.Presentation.Common.Localization;
using Obbenix.Fa.Client.Framework.Common.Options;
using Obbenix.Fa.Client.Framework.Common.Model;
using ReactiveUI;
using Obbenix.Fa.Client.Framework.Framework.Messages;
using Obbenix.Fa.Client.Framework.Framework.Helpers;
using Obbenix.Fa.Rest.Client.Services.Cockpits;
using Obbenix.Fa.Rest.Client.Services.Coas;
using Obbenix.Fa.Rest.Client.Services.Cockpits.Cockpit;

namespace Obbenix.Fa.Client.Framework.Common.Accounts;

public class SelectAccountsViewModel : ViewModel
{
    /// <summary>
    /// The current filter choices start at their enums' default values. The bus handlers change
    /// them, and both filtering paths (bus handlers and SearchClearedCommand) read them.
    /// </summary>
    private AccountTypeFilterType SelectedTypeFilter;
    private AccountCategoryFilterType SelectedCategoryFilter;
    private CockpitTypes cockpitType;
    /// <summary>
    /// The chart of accounts whose trees GetAccounts requests.
    /// </summary>
    private readonly int _coaId;
    /// <summary>
    /// Each access resolves the service again rather than caching it.
    /// </summary>
    private ICockpitService CockpitService => this.GetRequiredService<ICockpitService>();
    private ICoaTreeService CoaTreeService => this.GetRequiredService<ICoaTreeService>();
    private ICoaService CoaService => this.GetRequiredService<ICoaService>();

    /// <summary>
    /// Accounts holds everything loaded for the cockpit type. FilteredAccounts is what the filters
    /// let through, and right after a refresh it is the same list instance as Accounts.
    /// </summary>
    [Reactive] public IList<AccountTreeItemModel> Accounts { get; set; }
    [Reactive] public IList<AccountTreeItemModel> FilteredAccounts { get; set; }
    /// <summary>
    /// A refresh replaces SelectedAccounts with a BindingList, and OK reports its ids.
    /// </summary>
    [Reactive] public IList<AccountTreeItemModel> SelectedAccounts { get; set; }
    [Reactive] public IList<AccountTreeItemModel> StoredSelectedAccounts { get; set; }
    [Reactive] public FilterCategoryViewModel FilterCategoryViewModel { get; set; }
    [Reactive] public FilterTypeViewModel FilterTypeViewModel { get; set; }

    public bool CloseOnOuterClick => false;

    public ReactiveCommand<Unit, Unit> OkCommand { get; }
    public ReactiveCommand<Unit, Unit> CloseCommand { get; }
    public ReactiveCommand<Unit, BindingList<AccountTreeItemModel>> RefreshCommand { get; }
    public ReactiveCommand<Unit, Unit> SearchClearedCommand { get; }

    /// <summary>
    /// The message carries the sender's view model id. Ids comes from SelectedAccounts and
    /// StoredIds from StoredSelectedAccounts; OkCommand sets the flag to true.
    /// </summary>
    public record SelectedAccountsChangedMessage(Guid SenderId, IList<int> Ids, IList<int> StoredIds, bool IsSelectedAcounts = false) : BaseMessage(SenderId);

    public SelectAccountsViewModel(IReadOnlyList<int> accountsIds, int coaId, CockpitTypes cockpitType)
    {
        Accounts = new List<AccountTreeItemModel>();
        SelectedAccounts = new List<AccountTreeItemModel>();
        StoredSelectedAccounts = new List<AccountTreeItemModel>();

        this.cockpitType = cockpitType;

        _coaId = coaId;

        OkCommand = ReactiveCommand.CreateFromTask(async () =>
        {
            // The message is sent before closing, so receivers get the ids while this view model
            // still exists.
            this.SendMessage(new SelectedAccountsChangedMessage(ViewModelId, GetSelectedIds(), GetStoredSelectedIds(), true));

            Close();
        })
        .HandleExceptions(this);
        
        CloseCommand = ReactiveCommand.Create(Close);
        
        RefreshCommand = ReactiveCommand.CreateFromTask(async () =>
        {
            var selectedAccounts = new BindingList<AccountTreeItemModel>();
            // The selection is built from the freshly loaded nodes, so ids with no loaded node are
            // dropped.
            var accounts = await GetAccounts();

            if (accountsIds.Count > 0)
            {
                var accountIdSet = new HashSet<int>(accountsIds);

                // A non-group node whose own id was passed in is selected directly. For example,
                // with ids [5, 9], where 5 is an account and 9 is a group, node 5 is picked here.
                selectedAccounts.AddRange(accounts.Where(x => x.Type != CoaTreeItemType.Group && accountIdSet.Contains(x.Id)));

                // Ids matched by a non-group node are removed, so what remains are group ids or
                // ids with no node. In the example only 9 remains. Reassigning the captured
                // parameter also changes what any later run of this command sees.
                accountsIds = accountsIds.Where(id =>
                    !accounts.Any(a => a.Id == id && a.Type != CoaTreeItemType.Group))
                    .ToList();
            }

            // Each remaining id acts as a parent: Account-type nodes whose ParentId is in the set
            // are added. In the example every Account under group 9 is selected. With no ids this
            // adds nothing.
            var remainingIdSet = new HashSet<int>(accountsIds);
            selectedAccounts.AddRange(
                accounts.Where(x => x.Type == CoaTreeItemType.Account && x.ParentId != null && remainingIdSet.Contains(x.ParentId.Value))
            );

            SelectedAccounts = selectedAccounts;

            // The filter view models are rebuilt on every refresh, so their options follow the
            // current cockpit type.
            Accounts = accounts.ToList();
            FilteredAccounts = Accounts;

            FilterCategoryViewModel = CreateFilterCategoryViewModel();
            FilterTypeViewModel = CreateFilterTypeViewModel();

            // The command returns a fresh BindingList copy of the loaded nodes. The properties
            // above are already set from the same data.
            return new BindingList<AccountTreeItemModel>(new List<AccountTreeItemModel>(accounts));
        }).HandleExceptions(this);

        SearchClearedCommand = ReactiveCommand.Create(() =>
        {
            // Re-applies the stored category and type filters to the full Accounts list.
            FilteredAccounts = FilterAccounts(SelectedCategoryFilter, SelectedTypeFilter);
        });

        RefreshCommand.Execute().Subscribe().DisposeWith(_disposables);
    }

    protected override void OnWhenActivated(System.Reactive.Disposables.CompositeDisposable disposables)
    {
        // Only messages sent on this view model's MessageContract are received. The subscriptions
        // are tied to activation, so they end when the view deactivates.
        MessageBus.Current.Listen<FilterCategoryViewModel.CostCentersFilterChangedMessage>(MessageContract)
            .Subscribe((FilterCategoryViewModel.CostCentersFilterChangedMessage message) =>
            {
                // The FilterType check ignores messages of this class that were meant for a
                // different filter enum.
                if (message.FilterType == typeof(AccountCategoryFilterType))
                {
                    // A null selection becomes the enum's default value. Both filters are then
                    // re-applied together, so changing one keeps the other.
                    SelectedCategoryFilter = ((AccountCategoryFilterType?)message.SelectedFilter).GetValueOrDefault();
                    FilteredAccounts = FilterAccounts(SelectedCategoryFilter, SelectedTypeFilter);
                }
            }).DisposeWith(disposables);

        MessageBus.Current.Listen<FilterTypeViewModel.CostCentersTypeFilterChangedMessage>(MessageContract)
            .Subscribe((FilterTypeViewModel.CostCentersTypeFilterChangedMessage message) =>
            {
                if (message.FilterType == typeof(AccountTypeFilterType))
                {
                    SelectedTypeFilter = ((AccountTypeFilterType?)message.SelectedFilter).GetValueOrDefault();
                    FilteredAccounts = FilterAccounts(SelectedCategoryFilter, SelectedTypeFilter);
                }
            }).DisposeWith(disposables);

        base.OnWhenActivated(disposables);
    }

    public void Close()
    {
        this.SendMessage(new CloseMessage(ViewModelId));
    }

    private async Task<IReadOnlyList<AccountTreeItemModel>> GetAccounts()
    {
        // Trees are requested for every account area returned by the service, for this chart of
        // accounts.
        var accountAreas = await CoaService.GetAll();
        var accountAreaIds = accountAreas.AccountAreas.Select(x => x.Id).ToArray();
        var accountAreaTrees = await CoaTreeService.GetAccountAreaTrees(_coaId, accountAreaIds);

        // Flattens every tree's nodes into one sequence. Each node takes its Category from the
        // type of the tree that holds it. The sequence is lazy and is materialized once by
        // ToImmutableList below.
        var allAccounts = accountAreaTrees
            .SelectMany(x => x.Nodes.Select(y => new AccountTreeItemModel
            {
                Id = y.Id,
                Name = y.Name,
                Code = y.Code,
                Type = y.Type,
                Category = x.Type,
                GroupId = y.GroupId,
                IsInactive = y.IsInactive,
                ParentId = y.ParentId,
                AccountId = y.AccountId
            }));

        // Balance keeps all active nodes. CostCenter also drops Result, Counter and AccountMirror
        // nodes. Any other cockpit type yields an empty list, which leaves nothing to select or
        // filter.
        return cockpitType switch
        {
            CockpitTypes.Balance => allAccounts
                .Where(w => !w.IsInactive)
                .ToImmutableList(),          
            CockpitTypes.CostCenter => allAccounts
                .Where(w => !w.IsInactive && w.Type != CoaTreeItemType.Result &&
                            w.Type != CoaTreeItemType.Counter && w.Type != CoaTreeItemType.AccountMirror)
                .ToImmutableList(),
            _ => Array.Empty<AccountTreeItemModel>().ToImmutableList(),
        };
    }

    private IList<int> GetSelectedIds()
    {
        // An empty or null selection yields an empty list, never null, so the message always
        // carries a list.
        if (SelectedAccounts is null || SelectedAccounts.Count <= 0)
        {
            return new List<int>();
        }

        return SelectedAccounts.Select(x => x.Id).ToList();
    }

    private IList<int> GetStoredSelectedIds()
    {
        if (StoredSelectedAccounts is null || StoredSelectedAccounts.Count <= 0)
        {
            return new List<int>();
        }

        return StoredSelectedAccounts.Select(x => x.Id).ToList();
    }


    private FilterCategoryViewModel CreateFilterCategoryViewModel()
    {
        // The child is created through CreateViewModel, and its FilterType tells the bus handlers
        // which filter a message belongs to.
        var viewModel = this.CreateViewModel<FilterCategoryViewModel>();

        viewModel.Title = CommonLocalization.AccountFilter_Category;
        viewModel.Data = GetFilterCategoryOptions();
        viewModel.FilterType = typeof(AccountCategoryFilterType);

        return viewModel;
    }

    private FilterTypeViewModel CreateFilterTypeViewModel()
    {
        var viewModel = this.CreateViewModel<FilterTypeViewModel>();

        viewModel.Data = GetFilterTypeOptions();
        viewModel.FilterType = typeof(AccountTypeFilterType);

        return viewModel;
    }

    /// <summary>
    /// The option codes are the enum values cast to int. The filter view model reports its choice
    /// back as SelectedFilter, which the handlers cast to the enum.
    /// </summary>
    private IReadOnlyList<(int Code, string Name)> GetFilterCategoryOptions()
    {
        return new List<(int Code, string Name)>
        {
            ((int)AccountCategoryFilterType.Balance, CommonLocalization.AccountFilter_Balance),
            ((int)AccountCategoryFilterType.ProfitAndLoss, CommonLocalization.AccountFilter_ProfitAndLoss),
        }.AsReadOnly();
    }

    private IReadOnlyList<(int Code, string Name)> GetFilterTypeOptions()
    {
        // CostCenter offers only Group and Account, in line with GetAccounts dropping Result,
        // Counter and AccountMirror nodes for that cockpit type. Other cockpit types get no
        // options.
        return cockpitType switch
        {
            CockpitTypes.Balance => new List<(int Code, string Name)>
            {
                ((int)AccountTypeFilterType.Group, CommonLocalization.AccountFilter_Group),
                ((int)AccountTypeFilterType.Counter, CommonLocalization.AccountFilter_Counter),
                ((int)AccountTypeFilterType.Account, CommonLocalization.AccountFilter_Account),
                ((int)AccountTypeFilterType.MirrorAccount, CommonLocalization.AccountFilter_MirrorAccount),
                ((int)AccountTypeFilterType.Result, CommonLocalization.AccountFilter_Result),
            }.AsReadOnly(),
            CockpitTypes.CostCenter => new List<(int Code, string Name)>
            {
                ((int)AccountTypeFilterType.Group, CommonLocalization.AccountFilter_Group),
                ((int)AccountTypeFilterType.Account, CommonLocalization.AccountFilter_Account),
            }.AsReadOnly(),
            _ => Array.Empty<(int Code, string Name)>().ToList().AsReadOnly(),
        };
    }

    /// <summary>
    /// The category filter runs first and the type filter works on its result, so both conditions
    /// must hold. For example, ProfitAndLoss plus Group keeps Group nodes from Nominal areas.
    /// </summary>
    private IList<AccountTreeItemModel> FilterAccounts(AccountCategoryFilterType filterCategoryType, AccountTypeFilterType filterAccountType)
    {
        var filteredByCategoryResult = FilterAccountsByCategory(filterCategoryType, Accounts);
        return FilterAccountsByType(filterAccountType, filteredByCategoryResult);
    }

    private IList<AccountTreeItemModel> FilterAccountsByCategory(AccountCategoryFilterType filterType, IEnumerable<AccountTreeItemModel> accountsToFilter)
    {
        // The guard checks the full Accounts list, not the input, so before any load both filters
        // return an empty list.
        if (Accounts is not { Count: > 0 }) return new List<AccountTreeItemModel>();

        // ProfitAndLoss maps to the Nominal area type. Any value other than the two named ones
        // returns every account.
        return filterType switch
        {
            AccountCategoryFilterType.Balance => accountsToFilter
                .Where(x => x.Category == AccountAreaType.Balance)
                .ToList(),
            AccountCategoryFilterType.ProfitAndLoss => accountsToFilter
                .Where(x => x.Category == AccountAreaType.Nominal)
                .ToList(),
            _ => accountsToFilter.ToList(),
        };
    }

    private IList<AccountTreeItemModel> FilterAccountsByType(AccountTypeFilterType filterType, IEnumerable<AccountTreeItemModel> accountsToFilter)
    {
        if (Accounts is not { Count: > 0 }) return new List<AccountTreeItemModel>();

        // Each type option maps to one tree item type. Any other value passes everything through,
        // and the result is always a new list.
        return filterType switch
        {
            AccountTypeFilterType.Group => accountsToFilter
                .Where(x => x.Type == CoaTreeItemType.Group)
                .ToList(),

            AccountTypeFilterType.Counter => accountsToFilter
                .Where(x => x.Type == CoaTreeItemType.Counter)
                .ToList(),

            AccountTypeFilterType.Account => accountsToFilter
                .Where(x => x.Type == CoaTreeItemType.Account)
                .ToList(),

            AccountTypeFilterType.MirrorAccount => accountsToFilter
                .Where(x => x.Type == CoaTreeItemType.AccountMirror)
                .ToList(),

            AccountTypeFilterType.Result => accountsToFilter
                .Where(x => x.Type == CoaTreeItemType.Result)
                .ToList(),

            _ => accountsToFilter.ToList(),
        };
    }
}
