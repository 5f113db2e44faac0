/*
 * Internal contract for sending normal and error notifications asynchronously, both of which can
 * be cancelled.
 */
namespace Obbenix.Fa.Cockpits.Application.Common;

internal interface INotifier
{
    Task SendNotification(Notification notification, CancellationToken cancellationToken);
    Task SendErrorNotification(ErrorNotification errorNotification, CancellationToken cancellationToken);
}
