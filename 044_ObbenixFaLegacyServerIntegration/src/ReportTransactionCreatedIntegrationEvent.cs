/*
 * Positional record identifying a tenant, report and transaction by Guid, forwarding Id and
 * OccurredOn to IntegrationEvent.
 */
using System;
using Obbenix.Fa.BuildingBlocks.Application.EventBus;

namespace Obbenix.Fa.LegacyServer.IntegrationEvents
{
    public record ReportTransactionCreatedIntegrationEvent(Guid Id, DateTime OccurredOn, Guid TenantId, Guid ReportId, Guid TransactionId) : IntegrationEvent(Id, OccurredOn);
}
