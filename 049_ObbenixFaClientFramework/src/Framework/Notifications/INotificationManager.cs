namespace Obbenix.Fa.Client.Framework.Framework.Notifications;

/// <summary>
/// The stream of notification messages; a subscriber gets the messages sent after it subscribed.
/// </summary>
public interface INotificationListener : IObservable<NotificationMessage>
{
}

/// <summary>
/// Sends notification messages and lets view models listen to them.
/// </summary>
public interface INotificationManager : INotificationSender, INotificationListener
{
}
