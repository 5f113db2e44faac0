namespace IxtaVik.Features.Notifications
{
    /// <summary>
    /// Represents a notification service.
    /// </summary>
    public interface INotificationService
    {
        /// <summary>
        /// Inform people about a notification.
        /// </summary>
        /// <param name="notification">notification.</param>
        void Inform( Notification notification );

        /// <summary>
        /// Returns all notifications.
        /// </summary>
        /// <returns>notifications.</returns>
        Notification[] GetNotifications();
    }
}
