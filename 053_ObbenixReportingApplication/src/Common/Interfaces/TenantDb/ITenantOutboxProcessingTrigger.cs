/*
 * Starts outbox processing for one tenant after a tenant unit-of-work save adds outbox messages.
 */
namespace Obbenix.Reporting.Application.Common.Interfaces.TenantDb;

internal interface ITenantOutboxProcessingTrigger
{
	void Trigger(Guid tenantId, CancellationToken cancellationToken);
}
