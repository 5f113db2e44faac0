/*
 * Passes List & Label progress notifications to the client's notification sender as
 * NotificationMessage objects with the message, step number and step count. It sends
 * synchronously, returns an already completed task and never reads the cancellation token.
 */
using System.Threading;
using System.Threading.Tasks;
using Obbenix.Fa.Client.Framework.Framework.Notifications;
using Obbenix.Fa.ListLabels;

namespace Obbenix.Fa.Client.Views.Reporting.Printing.ListLabels;

internal class LLNotificationService : INotificationService
{
	private readonly INotificationSender _notificationSender;

	public LLNotificationService(INotificationSender notificationSender)
	{
		_notificationSender = notificationSender;
	}

	public Task Notify(Notification notification, CancellationToken cancellationToken)
	{
		_notificationSender.Send(new NotificationMessage(notification.Message, notification.StepNumber, notification.StepCount));
		return Task.CompletedTask;
	}
}
