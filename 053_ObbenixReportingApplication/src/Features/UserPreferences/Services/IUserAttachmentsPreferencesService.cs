/*
 * Contract for per-user attachment preferences; every call is keyed by attachment, user and
 * tenant, takes a cancellation token, and returns a Task with no result.
 */
using Obbenix.Reporting.Application.Domain.Attachments.ValueObjects;
using Obbenix.Reporting.Application.Domain.Common.ValueObjects;
using Obbenix.Reporting.Application.Domain.Favorites.ValueObjects;

namespace Obbenix.Reporting.Application.Features.UserPreferences.Services;

public interface IUserAttachmentsPreferencesService
{
    Task AddToFavorites(AttachmentId attachmentId, UserId userId, TenantId tenantId, CancellationToken cancellationToken);
    Task RemoveFromFavorites(AttachmentId attachmentId, UserId userId, TenantId tenantId, CancellationToken cancellationToken);
    /// <summary>
    /// Auto-refresh is kept apart from favorites, with its own add and remove pair.
    /// </summary>
    Task AddToAutoRefresh(AttachmentId attachmentId, UserId userId, TenantId tenantId, CancellationToken cancellationToken);
    Task RemoveFromAutoRefresh(AttachmentId attachmentId, UserId userId, TenantId tenantId, CancellationToken cancellationToken);
}
