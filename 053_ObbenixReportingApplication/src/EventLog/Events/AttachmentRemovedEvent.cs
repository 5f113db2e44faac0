/*
 * Integration event carrying the id of a removed attachment; Id and OccurredOn pass to the base.
 */
using Obbenix.Fa.BuildingBlocks.Application.EventBus;

namespace Obbenix.Reporting.Application.EventLog.Events;

public record AttachmentRemovedEvent(Guid Id, DateTime OccurredOn, Guid AttachmentId)
    : IntegrationEvent(Id, OccurredOn);
