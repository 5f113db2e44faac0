/*
 * Base integration event holding an Id and an occurrence time, usable as a MediatR notification.
 */
using MediatR;

namespace Obbenix.Fa.BuildingBlocks.Application.EventBus;

public record IntegrationEvent 
    (
        Guid Id, DateTime OccurredOn
    ) : INotification;
