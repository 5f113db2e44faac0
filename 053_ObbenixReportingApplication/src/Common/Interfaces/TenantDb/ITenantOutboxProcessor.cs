/*
 * Asynchronously processes the outbox of the tenant identified by the given Guid.
 */
namespace Obbenix.Reporting.Application.Common.Interfaces.TenantDb;

internal interface ITenantOutboxProcessor {
	Task Process(Guid tenantId, CancellationToken cancellationToken = default);
}
