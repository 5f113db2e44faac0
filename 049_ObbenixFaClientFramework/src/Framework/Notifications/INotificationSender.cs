/*
 * Single method that sends one notification message.
 */
namespace Obbenix.Fa.Client.Framework.Framework.Notifications;

public interface INotificationSender
{
    void Send(NotificationMessage message);
}
