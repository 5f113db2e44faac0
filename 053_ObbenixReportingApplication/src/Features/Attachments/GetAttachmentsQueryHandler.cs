/*
 * Builds the attachment list shown to the current user by combining two databases. All attachments
 * come from the shared reporting database. The current user's preferences and the tenant's visible
 * attachment ids come from the tenant database. Attachments are filtered in memory by visibility,
 * the favorites flag, and localized category and name matching. Results keep the order in which
 * the attachment query returned them.
 */
using Dapper;
using MediatR;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.BuildingBlocks.Application.Localization;
using Obbenix.Reporting.Application.Common.Helpers;
using Obbenix.Reporting.Application.Common.Interfaces;

namespace Obbenix.Reporting.Application.Features.Attachments;

internal sealed class GetAttachmentsQueryHandler : IRequestHandler<GetAttachmentsQuery, IReadOnlyList<AttachmentDto>>
{
    public GetAttachmentsQueryHandler(
        ISqlConnectionFactory sqlConnectionFactory,
        ITenantDbSqlConnectionFactory tenantSqlConnectionFactory,
        ISender sender,
        ILocalizationService localizationService,
        IExecutionContextAccessor currentContextAccessor,
        ICurrentTenantIdentityAccessor accessor)
    {
        _tenantSqlConnectionFactory = tenantSqlConnectionFactory;
        _currentContextAccessor = currentContextAccessor;
        _sqlConnectionFactory = sqlConnectionFactory;
        _localizationService = localizationService;
        _accessor = accessor;
    }

    public async Task<IReadOnlyList<AttachmentDto>> Handle(GetAttachmentsQuery request, CancellationToken cancellationToken)
    {
        var tenantId = _accessor.TenantIdentity.InternalId;
        var userId = _currentContextAccessor.UserId;

        // No filter is applied in SQL, so every attachment row is loaded and all narrowing happens
        // in the loop below.
        var attachmentRows = await _sqlConnectionFactory.GetOpenConnection().QueryAsync(new CommandDefinition(sql, cancellationToken: cancellationToken));
        // One tenant connection serves both the preferences and the visibility queries.
        var tenantConn = _tenantSqlConnectionFactory.GetOpenConnection();
        var preferenceRows = await tenantConn.QueryAsync(new CommandDefinition(preferencesSql, new { TenantId = tenantId, UserId = userId }, cancellationToken: cancellationToken));
        // ToDictionary throws if the preferences query returns the same AttachmentId twice for
        // this tenant and user.
        var preferenceByAttachmentId = preferenceRows.ToDictionary(
            p => (Guid)p.AttachmentId,
            p => (IsFavorite: (bool)p.IsFavorite, AutoRefresh: (bool)p.AutoRefresh));
        // Only ids listed for this tenant survive, even when the user has a preference row for an
        // attachment outside this set.
        var visibleIds = (await tenantConn.QueryAsync<Guid>(new CommandDefinition(visibilitySql, new { TenantId = tenantId }, cancellationToken: cancellationToken))).ToHashSet();

        var result = new List<AttachmentDto>();
        foreach (var row in attachmentRows)
        {
            Guid id = (Guid)row.Id;
            if (!visibleIds.Contains(id)) continue;
            // Without a preference row the defaults are not favorite and auto refresh on. So with
            // OnlyFavorites set, an attachment the user never marked is skipped.
            var (isFavorite, autoRefresh) = preferenceByAttachmentId.TryGetValue(id, out var pref) ? (IsFavorite: pref.IsFavorite, AutoRefresh: pref.AutoRefresh) : (IsFavorite: false, AutoRefresh: true);
            if (request.OnlyFavorites && !isFavorite) continue;

            var localized = OverviewItemFilter.LocalizeAndMatch(
                _localizationService, request.Category, request.Name,
                (string)row.Category, (string)row.Title, (string)row.SubTitle, (string)row.Description);
            // A null result means the localized texts did not match the requested category or
            // name, so the row is dropped.
            if (localized is null) continue;

            result.Add(new AttachmentDto(
                id,
                localized.Title, localized.SubTitle, localized.Description, localized.Category,
                (Guid?)row.TemplateId, (bool)row.IsEmpty, isFavorite, autoRefresh,
                row.FileName));
        }
        return result;
    }

    /// <summary>
    /// There is no ORDER BY, so result order depends on the database.
    /// </summary>
    const string sql = @"SELECT a.Id AS Id,
       a.Title AS Title,
       a.SubTitle AS SubTitle,
       a.Description AS Description,
       a.Category AS Category,
       a.FileName AS FileName,
       a.TemplateId AS TemplateId,
       a.IsEmpty AS IsEmpty
FROM [reporting].Attachments as a";

    /// <summary>
    /// Scoped by both tenant and user, so preferences never leak across users.
    /// </summary>
    const string preferencesSql = @"SELECT AttachmentId, IsFavorite, AutoRefresh
FROM [tenant_reporting].UserAttachmentPreferences
WHERE TenantId = @TenantId AND UserId = @UserId";

    const string visibilitySql = @"SELECT AttachmentId
FROM [tenant_reporting].VisibleAttachments
WHERE TenantId = @TenantId";

    private ITenantDbSqlConnectionFactory _tenantSqlConnectionFactory;
    private IExecutionContextAccessor _currentContextAccessor;
    private readonly ISqlConnectionFactory _sqlConnectionFactory;
    private readonly ILocalizationService _localizationService;
    private readonly ICurrentTenantIdentityAccessor _accessor;
}
