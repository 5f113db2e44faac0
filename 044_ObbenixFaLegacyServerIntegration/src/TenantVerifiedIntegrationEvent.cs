/*
 * Positional record carrying only a TenantId, with Id and OccurredOn passed to the
 * IntegrationEvent base constructor.
 */
using System;
using Obbenix.Fa.BuildingBlocks.Application.EventBus;

namespace Obbenix.Fa.LegacyServer.IntegrationEvents
{
    public record TenantVerifiedIntegrationEvent(Guid Id, DateTime OccurredOn, Guid TenantId) : IntegrationEvent(Id, OccurredOn);
}
