/*
 * Carries a tenant id and error message as a positional record; it does not derive from
 * Notification.
 */
namespace Obbenix.Fa.Vats.Application.Application.Common;
using System;

public record ErrorNotification(Guid TenantId, string Message);
