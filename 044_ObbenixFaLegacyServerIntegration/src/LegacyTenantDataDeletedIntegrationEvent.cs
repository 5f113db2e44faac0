/*
 * Positional record holding a tenant's Guid and name, database name, connection string, ClientId
 * and DeletedBy, forwarding Id and OccurredOn to the IntegrationEvent base.
 */
using System;
using Obbenix.Fa.BuildingBlocks.Application.EventBus;

namespace Obbenix.Fa.LegacyServer.IntegrationEvents
{
    public record LegacyTenantDataDeletedIntegrationEvent(
        Guid Id,
        DateTime OccurredOn,
        Guid TenantId,
        string TenantName,
        string DatabaseName,
        string ConnectionString,
        int ClientId,
        string DeletedBy) : IntegrationEvent(Id, OccurredOn);
}
