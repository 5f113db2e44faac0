/*
 * Turns account areas into one dictionary of chart-of-accounts items keyed by ID, with a single
 * CoaItemBuilder passed through every helper. The builder is first seeded with each account's
 * type. Each active tree item of each area is then sent by its type to a helper that registers it,
 * and group items recurse into their active children with the same builder. Account items also
 * attach that account's cells, so accountCells must hold an entry for the AccountId of every
 * Account-type item reached. Build runs once, after all areas are processed.
 */
using Obbenix.Fa.Cockpits.Application.Interfaces;
using Obbenix.Fa.Cockpits.Domain.Entities.Cells;
using Obbenix.Fa.Cockpits.Domain.Entities.Coas;
using Obbenix.Fa.Cockpits.Domain.Entities.Coas.CoaItems;
using Obbenix.Fa.Cockpits.Domain.Entities.Common;

namespace Obbenix.Fa.Cockpits.Application.Features.Queries.Balance.Services;

/// <summary>
/// Service responsible for building Chart of Accounts (COA) items from account areas
/// </summary>
public class CoaBuilderService : ICoaBuilderService
{
    /// <summary>
    /// Builds COA items dictionary from account areas
    /// </summary>
    /// <param name="accountAreas">The account areas to build COA from</param>
    /// <param name="accounts">The accounts to associate with COA items</param>
    /// <param name="accountCells">The account cells for balances</param>
    /// <returns>Dictionary of COA items keyed by their ID</returns>
    public IDictionary<int, CoaItemBase> BuildCoaItems(
        IReadOnlyList<AccountAreaWithItems> accountAreas,
        IEnumerable<Account> accounts,
        IDictionary<int, IEnumerable<ICockpitCell>> accountCells)
    {
        // Account types are all registered before any tree item is added to the builder.
        var builder = CreateCoaBuilderWithAccounts(accounts);

        foreach (var accountArea in accountAreas)
        {
            ProcessAccountArea(builder, accountArea, accountCells);
        }

        return builder.Build();
    }

    private static CoaItemBuilder CreateCoaBuilderWithAccounts(IEnumerable<Account> accounts)
    {
        var builder = CoaItemBuilder.Create();

        foreach (var account in accounts)
        {
            builder.WithAccountType(account.Id, AccountType.Of(account.Type));
        }

        return builder;
    }

    private void ProcessAccountArea(CoaItemBuilder builder, AccountAreaWithItems accountArea, IDictionary<int, IEnumerable<ICockpitCell>> accountCells)
    {
        // An inactive item is skipped; if it is a group, its children are not visited through it
        // either, because children are reached only from BuildGroupItem.
        var activeItems = accountArea.CoaTreeItems.Where(x => !x.IsInactive);
        foreach (var coaTreeItem in activeItems)
        {
            BuildCoaItem(builder, accountArea, coaTreeItem, accountCells);
        }
    }

    private void BuildCoaItem(CoaItemBuilder builder, AccountAreaWithItems accountArea, CoaTreeItem coaTreeItem, IDictionary<int, IEnumerable<ICockpitCell>> accountCells)
    {
        // The IsDebitSign flag becomes the reporting sign for every item type, including comment
        // items, which do not use it.
        var signReporting = SignInReporting.Of(coaTreeItem.IsDebitSign);

        switch (coaTreeItem.Type)
        {
            case CoaTreeItemType.Account:
                BuildAccountItem(builder, coaTreeItem, signReporting, accountArea, accountCells);
                break;

            case CoaTreeItemType.AccountMirror:
                BuildAccountMirrorItem(builder, coaTreeItem, signReporting);
                break;

            case CoaTreeItemType.AccountCopy:
                BuildAccountCopyItem(builder, coaTreeItem, signReporting, accountArea);
                break;

            case CoaTreeItemType.Group:
                BuildGroupItem(builder, accountArea, coaTreeItem, signReporting, accountCells);
                break;

            case CoaTreeItemType.Counter:
                BuildCounterItem(builder, coaTreeItem, signReporting);
                break;

            case CoaTreeItemType.Result:
                BuildResultItem(builder, accountArea, coaTreeItem, signReporting);
                break;

            case CoaTreeItemType.Comment:
                // No additional work needed for comment items
                break;

            // Any enum value not handled above throws, which aborts the whole BuildCoaItems call.
            default:
                throw new NotSupportedException($"Coa item type {coaTreeItem.Type} is not supported.");
        }
    }

    private void BuildAccountItem(CoaItemBuilder builder, CoaTreeItem coaTreeItem, SignInReporting signReporting, AccountAreaWithItems accountArea, IDictionary<int, IEnumerable<ICockpitCell>> accountCells)
    {
        // The indexer throws KeyNotFoundException when accountCells has no entry for the item's
        // AccountId.
        builder
            .WithAccount(coaTreeItem.Id, coaTreeItem.AccountId, signReporting, accountArea.Id)
            .WithAccountBalance(coaTreeItem.AccountId, accountCells[coaTreeItem.AccountId]);
    }

    private void BuildAccountMirrorItem(CoaItemBuilder builder, CoaTreeItem coaTreeItem, SignInReporting signReporting)
    {
        // A mirror item only references its AccountId; unlike an account item, no balance cells
        // are attached.
        builder.WithAccountMirror(coaTreeItem.Id, signReporting, coaTreeItem.AccountId);
    }

    private void BuildAccountCopyItem(CoaItemBuilder builder, CoaTreeItem coaTreeItem, SignInReporting signReporting, AccountAreaWithItems accountArea)
    {
        // A copy item records the area Id as well as the referenced account, but still gets no
        // balance cells.
        builder.WithAccountCopy(coaTreeItem.Id, signReporting, coaTreeItem.AccountId, accountArea.Id);
    }

    private void BuildGroupItem(CoaItemBuilder builder, AccountAreaWithItems accountArea, CoaTreeItem coaTreeItem, SignInReporting signReporting, IDictionary<int, IEnumerable<ICockpitCell>> accountCells)
    {
        // activeChildren is a deferred query that is enumerated twice, once for the IDs and once
        // for the recursion, so both passes apply the same IsInactive filter.
        var activeChildren = coaTreeItem.Children.Where(x => !x.IsInactive);
        // The group is registered with its child IDs before any of those children is built.
        builder.WithGroup(coaTreeItem.Id, signReporting, activeChildren.Select(x => x.Id));

        // Process children recursively
        activeChildren.ToList().ForEach(x => BuildCoaItem(builder, accountArea, x, accountCells));
    }

    private void BuildCounterItem(CoaItemBuilder builder, CoaTreeItem coaTreeItem, SignInReporting signReporting)
    {
        builder.WithCounter(coaTreeItem.Id, signReporting);

        // Add counter details
        foreach (var detail in coaTreeItem.CounterDetails)
        {
            // Any operation other than Plus is treated as minus; for example, details (5, Plus)
            // and (7, Minus) register item 5 as plus and item 7 as minus.
            if (detail.Operation == CounterOperationType.Plus)
            {
                builder.WithPlusCounterDetails(coaTreeItem.Id, detail.CoaTreeItemId);
            }
            else
            {
                builder.WithMinusCounterDetails(coaTreeItem.Id, detail.CoaTreeItemId);
            }
        }
    }

    private void BuildResultItem(CoaItemBuilder builder, AccountAreaWithItems accountArea, CoaTreeItem coaTreeItem, SignInReporting signReporting)
    {
        builder.WithResultItem(coaTreeItem.Id, signReporting, accountArea.Id);
    }
}
