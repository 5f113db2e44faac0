/*
 * Immutable event record carrying a user group key, with Id and OccurredOn forwarded to the
 * IntegrationEvent base.
 */
using System;
using Obbenix.Fa.BuildingBlocks.Application.EventBus;

namespace Obbenix.Fa.LegacyServer.IntegrationEvents;

public record UserGroupDeletedIntegrationEvent(Guid Id, DateTime OccurredOn, string UserGroupKey) 
    : IntegrationEvent(Id, OccurredOn);
