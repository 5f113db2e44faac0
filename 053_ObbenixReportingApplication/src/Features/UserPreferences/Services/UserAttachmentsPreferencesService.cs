/*
 * Keeps per-user, per-tenant attachment preferences, namely a favorite flag and an auto-refresh
 * flag. Each public method passes a fixed true or false to one of two setters, and each setter
 * loads or creates the preference row through GetPreferences and then changes its one flag.
 * GetPreferences first checks that the attachment id is non-empty and exists in the master
 * database, then reads the tenant database. Changes are only tracked on the tenant context;
 * nothing here saves them, so they persist only when that context is saved later.
 */
using Microsoft.EntityFrameworkCore;
using Obbenix.Reporting.Application.Domain.Attachments.ValueObjects;
using Obbenix.Reporting.Application.Domain.Common.ValueObjects;
using Obbenix.Reporting.Application.Domain.Favorites.ValueObjects;
using Obbenix.Reporting.Application.Domain.UserPreferences;
using Obbenix.Reporting.Application.Domain.UserPreferences.Rules;
using Obbenix.Reporting.Application.Infrastructure.Persistence.MasterDb;
using Obbenix.Reporting.Application.Infrastructure.Persistence.TenantDb;
using Obbenix.Fa.BuildingBlocks.Application.Domain;

namespace Obbenix.Reporting.Application.Features.UserPreferences.Services;

public class UserAttachmentsPreferencesService(
    ReportingDbContext masterContext,
    TenantReportingDbContext tenantContext) : IUserAttachmentsPreferencesService
{
    public Task AddToFavorites(AttachmentId attachmentId, UserId userId, TenantId tenantId, CancellationToken cancellationToken)
        => SetFavoriteReportJob(attachmentId, userId, tenantId, isFavorite: true, cancellationToken);

    public Task RemoveFromFavorites(AttachmentId attachmentId, UserId userId, TenantId tenantId, CancellationToken cancellationToken)
        => SetFavoriteReportJob(attachmentId, userId, tenantId, isFavorite: false, cancellationToken);

    public Task AddToAutoRefresh(AttachmentId attachmentId, UserId userId, TenantId tenantId, CancellationToken cancellationToken)
        => SetAutoRefreshAttachment(attachmentId, userId, tenantId, autoRefresh: true, cancellationToken);

    public Task RemoveFromAutoRefresh(AttachmentId attachmentId, UserId userId, TenantId tenantId, CancellationToken cancellationToken)
        => SetAutoRefreshAttachment(attachmentId, userId, tenantId, autoRefresh: false, cancellationToken);

    private async Task SetFavoriteReportJob(AttachmentId attachmentId, UserId userId, TenantId tenantId, bool isFavorite, CancellationToken cancellationToken)
    {
        var preferences = await GetPreferences(attachmentId, userId, tenantId, cancellationToken);
        preferences.SetIsFavorite(isFavorite);
    }

    private async Task SetAutoRefreshAttachment(AttachmentId attachmentId, UserId userId, TenantId tenantId, bool autoRefresh, CancellationToken cancellationToken)
    {
        var preferences = await GetPreferences(attachmentId, userId, tenantId, cancellationToken);
        preferences.SetAutoRefresh(autoRefresh);
    }

    private async Task<UserAttachmentPreferences> GetPreferences(AttachmentId attachmentId, UserId userId, TenantId tenantId, CancellationToken cancellationToken)
    {
        await ValidateAttachmentId(attachmentId, cancellationToken);

        // The row is matched on attachment, user and tenant together, and FirstOrDefaultAsync
        // takes the first match or null.
        var userReportJobPreferences = await tenantContext.UserAttachmentPreferences
                .FirstOrDefaultAsync(x =>
                    x.AttachmentId == attachmentId
                    && x.UserId == userId
                    && x.TenantId == tenantId,
                    cancellationToken);

        if (userReportJobPreferences is null)
        {
            // A missing row starts with isFavorite false and autoRefresh true, and the caller then
            // overrides one flag. For example, RemoveFromAutoRefresh with no row yields favorite
            // false and auto-refresh false, while AddToFavorites yields favorite true and
            // auto-refresh true.
            userReportJobPreferences = UserAttachmentPreferences.Of(attachmentId, userId, tenantId, isFavorite: false, autoRefresh: true);
            // Adding marks the new row for insertion, so the flag the setter changes next is part
            // of the same pending insert.
            tenantContext.UserAttachmentPreferences.Add(userReportJobPreferences);
        }

        return userReportJobPreferences;
    }

    private async Task ValidateAttachmentId(AttachmentId attachmentId, CancellationToken cancellationToken)
    {
        // The empty-id rule runs before any query, so an empty id is caught without a database
        // round trip.
        BusinesRuleExtension.Check(new AttachmentCannotHaveEmptyId(attachmentId));

        // Attachments are looked up in the master context, while preferences live in the tenant
        // context.
        var exists = await masterContext.Attachments
                         .AsNoTracking()
                         .AnyAsync(x => x.Id == attachmentId, cancellationToken);
        // An unknown attachment throws before the tenant context is touched, so no preference row
        // is created for it.
        if (!exists)
            throw new ArgumentException($"AttachmentId {attachmentId.Value} does not exist.", nameof(attachmentId));
    }
}
