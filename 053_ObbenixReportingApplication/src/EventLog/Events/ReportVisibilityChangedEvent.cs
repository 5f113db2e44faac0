/*
 * Integration event for a report's tenant visibility change: assigned and unassigned tenant ids as
 * separate arrays, plus title fields.
 */
using Obbenix.Fa.BuildingBlocks.Application.EventBus;

namespace Obbenix.Reporting.Application.EventLog.Events;

public record ReportVisibilityChangedEvent(Guid Id, DateTime OccurredOn, Guid ReportId, Guid[] AssignedTenantIds, Guid[] UnassignedTenantIds, string Title, string? SubTitle, string? Description)
    : IntegrationEvent(Id, OccurredOn);
