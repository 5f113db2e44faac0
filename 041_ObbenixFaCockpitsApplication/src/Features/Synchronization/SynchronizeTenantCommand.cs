/*
 * Command asking to synchronize one tenant by id, answered with bool.
 */
using Obbenix.Fa.Cockpits.Application.Contracts;

namespace Obbenix.Fa.Cockpits.Application.Features.Synchronization;

public record SynchronizeTenantCommand(Guid TenantId) : ICommandRequest<bool>;
