/*
 * Integration event that also carries the TenantId of the tenant it concerns.
 */
namespace Obbenix.Fa.BuildingBlocks.Application.EventBus;

public record TenantIntegrationEvent 
    (
        Guid Id, DateTime OccurredOn, Guid TenantId
    ) : IntegrationEvent(Id, OccurredOn);
