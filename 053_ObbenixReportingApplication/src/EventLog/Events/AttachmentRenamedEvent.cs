/*
 * Integration event carrying an attachment's id and title, with nullable subtitle and description.
 */
using Obbenix.Fa.BuildingBlocks.Application.EventBus;

namespace Obbenix.Reporting.Application.EventLog.Events;

public record AttachmentRenamedEvent(Guid Id, DateTime OccurredOn, Guid AttachmentId, string Title, string? SubTitle, string? Description)
    : IntegrationEvent(Id, OccurredOn);
