/*
 * Extends Notification, passing TenantId to the base record; the step number and step count may be
 * null.
 */
namespace Obbenix.Fa.Vats.Application.Application.Common;
using System;

public record PrintSessionNotification(Guid TenantId, Guid PrintSessionId, string Message, int? StepNumber, int? StepCount) : Notification(TenantId);
