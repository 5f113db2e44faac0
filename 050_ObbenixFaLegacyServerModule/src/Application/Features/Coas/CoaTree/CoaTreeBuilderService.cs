/*
 * Turns flat chart-of-accounts rows into a nested tree per account area, starting at group 0 in
 * each area. Within one group, siblings form a chain: the row whose ParentId is 0 comes first, and
 * each next row is the one whose ParentId equals the previous row's Id. An item's children are the
 * rows whose GroupId equals that item's Id, and they are built by the same recursion. Counter
 * details are attached to an item when their CounterId matches its Id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obbenix.Fa.LegacyServer.Module.Application.Exceptions;

namespace Obbenix.Fa.LegacyServer.Module.Application.Features.Coas.CoaTree;

public class CoaTreeBuilderService
{
    private const int rootGroupId = 0;
    private const int firstParentId = 0;
    
    /// <summary>
    /// Instances are created only through Create at the bottom of the class.
    /// </summary>
    private CoaTreeBuilderService() { }

    public IReadOnlyList<AccountAreaWithItemsDto> BuildFromSource(IEnumerable<CoaTreeItemSource> items, IEnumerable<CounterDetailsSource> counterDetails)
    {
        // Empty input returns an empty list before any grouping or root check runs.
        if (!items.Any())
        {
            return [];
        }

        return items.GroupBy(x => x.AccountAreaId)
            .Select(x => BuildAccountArea(x, counterDetails))
            .ToList();
    }

    private AccountAreaWithItemsDto BuildAccountArea(IEnumerable<CoaTreeItemSource> items, IEnumerable<CounterDetailsSource> counterDetails)
    {
        var groups = items.GroupBy(x => x.GroupId).ToDictionary(g => g.Key);
        var counterDetailsGroups = counterDetails.GroupBy(x => x.CounterId).ToDictionary(g => g.Key);
        
        // Every account area must contain rows with GroupId 0, otherwise the whole build throws.
        if (!groups.TryGetValue(rootGroupId, out _))
        {
            throw new CoaTreeRootNotFoundException();
        }

        var firstItem = items.First();

        return new AccountAreaWithItemsDto(
            firstItem.AccountAreaId,
            firstItem.AccountAreaName,
            (AccountAreaType)firstItem.AccountAreaType,
            MapOrdered(rootGroupId, groups, counterDetailsGroups));
    }

    private IReadOnlyList<CoaTreeItemDto> MapOrdered(
        int groupId, 
        IDictionary<int, IGrouping<int, CoaTreeItemSource>> groups, 
        IDictionary<int, IGrouping<int, CounterDetailsSource>> counterDetailsGroups)
    {
        if (!groups.TryGetValue(groupId, out var groupItems))
        {
            return [];
        }

        // ToDictionary throws if two siblings share a ParentId, so each row can have at most one
        // successor in the chain.
        var itemsByParent = groupItems.ToList().ToDictionary(x => x.ParentId);

        if (!itemsByParent.TryGetValue(firstParentId, out var item))
        {
            throw new CoaTreeFirstParentNotFoundException();
        }

        var result = new List<CoaTreeItemDto>();
        
        while (item is not null)
        {
            result.Add(Map(item, groups, counterDetailsGroups));
            // When no row names this Id as ParentId, item becomes null and the loop ends. Rows
            // A(Id 5, ParentId 0) and B(Id 9, ParentId 5) come out in the order A, B.
            itemsByParent.TryGetValue(item.Id, out item);
        }

        return result;
    }

    private CoaTreeItemDto Map(
        CoaTreeItemSource item, 
        IDictionary<int, IGrouping<int, CoaTreeItemSource>> groups, 
        IDictionary<int, IGrouping<int, CounterDetailsSource>> counterDetailsGroups)
    {
        // An item with no rows grouped under its Id gets an empty children list.
        var children = MapOrdered(item.Id, groups, counterDetailsGroups);

        var counterDetails = Array.Empty<CounterDetail>();
        
        if (counterDetailsGroups.TryGetValue(item.Id, out var counterDetailsItems))
        {
            counterDetails = counterDetailsItems
                .Select(x => new CounterDetail(x.CoaTreeItemId, (CounterOperationType)(x.Operation ? 1 : 0)))
                .ToArray();
        }

        return new CoaTreeItemDto(
            item.Id,
            item.Code,
            item.Name,
            (CoaTreeItemType)item.Type,
            item.IsInactive,
            item.AccountId,
            item.IsCredit,
            item.IsExpanded,
            children,
            counterDetails);
    }
    
    public static CoaTreeBuilderService Create() => new();
}
