/*
 * Supplies a notification service that ignores every message and completes at once, for callers
 * that need no progress output.
 */
namespace Obbenix.Fa.ListLabels;

public class NullNotificationService : INotificationService
{
	public Task Notify(Notification notification, CancellationToken cancellationToken) => Task.CompletedTask;

	public static INotificationService Create() => new NullNotificationService();
}
