/*
 * Pushes cockpit notifications to SignalR clients. CockpitHub is the hub clients connect to, and
 * it hands the tenant access authorizer to its tenant-scoped base. Notifier uses that hub's
 * context to send notifications to the client method ReceiveNotification and errors to
 * ReceiveErrorNotification, each addressed to the tenant in the payload's TenantId.
 */
using Microsoft.AspNetCore.SignalR;
using System.Threading;
using System.Threading.Tasks;
using Obbenix.Fa.BuildingBlocks.Application.Authorization;
using Obbenix.Fa.BuildingBlocks.SignalR.Hubs;

namespace Obbenix.Fa.Cockpits.Application.Common
{
    public class CockpitHub : TenantScopedHub
    {
        public CockpitHub(ITenantAccessAuthorizer authorizer)
            : base(authorizer)
        {
        }
    }

    internal class Notifier : INotifier
    {
        private IHubContext<CockpitHub> _cockpitHub;

        public Notifier(IHubContext<CockpitHub> hubContext)
        {
            _cockpitHub = hubContext;
        }

        public Task SendNotification(Notification notification, CancellationToken cancellationToken)
        {
            // Derived records such as the postings-updated notification also go out under
            // ReceiveNotification.
            return _cockpitHub.NotifyTenantAsync(notification.TenantId, "ReceiveNotification", notification, cancellationToken);
        }

        public Task SendErrorNotification(ErrorNotification errorNotification, CancellationToken cancellationToken)
        {
            return _cockpitHub.NotifyTenantAsync(errorNotification.TenantId, "ReceiveErrorNotification", errorNotification, cancellationToken);
        }
    }

}
