/*
 * Positional record carrying only a TenantId; Id and OccurredOn go to the IntegrationEvent base
 * constructor.
 */
using System;
using Obbenix.Fa.BuildingBlocks.Application.EventBus;

namespace Obbenix.Fa.LegacyServer.IntegrationEvents
{
    public record TransactionsCommittedDeletedIntegrationEvent(Guid Id, DateTime OccurredOn, Guid TenantId) : IntegrationEvent(Id, OccurredOn);
}
