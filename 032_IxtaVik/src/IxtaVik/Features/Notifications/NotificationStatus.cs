namespace IxtaVik.Features.Notifications
{
    /// <summary>
    /// Notification status.
    /// </summary>
    public enum NotificationStatus
    {
        /// <summary>
        /// Information.
        /// </summary>
        Information,

        /// <summary>
        /// Warning.
        /// </summary>
        Warning,

        /// <summary>
        /// Error.
        /// </summary>
        Error
    }
}
