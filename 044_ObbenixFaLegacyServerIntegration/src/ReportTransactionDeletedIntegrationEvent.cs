/*
 * Positional record identifying a tenant, report and transaction by Guid plus an EmittedBy string,
 * forwarding Id and OccurredOn to IntegrationEvent.
 */
using System;
using Obbenix.Fa.BuildingBlocks.Application.EventBus;

namespace Obbenix.Fa.LegacyServer.IntegrationEvents
{
    public record ReportTransactionDeletedIntegrationEvent(Guid Id, DateTime OccurredOn, Guid TenantId, Guid ReportId, Guid TransactionId, string EmittedBy) : IntegrationEvent(Id, OccurredOn);
}
