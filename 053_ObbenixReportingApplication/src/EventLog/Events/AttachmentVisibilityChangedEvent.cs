/*
 * Integration event for an attachment's tenant visibility change, carrying its title, subtitle and
 * description.
 */
using Obbenix.Fa.BuildingBlocks.Application.EventBus;

namespace Obbenix.Reporting.Application.EventLog.Events;

/// <summary>
/// Assigned and unassigned tenant ids arrive as two separate arrays.
/// </summary>
public record AttachmentVisibilityChangedEvent(Guid Id, DateTime OccurredOn, Guid AttachmentId, Guid[] AssignedTenantIds, Guid[] UnassignedTenantIds, string Title, string? SubTitle, string? Description)
    : IntegrationEvent(Id, OccurredOn);
