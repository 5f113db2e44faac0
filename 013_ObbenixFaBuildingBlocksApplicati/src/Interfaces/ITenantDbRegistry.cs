/*
 * Contract mapping tenants to their databases. Registration returns a task and takes a database id
 * and connection string, while lookups go by tenant identity or Guid, in throwing and Try forms.
 * Callers add named callbacks taking a database info or a tenant registration, the tenant ones
 * paired with a deinitializer. Default members build on the lookups.
 */
using Obbenix.Fa.BuildingBlocks.Application.Infrastructure;
namespace Obbenix.Fa.BuildingBlocks.Application.Interfaces;

public interface ITenantDbRegistry
{
    Task RegisterTenant(TenantIdentity identity, string dbId, string connectionString, CancellationToken cancellationToken);
    ITenantRegistration UnregisterTenant(TenantIdentity identity);
    ITenantRegistration GetTenantRegistration(TenantIdentity identity);
    ITenantRegistration GetTenantRegistration(Guid tenantId);
    bool TryGetTenantRegistration(TenantIdentity identity, out ITenantRegistration tenantRegistration);
    bool TryGetTenantRegistration(Guid tenantId, out ITenantRegistration tenantRegistration);
    IReadOnlyList<ITenantRegistration> GetAllTenantRegistrations();

    void AddDbInitializer(string initializerName, Func<IDatabaseInfo, CancellationToken, Task> dbInitializer);
    void AddTenantInitializer(string initializerName, Func<ITenantRegistration, CancellationToken, Task> tenantInitializer, Func<ITenantRegistration, CancellationToken, Task> tenantDeinitializer);

    public bool IsTenantRegistered(TenantIdentity identity) => TryGetTenantRegistration(identity, out _);
    public bool IsTenantRegistered(Guid tenantId) => TryGetTenantRegistration(tenantId, out _);

    /// <summary>
    /// Distinct uses default equality, so for DatabaseInfo, which does not override it, tenants
    /// sharing one instance yield it once.
    /// </summary>
    public IReadOnlyList<IDatabaseInfo> GetAllDbInfos() => [.. GetAllTenantRegistrations().Select(x => x.DbInfo).Distinct()];
}
