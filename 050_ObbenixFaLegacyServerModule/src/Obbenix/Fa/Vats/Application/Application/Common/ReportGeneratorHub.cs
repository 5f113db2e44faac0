/*
 * Lets SignalR clients receive report-generation notifications for their tenant.
 * ReportGeneratorHub is the hub that clients connect to, and it passes the tenant access
 * authorizer to TenantScopedHub. ReportGeneratorNotifier sends through the hub's context instead,
 * so code that runs outside any hub call can still push messages.
 */
using Microsoft.AspNetCore.Http.Timeouts;
using Microsoft.AspNetCore.SignalR;
using Obbenix.Fa.BuildingBlocks.Application.Authorization;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.BuildingBlocks.SignalR;
using Obbenix.Fa.BuildingBlocks.SignalR.Hubs;

namespace Obbenix.Fa.Vats.Application.Application.Common;

public class ReportGeneratorHub : TenantScopedHub
{
    public ReportGeneratorHub(ITenantAccessAuthorizer authorizer) : base(authorizer) { }
}

internal class ReportGeneratorNotifier : INotifier
{
    private readonly IHubContext<ReportGeneratorHub> _hubContext;

    public ReportGeneratorNotifier(IHubContext<ReportGeneratorHub> hubContext)
    {
        _hubContext = hubContext;
    }

    public Task SendNotification(Notification notification, CancellationToken cancellationToken)
    {
        // The notification's TenantId picks the target. Clients get normal messages under
        // ReceiveNotification and errors under ReceiveErrorNotification.
        return _hubContext.NotifyTenantAsync(notification.TenantId, "ReceiveNotification", notification, cancellationToken);
    }

    public Task SendErrorNotification(ErrorNotification notification, CancellationToken cancellationToken)
    {
        return _hubContext.NotifyTenantAsync(notification.TenantId, "ReceiveErrorNotification", notification, cancellationToken);
    }
}
