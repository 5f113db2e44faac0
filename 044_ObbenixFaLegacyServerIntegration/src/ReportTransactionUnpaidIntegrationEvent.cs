/*
 * Positional record with the same TenantId and ReportId fields as the paid event, forwarding Id
 * and OccurredOn to IntegrationEvent.
 */
using System;
using Obbenix.Fa.BuildingBlocks.Application.EventBus;

namespace Obbenix.Fa.LegacyServer.IntegrationEvents
{
    public record ReportTransactionUnpaidIntegrationEvent(Guid Id, DateTime OccurredOn, Guid TenantId, Guid ReportId) : IntegrationEvent(Id, OccurredOn);
}
