/*
 * Declares an integration event record that adds a tenant id.
 */
namespace Obbenix.Fa.Vats.IntegrationEvents;

using Obbenix.Fa.BuildingBlocks.Application.EventBus;

/// <summary>
/// Only Id and OccurredOn are passed to the IntegrationEvent base.
/// </summary>
public record LegacyVatReportMigratedIntegrationEvent(
    Guid Id,
    DateTime OccurredOn,
    Guid TenantId) : IntegrationEvent(Id, OccurredOn);
