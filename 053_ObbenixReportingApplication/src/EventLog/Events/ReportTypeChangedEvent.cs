/*
 * Integration event carrying a report's id and its type as a plain int.
 */
using Obbenix.Fa.BuildingBlocks.Application.EventBus;

namespace Obbenix.Reporting.Application.EventLog.Events;

public record ReportTypeChangedEvent(Guid Id, DateTime OccurredOn, Guid ReportId, int ReportTypeValue)
    : IntegrationEvent(Id, OccurredOn);
