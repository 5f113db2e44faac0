using JalraRex;

namespace Obbenix.Fa.LegacyServer.Module.Application.Interfaces;

/// <summary>
/// Creates the legacy server's net client of a DI scope, logged in for the current user and
/// tenant, and hands it out again to the scope's handlers.
/// </summary>
public interface INetClientFactory
{
    /// <summary>
    /// The client created in this scope; throws when none was created.
    /// </summary>
    TzNetClient GetCurrentNetClient();

    /// <summary>
    /// Creates the client with the request's id and sets it to the tenant (Guid.Empty: no tenant).
    /// </summary>
    Task<TzNetClient> CreateNetClient(Guid id, Guid tenantId, CancellationToken cancellationToken);
}
