/*
 * Positional record identifying a tenant and report by Guid, with no transaction Guid; Id and
 * OccurredOn go to IntegrationEvent.
 */
using System;
using Obbenix.Fa.BuildingBlocks.Application.EventBus;

namespace Obbenix.Fa.LegacyServer.IntegrationEvents
{
    public record ReportTransactionPaidIntegrationEvent(Guid Id, DateTime OccurredOn, Guid TenantId, Guid ReportId) : IntegrationEvent(Id, OccurredOn);
}
