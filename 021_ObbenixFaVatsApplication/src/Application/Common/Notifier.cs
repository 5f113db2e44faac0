/*
 * Pushes notifications to a tenant's SignalR clients through the VatHub context. NotifyTenantAsync
 * is called with the record's TenantId. Notifications go to the client method ReceiveNotification
 * and errors go to ReceiveErrorNotification, with the record itself as the payload.
 */
using Microsoft.AspNetCore.SignalR;
using Obbenix.Fa.BuildingBlocks.SignalR.Hubs;

namespace Obbenix.Fa.Vats.Application.Application.Common;

internal class Notifier : INotifier
{
    private readonly IHubContext<VatHub> _hubContext;

    public Notifier(IHubContext<VatHub> hubContext)
    {
        _hubContext = hubContext;
    }

    public Task SendNotification(Notification notification, CancellationToken cancellationToken)
    {
        // Subtypes such as VatUpdatedNotification also arrive under ReceiveNotification.
        return _hubContext.NotifyTenantAsync(notification.TenantId, "ReceiveNotification", notification, cancellationToken);
    }

    public Task SendErrorNotification(ErrorNotification notification, CancellationToken cancellationToken)
    {
        return _hubContext.NotifyTenantAsync(notification.TenantId, "ReceiveErrorNotification", notification, cancellationToken);
    }
}
