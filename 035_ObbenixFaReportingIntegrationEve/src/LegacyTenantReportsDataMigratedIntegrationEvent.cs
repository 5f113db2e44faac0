using Obbenix.Fa.BuildingBlocks.Application.EventBus;

namespace Obbenix.Fa.Reporting.IntegrationEvents;
/// <summary>
/// Evento de integración publicado cuando se han migrado los datos de reportes
/// asociados a un tenant desde el sistema legacy hacia el módulo de Reporting.
/// </summary>
/// <param name="Id">Identificador único del evento de integración.</param>
/// <param name="OccurredOn">Fecha y hora en que se generó el evento.</param>
/// <param name="TenantId">Identificador del tenant cuyos datos de reportes fueron migrados.</param>
public record LegacyTenantReportsDataMigratedIntegrationEvent(
    Guid Id,
    DateTime OccurredOn,
    Guid TenantId) : IntegrationEvent(Id, OccurredOn);
