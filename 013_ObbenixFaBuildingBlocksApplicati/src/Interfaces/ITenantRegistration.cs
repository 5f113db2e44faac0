/*
 * Registration of a tenant: its identity, database info and availability, a cancellation token
 * with a Cancel method, and an async wait until available.
 */
using Obbenix.Fa.BuildingBlocks.Application.Infrastructure;

namespace Obbenix.Fa.BuildingBlocks.Application.Interfaces;

public interface ITenantRegistration
{
    // === Öffentliche Properties ===
    TenantIdentity Identity { get; }
    IDatabaseInfo DbInfo { get; }

    bool IsAvailable { get; }
    string? UnavailableReason { get; }

    // === Cancel-Infra ===
    CancellationToken CancellationToken { get; }
    void Cancel();

    // === Warteoptionen ===
    Task WaitUntilAvailableAsync(CancellationToken ct = default);
}
