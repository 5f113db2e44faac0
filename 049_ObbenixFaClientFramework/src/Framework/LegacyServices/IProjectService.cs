/*
 * Loads projects asynchronously; the cancellation token has no default, so callers must pass one.
 */
using Obbenix.Fa.Client.Framework;
using Obbenix.Fa.Client.Framework.Framework.LegacyServices;

namespace Obbenix.Fa.Client.Framework.Framework.LegacyServices;

public interface IProjectService
{
    Task<IReadOnlyList<Project>> GetAll(CancellationToken cancellationToken);
}
