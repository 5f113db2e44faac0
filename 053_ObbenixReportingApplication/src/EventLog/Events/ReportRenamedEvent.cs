/*
 * Integration event carrying a report's id and title, with nullable subtitle and description.
 */
using Obbenix.Fa.BuildingBlocks.Application.EventBus;

namespace Obbenix.Reporting.Application.EventLog.Events;

public record ReportRenamedEvent(Guid Id, DateTime OccurredOn, Guid ReportId, string Title, string? SubTitle, string? Description)
    : IntegrationEvent(Id, OccurredOn);
