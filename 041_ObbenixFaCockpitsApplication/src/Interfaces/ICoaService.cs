/*
 * Contract that loads a tenant's charts of accounts, fetches trees for selected account areas and
 * flattens a tree into a sequence.
 */
namespace Obbenix.Fa.Cockpits.Application.Interfaces;

public interface ICoaService
{
    Task<CoaInfo> GetCoas(Guid tenantId, CancellationToken cancellationToken);

    Task<IReadOnlyList<AccountAreaWithItems>> GetCoaTrees(Guid tenantId, int coaId, IReadOnlyList<int> accountAreaIds, CancellationToken cancellationToken);

    IEnumerable<CoaTreeItem> FlattenTree(CoaTreeItem root);
}
