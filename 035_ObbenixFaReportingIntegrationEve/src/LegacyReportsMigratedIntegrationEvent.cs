using Obbenix.Fa.BuildingBlocks.Application.EventBus;

namespace Obbenix.Fa.Reporting.IntegrationEvents;

/// <summary>
/// Event publicado cuando se ha migrado la información de los reportes legacy a la base de datos del módulo de reportes.
/// </summary>
/// <param name="Id">Identificador del evento.</param>
/// <param name="OccurredOn">Fecha y hora en que ocurrió el evento.</param>
/// <param name="DbId">Identificador de la base de datos a la que se ha migrado la información.</param>
public record LegacyReportsMigratedIntegrationEvent(Guid Id, DateTime OccurredOn, string DbId)
    : IntegrationEvent(Id, OccurredOn);
