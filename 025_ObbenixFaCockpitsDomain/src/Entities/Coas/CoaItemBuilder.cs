/*
 * Collects chart-of-accounts items through chained With calls keyed by integer ids, then Build
 * links them into one id-to-item dictionary. Plain accounts, groups, counters and result items are
 * created at once. Mirrors, copies, group children and counter details are only recorded as ids
 * and are resolved in Build, so they can be registered in any order relative to their targets.
 * Account types must be registered before the accounts that use them, and balances only after the
 * account exists. Each result item picks up the account items that share its account area id.
 */
using Obbenix.Fa.Cockpits.Domain.Entities.Cells;
using Obbenix.Fa.Cockpits.Domain.Entities.Common;
using Obbenix.Fa.Cockpits.Domain.Entities.Coas.CoaItems;

namespace Obbenix.Fa.Cockpits.Domain.Entities.Coas;

public class CoaItemBuilder
{
    /// <summary>
    /// Keyed by the ledger account id, not the item id, so balances, mirrors and copies find an
    /// account by its ledger id; _items is keyed by item id.
    /// </summary>
    private readonly Dictionary<int, AccountItem> _accounts;
    private readonly Dictionary<int, CoaItemBase> _items;
    private readonly Dictionary<GroupItem, IEnumerable<int>> _groupsChildren;
    private readonly Dictionary<int, (SignInReporting sign, int accountId)> _mirrorAccountsData;
    private readonly Dictionary<int, (SignInReporting sign, int accountId)> _accountsCopyData;
    private readonly Dictionary<CounterItem, List<(int items, bool plusOrMinus)>> _counterDetails;
    private readonly Dictionary<int, ResultItem> _results;
    private readonly Dictionary<int, AccountType> _accountTypes;
    /// <summary>
    /// Maps item id to account area id and is filled only for accounts, copies and result items;
    /// FillResults scans it to match result items with accounts.
    /// </summary>
    private readonly Dictionary<int, int> _itemAccountArea;

    private CoaItemBuilder()
    {
        _accounts = new Dictionary<int, AccountItem>();
        _accountsCopyData = new Dictionary<int, (SignInReporting sign, int accountId)>();
        _items = new Dictionary<int, CoaItemBase>();
        _groupsChildren = new Dictionary<GroupItem, IEnumerable<int>>();
        _mirrorAccountsData = new Dictionary<int, (SignInReporting sign, int accountId)>();
        _counterDetails = new Dictionary<CounterItem, List<(int items, bool plusOrMinus)>>();
        _results = new Dictionary<int, ResultItem>();
        _accountTypes = new Dictionary<int, AccountType>();
        _itemAccountArea = new Dictionary<int, int>();
    }

    public CoaItemBuilder WithAccountType(int accountId, AccountType accountType)
    {
        _accountTypes[accountId] = accountType;
        return this;
    }

    public CoaItemBuilder WithAccount(int id, int accountId, SignInReporting signInReporting, int accountAreaId)
    {
        // The type must be registered with WithAccountType first; otherwise the account cannot be
        // built and an exception is thrown.
        if (!_accountTypes.TryGetValue(accountId, out var accountType))
        {
            throw new Exception($"Can't find type for account {accountId}");
        }

        var account = new AccountItem(id, signInReporting, accountType);
        _accounts[accountId] = account;
        _items[id] = account;
        _itemAccountArea[id] = accountAreaId;
        return this;
    }

    public CoaItemBuilder WithAccountCopy(int id, SignInReporting signInReporting, int accountId, int accountAreaId)
    {
        _accountsCopyData[id] = (signInReporting, accountId);
        _itemAccountArea[id] = accountAreaId;
        return this;
    }

    public CoaItemBuilder WithAccountBalance(int accountId, IEnumerable<ICockpitCell> cells)
    {
        // Looks the account up by ledger account id, so WithAccount for that id must come first; a
        // later cell for the same column replaces the earlier one.
        _accounts[accountId].AddCells(cells.ToArray());
        return this;
    }

    public CoaItemBuilder WithAccountMirror(int id, SignInReporting signInReporting, int accountId)
    {
        _mirrorAccountsData[id] = (signInReporting, accountId);
        return this;
    }

    public CoaItemBuilder WithGroup(int id, SignInReporting signInReporting, IEnumerable<int> childrenItems)
    {
        var item = new GroupItem(id, signInReporting);
        _items[id] = item;
        _groupsChildren[item] = childrenItems;
        return this;
    }

    public CoaItemBuilder WithCounter(int id, SignInReporting signInReporting)
    {
        var item = new CounterItem(id, signInReporting);
        _items[id] = item;
        _counterDetails[item] = new List<(int items, bool plusOrMinus)>();
        return this;
    }

    public CoaItemBuilder WithPlusCounterDetails(int id, int coaItemId)
    {
        AddDetail(id, coaItemId, true);
        return this;
    }

    public CoaItemBuilder WithMinusCounterDetails(int id, int coaItemId)
    {
        AddDetail(id, coaItemId, false);
        return this;
    }

    public CoaItemBuilder WithResultItem(int id, SignInReporting signInReporting, int accountAreaId)
    {
        var resultItem = new ResultItem(id, signInReporting);
        _items[id] = resultItem;
        _results[id] = resultItem;
        _itemAccountArea[id] = accountAreaId;
        return this;
    }

    private void AddDetail(int id, int coaItemId, bool plusOrMinus)
    {
        // The id must belong to an item added with WithCounter; the detail is stored by item id
        // and resolved only in Build, where ids not found are skipped.
        var counter = _items[id] as CounterItem;

        _counterDetails.TryGetValue(counter, out var details);
        details.Add((coaItemId, plusOrMinus));
    }

    public IDictionary<int, CoaItemBase> Build()
    {
        // Mirrors and copies are built first so they are in _items before groups and counters
        // resolve child ids; building a mirror also sets HasMirror on its account, which changes
        // what that account reports.
        BuildAccountMirrors();
        BuildAccountsCopy();

        FillGroups();
        AddCounterDetails();
        FillResults();

        return _items;
    }

    private void FillResults()
    {
        foreach (var resultItem in _results.Values)
        {
            // Each AccountItem in the same area is added, copies included because AccountCopyItem
            // derives from AccountItem; the result item's own entry and other non-account items
            // fail the type test and are skipped.
            var areaId = _itemAccountArea[resultItem.Id];

            foreach (var itemArea in _itemAccountArea)
            {
                if (itemArea.Value != areaId)
                {
                    continue;
                }

                if (_items[itemArea.Key] is AccountItem accountItem)
                {
                    resultItem.AddAccounts(accountItem);
                }
            }
        }
    }

    private void AddCounterDetails()
    {
        foreach (var (key, value) in _counterDetails)
        {
            var counter = key;
            foreach (var (items, plusOrMinus) in value)
            {
                // Unlike FillGroups, an unknown id here is skipped rather than throwing.
                if (!_items.TryGetValue(items, out var item))
                {
                    continue;
                }

                if (plusOrMinus)
                {
                    counter.AddPlusItems(item);
                }
                else
                {
                    counter.AddMinusItems(item);
                }
            }
        }
    }

    private void FillGroups()
    {
        foreach (var (key, items) in _groupsChildren.ToList())
        {
            var item = key;
            foreach (var id in items)
            {
                // The indexer throws if a child id was never registered.
                var child = _items[id];
                item.AddItems(child);
            }
        }
    }

    private void BuildAccountMirrors()
    {
        foreach (var mirrorAccount in _mirrorAccountsData)
        {
            // The target must have been added with WithAccount under this ledger account id, or
            // the lookup throws.
            var account = _accounts[mirrorAccount.Value.accountId];
            var mirror = new AccountMirrorItem(mirrorAccount.Key, mirrorAccount.Value.sign, account);
            _items[mirror.Id] = mirror;
        }
    }

    private void BuildAccountsCopy()
    {
        foreach (var accountCopy in _accountsCopyData)
        {
            var account = _accounts[accountCopy.Value.accountId];
            var copy = new AccountCopyItem(accountCopy.Key, accountCopy.Value.sign, account);
            _items[copy.Id] = copy;
        }
    }

    public static CoaItemBuilder Create()
    {
        return new CoaItemBuilder();
    }
}
