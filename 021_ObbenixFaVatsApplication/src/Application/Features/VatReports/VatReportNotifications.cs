/*
 * Wraps the VAT report saved and deleted domain events as MediatR notifications. It also handles
 * each of them by sending a VatUpdatedNotification for the event's tenant through INotifier. The
 * two handlers differ only in the event type they accept, so saving and deleting a report produce
 * the same update signal.
 */
using MediatR;
using Obbenix.Fa.BuildingBlocks.Application.Domain;
using Obbenix.Fa.Vats.Application.Application.Common;
using Obbenix.Fa.Vats.Domain.DomainEvents;

namespace Obbenix.Fa.Vats.Application.Application.Features.VatReports;

/// <summary>
/// Both records pass their Id and event straight to DomainEventNotificationBase and add no members
/// of their own.
/// </summary>
public record VatReportSavedNotification(Guid Id, VatReportSavedDomainEvent DomainEvent) : DomainEventNotificationBase<VatReportSavedDomainEvent>(Id, DomainEvent);

public record VatReportDeletedNotification(Guid Id, VatReportDeletedDomainEvent DomainEvent) : DomainEventNotificationBase<VatReportDeletedDomainEvent>(Id, DomainEvent);

internal sealed class VatReportSavedNotificationHandler : INotificationHandler<VatReportSavedNotification>
{
    private readonly INotifier _notifier;

    public VatReportSavedNotificationHandler(INotifier notifier)
    {
        _notifier = notifier;
    }

    public Task Handle(VatReportSavedNotification notification, CancellationToken cancellationToken)
    {
        // The notifier's task is returned without awaiting, and the cancellation token is passed
        // through. The TenantId sent is the one stored on the domain event.
        return _notifier.SendNotification(new VatUpdatedNotification(notification.DomainEvent.TenantId), cancellationToken);
    }
}

internal sealed class VatReportDeletedNotificationHandler : INotificationHandler<VatReportDeletedNotification>
{
    private readonly INotifier _notifier;

    public VatReportDeletedNotificationHandler(INotifier notifier)
    {
        _notifier = notifier;
    }

    public Task Handle(VatReportDeletedNotification notification, CancellationToken cancellationToken)
    {
        // Deletion sends the same VatUpdatedNotification as saving, so listeners cannot tell from
        // it whether a report was added or removed.
        return _notifier.SendNotification(new VatUpdatedNotification(notification.DomainEvent.TenantId), cancellationToken);
    }
}
