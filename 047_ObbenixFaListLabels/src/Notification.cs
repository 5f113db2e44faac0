/*
 * Carries a progress message, optionally with step number and step count.
 */
namespace Obbenix.Fa.ListLabels;

public record Notification(string Message, int? StepNumber = null, int? StepCount = null);
