/*
 * Loads the available languages asynchronously and returns them as a read-only list.
 */
using Obbenix.Fa.Client.Framework;
using Obbenix.Fa.Client.Framework.Framework.LegacyServices;

namespace Obbenix.Fa.Client.Framework.Framework.LegacyServices;

public interface ILanguageService
{
    Task<IReadOnlyList<Language>> GetAll(CancellationToken cancellationToken = default);
}
