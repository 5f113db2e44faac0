/*
 * Per-user, per-tenant settings for one attachment: a favorite flag and an auto-refresh flag. Of
 * checks the attachment, tenant and user ids against their empty-value rules, then assigns a fresh
 * random id from Guid.NewGuid. By default isFavorite is false and autoRefresh is true. The setters
 * overwrite the flags unconditionally and record no events.
 */
using Obbenix.Reporting.Application.Domain.Attachments.ValueObjects;
using Obbenix.Reporting.Application.Domain.Common.ValueObjects;
using Obbenix.Reporting.Application.Domain.Favorites.ValueObjects;
using Obbenix.Reporting.Application.Domain.UserPreferences.Rules;
using Obbenix.Reporting.Application.Domain.UserPreferences.ValueObjects;
using Obbenix.Fa.BuildingBlocks.Application.Domain;

namespace Obbenix.Reporting.Application.Domain.UserPreferences;

public class UserAttachmentPreferences
{
    public UserAttachmentPreferencesId Id { get; private set; } = UserAttachmentPreferencesId.Empty;
    public AttachmentId AttachmentId { get; private set; } = AttachmentId.Empty;
    /// <summary>
    /// Unlike the other keys it has no Empty initializer, so an instance from the parameterless
    /// constructor holds null here until it is set.
    /// </summary>
    public UserId UserId { get; private set; }
    public TenantId TenantId { get; private set; } = TenantId.Empty;
    private bool _isFavorite;
    /// <summary>
    /// The true initializer also applies on the parameterless constructor path.
    /// </summary>
    private bool _autoRefresh = true;
    public bool AutoRefresh => _autoRefresh;

    private UserAttachmentPreferences()
    {

    }

    private UserAttachmentPreferences(UserAttachmentPreferencesId id, AttachmentId attachmentId, UserId userId, 
        TenantId tenantId, bool isFavorite, bool autoRefresh)
    {
        Id = id;
        AttachmentId = attachmentId;
        UserId = userId;
        TenantId = tenantId;
        _isFavorite = isFavorite;
        _autoRefresh = autoRefresh;
    }

    public static UserAttachmentPreferences Of(AttachmentId attachmentId, UserId userId, TenantId tenantId, bool isFavorite = false, bool autoRefresh = true)
    {
        new AttachmentCannotHaveEmptyId(attachmentId).Check();
        new ReportCannotHaveEmptyTenantId(tenantId).Check();
        new ReportCannotHaveEmptyUserId(userId).Check();

        return new UserAttachmentPreferences(UserAttachmentPreferencesId.Of(Guid.NewGuid()), 
            attachmentId, userId, tenantId, isFavorite, autoRefresh);
    }

    public void SetIsFavorite(bool isFavorite)
    {
        _isFavorite = isFavorite;
    }
    public void SetAutoRefresh(bool autoRefresh)
    {
        _autoRefresh = autoRefresh;
    }
}
