namespace Obbenix.Fa.Rest.Client.Services.Cockpit
{
    /// <summary>
    /// Notification that is raised whenever a new <see cref="CockpitDto"/> is saved.
    /// </summary>
    /// <remarks>
    /// When a client that is connected to the SignalR hub receives such a message it should refetch all <see cref="CockpitDto"/> instances
    /// and update itself.
    /// </remarks>
    public record CockpitUpdatedNotification(System.Guid TenantId) : Notification(TenantId);
}
