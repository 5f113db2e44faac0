/*
 * Positional record holding only a tenant id, which derived records inherit along with value-based
 * equality.
 */
namespace Obbenix.Fa.Vats.Application.Application.Common;
using System;

public record Notification(Guid TenantId);
