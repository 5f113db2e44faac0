/*
 * Cost center lookups: a flat list of all, or of those without a method, each leaving groups out
 * unless withGroups is true, or the whole tree.
 */
using Obbenix.Fa.Client.Framework;
using Obbenix.Fa.Client.Framework.Framework.LegacyServices;

namespace Obbenix.Fa.Client.Framework.Framework.LegacyServices;

public interface ICostCenterService
{
    Task<IReadOnlyList<CostCenter>> GetAll(bool withGroups = false, CancellationToken cancellationToken = default);
    Task<IReadOnlyList<CostCenter>> GetWithoutMethod(bool withGroups = false, CancellationToken cancellationToken = default);
    Task<IReadOnlyList<CostCenterTreeItem>> GetTree(CancellationToken cancellationToken = default);
}
