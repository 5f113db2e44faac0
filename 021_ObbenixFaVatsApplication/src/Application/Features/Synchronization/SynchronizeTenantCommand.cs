/*
 * Requests synchronization of one tenant, with a retry count of 3, a 1000 ms sleep, and a
 * ThrowOnFailure flag that defaults to false.
 */
using Obbenix.Fa.Vats.Application.Application.Common.Contracts;

namespace Obbenix.Fa.Vats.Application.Application.Features.Synchronization;

public record SynchronizeTenantCommand(Guid TenantId, bool ThrowOnFailure = false)
    : RetriableCommandBase<bool>(RetryCount: 3, SleepDurationMs: 1000);
