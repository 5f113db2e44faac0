/*
 * Drives an account picker for report options. It loads the accounts of the master chart of
 * accounts as a flat list that is also linked into a tree. It narrows that list by category, type
 * and search text for display, and keeps the tree selection consistent. The base class receives
 * the loader delegate and owns Items and SelectedItems, and this class reacts to their changes.
 * Filter changes arrive over the message bus only while the view is active, and each one
 * recomputes FilteredItems from Items. A selection change goes through SyncSelection, which lets
 * the tree selection adjust Items, writes SelectedItems back, and then signals that
 * SelectedAccounts should be rebuilt.
 */
using System.Reactive.Disposables;
using System.Reactive.Subjects;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Obbenix.Fa.Client.Framework.Common.Accounts;
using Obbenix.Fa.Client.Framework.Common.Model;
using Obbenix.Fa.Client.Framework.Common.Options;
using Obbenix.Fa.Client.Framework.DI;
using Obbenix.Fa.Client.Framework.Framework.LegacyServices.Coas;
using Obbenix.Fa.Client.Framework.Presentation.Common.Localization;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base;
using Obbenix.Fa.Rest.Client.Services.Coas;
using Unit = System.Reactive.Unit;

namespace Obbenix.Fa.Client.Framework.Common.ItemsSelection;

public class AccountSelectionViewModel : ItemsSelectionBaseViewModel<AccountTreeItemModel, string>
{
    /// <summary>
    /// Fires after each completed sync, so SelectedAccounts is rebuilt only once the tree and
    /// SelectedItems agree.
    /// </summary>
    private readonly Subject<Unit> _selectedChanged = new();
    private readonly AccountTreeSelection _treeSelection = new();
    /// <summary>
    /// Set while SyncSelection writes SelectedItems. That write re-triggers the SelectedItems
    /// subscription synchronously, and the flag makes the nested call return at once instead of
    /// recursing.
    /// </summary>
    private bool _isSyncing;
    /// <summary>
    /// Both filters start at their enum default and change only through bus messages.
    /// FilterAccounts reads them on every recompute, including each search.
    /// </summary>
    private AccountTypeFilterType SelectedTypeFilter;
    private AccountCategoryFilterType SelectedCategoryFilter;

    [Reactive]
    public IList<AccountTreeItemModel> SelectedAccounts { get; private set; } = [];
    [Reactive]
    public int CoaFID { get; set; } = -1;
    [Reactive]
    public IList<AccountTreeItemModel> FilteredItems { get; private set; } = [];

    public FilterCategoryViewModel FilterCategoryViewModel { get; }
    public FilterTypeViewModel FilterTypeViewModel { get; }

    protected override string ItemsIdPropertyName => "coaTreeItemCodes";
    protected override string AllItemsPropertyName => "allCoaTreeItems";

    public ReactiveCommand<string, Unit> SearchCommand { get; }

    /// <summary>
    /// Account tree picker of a report's options; the picked codes go to the options on OK.
    /// </summary>
    public AccountSelectionViewModel(BaseReportOptionsViewModel parentModel, AccountSelectionType selectionType)
        : base(parentModel, cancellationToken => GetTreeItems(selectionType, parentModel, cancellationToken))
    {
        FilterCategoryViewModel = CreateViewModel(() => new FilterCategoryViewModel());
        FilterCategoryViewModel.Title = CommonLocalization.AccountFilter_Category;
        FilterCategoryViewModel.Data = GetFilterCategoryOptions();
        // The handlers in OnWhenActivated compare a message's FilterType with these enum types, so
        // a message meant for the other filter on the same contract is ignored.
        FilterCategoryViewModel.FilterType = typeof(AccountCategoryFilterType);

        FilterTypeViewModel = CreateViewModel(() => new FilterTypeViewModel());
        FilterTypeViewModel.Data = GetFilterTypeOptions(selectionType);
        FilterTypeViewModel.FilterType = typeof(AccountTypeFilterType);

        // Search runs over the filtered accounts and matches code or name.
        SearchCommand = ReactiveCommand.Create<string>(text =>
        {
            // Each search restarts from the current filters over Items, not from the previous
            // FilteredItems, so a shorter text widens the result again. For example, text "10"
            // keeps items whose Label contains "10" in any case, and null or empty text shows all
            // filtered items. A later Items change or filter message overwrites FilteredItems
            // without the search text.
            var filtered = FilterAccounts(SelectedCategoryFilter, SelectedTypeFilter);
            FilteredItems = string.IsNullOrEmpty(text)
                ? filtered
                : filtered.Where(x => x.Label.IndexOf(text, StringComparison.CurrentCultureIgnoreCase) >= 0).ToList();
        });

        // Reloaded Items get the current filters applied at once.
        this.WhenAnyValue(x => x.Items)
            .Subscribe(_ => FilteredItems = FilterAccounts(SelectedCategoryFilter, SelectedTypeFilter))
            .DisposeWith(Disposables);

        // Each selection change runs through the tree, so groups follow their children and the other way round.
        this.WhenAnyValue(x => x.SelectedItems)
            .Subscribe(_ => SyncSelection())
            .DisposeWith(Disposables);

        // SelectedAccounts is rebuilt only here, after SyncSelection has finished.
        _selectedChanged
            .Subscribe(_ => SetSelectedAccounts())
            .DisposeWith(Disposables);
    }

    protected override void OnWhenActivated(CompositeDisposable disposables)
    {
        // These bus subscriptions live only between activation and deactivation, because they are
        // disposed with the activation disposables.
        var filterCategoryMessages = MessageBus.Current.Listen<FilterCategoryViewModel.CostCentersFilterChangedMessage>(MessageContract)
                                               .Subscribe(message =>
                                               {
                                                   if (message.FilterType == typeof(AccountCategoryFilterType))
                                                   {
                                                       // A null SelectedFilter falls back to the enum
                                                       // default. Changing the category drops selections
                                                       // outside the new area before the list is narrowed,
                                                       // so no hidden account stays selected.
                                                       SelectedCategoryFilter = ((AccountCategoryFilterType?)message.SelectedFilter) ?? default; 
                                                       UnselectOtherCategories(SelectedCategoryFilter);
                                                       FilteredItems = FilterAccounts(SelectedCategoryFilter, SelectedTypeFilter);
                                                   }
                                               });

        filterCategoryMessages.DisposeWith(disposables);

        var filterTypeMessages = MessageBus.Current.Listen<FilterTypeViewModel.CostCentersTypeFilterChangedMessage>(MessageContract)
                                           .Subscribe(message =>
                                           {
                                               if (message.FilterType == typeof(AccountTypeFilterType))
                                               {
                                                   // Type changes only narrow the view. Unlike category
                                                   // changes, they keep the selections of hidden items.
                                                   SelectedTypeFilter = ((AccountTypeFilterType?)message.SelectedFilter) ?? default;
                                                   FilteredItems = FilterAccounts(SelectedCategoryFilter, SelectedTypeFilter);
                                               }
                                           });
        filterTypeMessages.DisposeWith(disposables);

        base.OnWhenActivated(disposables);
    }

    /// <summary>
    /// Asynchronously retrieves and constructs a tree structure of account-related items
    /// based on the provided type of account selection and operations on a parent model.
    /// </summary>
    /// <param name="selectionType">The type of account selection, which specifies the scope of retrieval.</param>
    /// <param name="viewModel">
    /// The parent model that provides the necessary resource scope to resolve dependencies and preferences
    /// for retrieving account data.
    /// </param>
    /// <param name="cancellationToken">
    /// Token which can be used to cancel the operation.
    /// </param>
    /// <returns>
    /// An enumerable collection of <see cref="AccountTreeItemModel"/> representing the tree structure
    /// of the retrieved account data and its associated details, including groups, accounts, and their hierarchical relationships.
    /// </returns>
    private static async Task<IEnumerable<AccountTreeItemModel>> GetTreeItems(AccountSelectionType selectionType,
                                                                              BaseReportOptionsViewModel viewModel, CancellationToken cancellationToken)
    {
        var coaService = viewModel.GetRequiredService<ICoaService>();
        var coas = await coaService.GetAll(cancellationToken);
        // First throws if the service returns no master chart, which fails the load. Every account
        // area in the result is requested.
        var coaFid = coas.Coas
                         .First(x => x.IsMaster)
                         .Id;
        var accountAreaFids = coas.AccountAreas
                                  .Select(x => x.Id)
                                  .ToArray();

        // This service comes from the static provider, not from the parent model's scope as
        // ICoaService does.
        var coaTreeItemService = ServiceProviderExtentions.GetRequiredService<ICoaTreeService>();
        var accountAreaTrees = await coaTreeItemService.GetAccountAreaTrees(coaFid, accountAreaFids, cancellationToken);
        // Nodes of all area trees are flattened into one list. Each model's Category is the type
        // of the area tree it came from, which the category filter later compares with
        // AccountAreaType.
        var allAccountModels = accountAreaTrees.ToArray()
                                               .SelectMany(x => x.Nodes.Select(y => new AccountTreeItemModel
                                               {
                                                   Id = y.Id,
                                                   Code = y.Code,
                                                   Name = y.Name,
                                                   Type = y.Type,
                                                   Category = x.Type,
                                                   GroupId = y.GroupId,
                                                   IsInactive = y.IsInactive,
                                                   ParentId = y.ParentId,
                                                   AccountId = y.AccountId
                                               }))
                                               .ToArray();

        // Inactive nodes are dropped in both modes, and AccountAndGroups also keeps only Account
        // and Group nodes. Any other selection type throws. Filtering runs before BuildTree, so
        // links to removed nodes stay null.
        var items = selectionType switch
        {
            AccountSelectionType.All => allAccountModels.Where(i => i.IsInactive is false)
                                                        .ToList(),
            AccountSelectionType.AccountAndGroups => allAccountModels.Where(i => i.IsInactive is false &&
                                                                                 (i.Type is CoaTreeItemType.Account or CoaTreeItemType.Group))
                                                                     .ToList(),
            _ => throw new NotImplementedException()
        };
        BuildTree(items);

        return items;
    }

    /// <summary>
    /// Links each node twice by Id lookup within the same list: ParentNode from ParentId, and
    /// membership in its group's Nodes list from GroupId. Each lookup scans the whole list, so the
    /// cost grows with the square of the node count. A ParentId or GroupId that is not in the list
    /// leaves ParentNode null or adds the node to no group.
    /// </summary>
    private static void BuildTree(IList<AccountTreeItemModel> allAccountModels)
    {
        foreach (var accountModel in allAccountModels)
        {
            var parentNode = allAccountModels.FirstOrDefault(x => x.Id == accountModel.ParentId);
            accountModel.ParentNode = parentNode;

            var groupNode = allAccountModels.FirstOrDefault(x => x.Id == accountModel.GroupId);
            if (groupNode is not null)
            {
                // Nodes is created on first use, so a group with no kept members keeps a null
                // Nodes.
                groupNode.Nodes ??= [];
                groupNode.Nodes.Add(accountModel);
            }
        }
    }

    /// <summary>
    /// Sets the selected accounts in Items
    /// </summary>
    private void SetSelectedAccounts()
    {
        // Groups and other node types are left out even when selected. The list is sorted by
        // Label, so it is alphabetical rather than in tree order.
        SelectedAccounts =
            Items.Where(i => i.Selected is true &&
                             i.Type    is CoaTreeItemType.Account)
                 .OrderBy(a => a.Label)
                 .ToList();
    }


    protected override void OnSelectionRestored()
    {
        // A restored selection starts the tree selection from a clean state.
        _treeSelection.Reset();
    }

    protected override int GetSelectedItemCount(AccountTreeItemModel[] selectedItems)
    {
        // Only accounts count, so a selected group with two selected accounts counts as two.
        return selectedItems.Count(x => x.Type is CoaTreeItemType.Account);
    }

    private void UnselectOtherCategories(AccountCategoryFilterType filterType)
    {
        // Category filters without an area leave every selection as it is.
        var area = ToAccountArea(filterType);
        if (area is null)
        {
            return;
        }

        var toUnselect = Items.Where(x => x.Category != area);
        foreach (var item in toUnselect)
        {
            item.Selected = false;
        }

        // Deselecting here changes Items directly, so SyncSelection is needed to let the tree
        // adjust groups and to refresh SelectedItems and SelectedAccounts.
        SyncSelection();
    }

    private void SyncSelection()
    {
        if (_isSyncing)
        {
            return;
        }

        _isSyncing = true;
        try
        {
            // Apply may change Selected on Items, so SelectedItems is rebuilt from Items only
            // afterwards.
            _treeSelection.Apply(Items);
            SelectedItems = Items.Where(x => x.Selected is true).ToArray();
        }
        finally
        {
            _isSyncing = false;
        }

        // Raised outside the guard, so SelectedAccounts reads the final state.
        _selectedChanged.OnNext(Unit.Default);
    }

    private IReadOnlyList<(int, string)> GetFilterCategoryOptions()
    {
        // These keys come back as SelectedFilter in the category message and are cast to
        // AccountCategoryFilterType.
        return new List<(int, string)>
        {
            (1, CommonLocalization.AccountFilter_Balance),
            (2, CommonLocalization.AccountFilter_ProfitAndLoss)
        }.AsReadOnly();
    }

    private IReadOnlyList<(int, string)> GetFilterTypeOptions(AccountSelectionType selectionType)
    {
        // The AccountAndGroups list reuses the keys of Group and Account from the full list,
        // matching the node types GetTreeItems keeps in that mode. Other selection types throw, as
        // they do there.
        return selectionType switch
        {
            AccountSelectionType.All =>
                new List<(int, string)>
                {
                    (1, CommonLocalization.AccountFilter_Group),
                    (2, CommonLocalization.AccountFilter_Counter),
                    (3, CommonLocalization.AccountFilter_Account),
                    (4, CommonLocalization.AccountFilter_MirrorAccount),
                    (5, CommonLocalization.AccountFilter_Result)
                }.AsReadOnly(),
            AccountSelectionType.AccountAndGroups =>
                new List<(int, string)>
                {
                    (1, CommonLocalization.AccountFilter_Group),
                    (3, CommonLocalization.AccountFilter_Account)
                }.AsReadOnly(),
            _ => throw new NotImplementedException(),
        };
    }


    /// <summary>
    /// Category is applied first, then type. For example, Balance with Account keeps the items
    /// whose Category is Balance and whose Type is Account.
    /// </summary>
    private IList<AccountTreeItemModel> FilterAccounts(AccountCategoryFilterType filterCategoryType, AccountTypeFilterType filterAccountType)
    {
        //Search nach Kategorie
        var categoryFiltered = FilterAccountsByCategory(filterCategoryType, Items);
        //Anschließend nach Art
        return FilterAccountsByType(filterAccountType, categoryFiltered);
    }

    private IList<AccountTreeItemModel> FilterAccountsByCategory(AccountCategoryFilterType filterType, IEnumerable<AccountTreeItemModel> accountsToFilter)
    {
        var area = ToAccountArea(filterType);
        if (area != null)
        {
            return accountsToFilter.Where(x => x.Category == area).ToList();
        }

        return accountsToFilter.ToList();
    }

    /// <summary>
    /// ProfitAndLoss maps to the Nominal area. Any other filter value yields null, which means no
    /// category restriction.
    /// </summary>
    private static AccountAreaType? ToAccountArea(AccountCategoryFilterType filterType)
    {
        return filterType switch
        {
            AccountCategoryFilterType.Balance => AccountAreaType.Balance,
            AccountCategoryFilterType.ProfitAndLoss => AccountAreaType.Nominal,
            _ => null
        };
    }

    /// <summary>
    /// Each filter value keeps one CoaTreeItemType, with MirrorAccount mapped to AccountMirror, and
    /// any other value keeps all items. A new list is returned in every case.
    /// </summary>
    private IList<AccountTreeItemModel> FilterAccountsByType(AccountTypeFilterType filterType, IEnumerable<AccountTreeItemModel> accountsToFilter)
    {
        return filterType switch
        {
            AccountTypeFilterType.Group => accountsToFilter.Where(x => x.Type == CoaTreeItemType.Group).ToList(),
            AccountTypeFilterType.Counter => accountsToFilter.Where(x => x.Type == CoaTreeItemType.Counter).ToList(),
            AccountTypeFilterType.Account => accountsToFilter.Where(x => x.Type == CoaTreeItemType.Account).ToList(),
            AccountTypeFilterType.MirrorAccount => accountsToFilter.Where(x => x.Type == CoaTreeItemType.AccountMirror).ToList(),
            AccountTypeFilterType.Result => accountsToFilter.Where(x => x.Type == CoaTreeItemType.Result).ToList(),
            _ => accountsToFilter.ToList()
        };
    }
}
