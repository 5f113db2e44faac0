/*
 * Integration event carrying only the id of a removed report.
 */
using Obbenix.Fa.BuildingBlocks.Application.EventBus;

namespace Obbenix.Reporting.Application.EventLog.Events;

public record ReportRemovedEvent(Guid Id, DateTime OccurredOn, Guid ReportId)
    : IntegrationEvent(Id, OccurredOn);
