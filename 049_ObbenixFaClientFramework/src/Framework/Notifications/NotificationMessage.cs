/*
 * Notification text with an optional step number and step count, both null by default.
 */
namespace Obbenix.Fa.Client.Framework.Framework.Notifications;

public record NotificationMessage(string Message, int? StepNumber = null, int? StepCount = null);
