/*
 * Starts event replay for one tenant; the master unit of work calls it for each registered tenant.
 */
namespace Obbenix.Reporting.Application.Common.Interfaces.TenantDb;

public interface IEventReplayProcessingTrigger
{
	void Trigger(Guid tenantId, CancellationToken cancellationToken = default);
}
