/*
 * Asynchronously replays events for the tenant identified by the given Guid.
 */
namespace Obbenix.Reporting.Application.Common.Interfaces.TenantDb;

public interface IEventReplayProcessor {
	Task Process(Guid tenantId, CancellationToken cancellationToken = default);
}
