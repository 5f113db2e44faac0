/*
 * Declares an asynchronous, cancellable contract for delivering a Notification object.
 */
namespace Obbenix.Fa.ListLabels;

public interface INotificationService
{
    Task Notify(Notification notification, CancellationToken cancellationToken);
}
