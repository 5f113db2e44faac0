/*
 * Loads depreciation records asynchronously and returns them as a read-only list.
 */
using Obbenix.Fa.Client.Framework;
using Obbenix.Fa.Client.Framework.Framework.LegacyServices;

namespace Obbenix.Fa.Client.Framework.Framework.LegacyServices;

public interface IDepreciationService
{
    Task<IReadOnlyList<Depreciation>> GetAll(CancellationToken cancellationToken = default);
}
