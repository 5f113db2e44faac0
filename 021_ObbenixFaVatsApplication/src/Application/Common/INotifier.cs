/*
 * Internal contract for sending ordinary and error notifications asynchronously, each cancellable
 * through the supplied token.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Obbenix.Fa.Vats.Application.Application.Common;

internal interface INotifier
{
    public Task SendNotification(Notification notification, CancellationToken cancellationToken);
    public Task SendErrorNotification(ErrorNotification errorNotification, CancellationToken cancellationToken);
}
