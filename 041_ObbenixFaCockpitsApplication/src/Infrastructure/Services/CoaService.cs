/*
 * Reads charts of accounts and account area trees from the legacy service. Legacy type codes are
 * converted to application enums by plain casts, and nested tree items are rebuilt recursively.
 * FlattenTree then walks such a tree.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Obbenix.Fa.Cockpits.Application.Interfaces;
using Obbenix.Fa.LegacyServer.Contracts;

namespace Obbenix.Fa.Cockpits.Application.Infrastructure.Services;

internal class CoaService : ICoaService
{
    private readonly ILegacyCoaService _coaService;

    public CoaService(
        ILegacyCoaService coaService)
    {
        _coaService = coaService;
    }

    public async Task<CoaInfo> GetCoas(System.Guid tenantId, CancellationToken cancellationToken)
    {
        var coaInfo = await _coaService.GetCoas(tenantId, cancellationToken);

        return new CoaInfo(
            coaInfo.Coas.Select(x => new Coa(x.Id, x.Name, x.IsMaster)).ToList(),
            coaInfo.AccountAreas.Select(x => new AccountArea(x.Id, x.Name, (AccountAreaType)x.Type)).ToList()
            );
    }

    public async Task<IReadOnlyList<AccountAreaWithItems>> GetCoaTrees(
        System.Guid tenantId,
        int coaId,
        IReadOnlyList<int> accountAreaIds,
        CancellationToken cancellationToken)
    {
        var result = await _coaService.GetCoaTrees(tenantId, coaId, accountAreaIds, cancellationToken);
        return result.Select(x => new AccountAreaWithItems(x.Id, x.Name, (AccountAreaType)x.Type, MapItems(x.Items).ToList())).ToList();
    }

    /// <summary>
    /// Yields a depth-first pre-order walk: root A with children B (holding C) and D yields A, B,
    /// C, D; a null Children list ends that branch.
    /// </summary>
    public IEnumerable<CoaTreeItem> FlattenTree(CoaTreeItem root)
    {
        yield return root;
        if (root.Children is not null)
        {
            foreach (CoaTreeItem child in root.Children.SelectMany(FlattenTree))
                yield return child;
        }
    }

    /// <summary>
    /// Recurses into Children eagerly, copying each level into a new list; Children and
    /// CounterDetails must be non-null at every node, since Select rejects a null source.
    /// </summary>
    private static IEnumerable<CoaTreeItem> MapItems(IReadOnlyList<LegacyCoaTreeItemDto> items)
    {
        return items.Select(x => new CoaTreeItem(
            x.Id,
            x.Code,
            x.Name,
            (CoaTreeItemType)x.Type,
            x.IsInactive,
            x.AccountId,
            x.IsCredit,
            x.IsExpanded,
            [.. MapItems(x.Children)],
            [.. x.CounterDetails.Select(d => new CounterDetail(d.CoaTreeItemId, (CounterOperationType)d.Operation))]));
    }
}
