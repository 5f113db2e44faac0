/*
 * Handles a MediatR query for one attachment by reading its shared record, checking that the
 * current tenant may see it, and merging the current user's preferences into a localized DTO. The
 * shared database supplies the attachment row. The tenant database supplies the visibility and
 * preference rows, both keyed by the tenant's internal id, and preferences are also keyed by user
 * id. The steps run in order: attachment lookup, visibility count, preferences, then DTO
 * construction.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using Dapper;
using MediatR;
using Obbenix.Fa.BuildingBlocks.Application.Exceptions;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.BuildingBlocks.Application.Localization;
using Obbenix.Reporting.Application.Common.Interfaces;

namespace Obbenix.Reporting.Application.Features.Attachments;

internal sealed class GetAttachmentQueryHandler : IRequestHandler<GetAttachmentQuery, AttachmentDto>
{
    private readonly ISqlConnectionFactory _sqlConnectionFactory;
    private readonly ITenantDbSqlConnectionFactory _tenantSqlConnectionFactory;
    private readonly ILocalizationService _localizationService;
    private readonly IExecutionContextAccessor _currentContextAccessor;
    private readonly ICurrentTenantIdentityAccessor _accessor;

    /// <summary>
    /// Column aliases match the member names read from the dynamic Dapper row, such as result.Title
    /// and result.IsEmpty, so renaming an alias breaks the later casts and lookups.
    /// </summary>
    private const string sql =
@"SELECT a.Id AS Id,
       a.Title AS Title,
       a.SubTitle AS SubTitle,
       a.Description AS Description,
       a.Category AS Category,
       a.FileName AS FileName,
       a.TemplateId AS TemplateId,
       a.IsEmpty AS IsEmpty
FROM [reporting].Attachments as a
WHERE a.Id = @AttachmentId";

    private const string preferencesSql =
@"SELECT IsFavorite, AutoRefresh
FROM [tenant_reporting].UserAttachmentPreferences
WHERE AttachmentId = @AttachmentId AND TenantId = @TenantId AND UserId = @UserId";

    /// <summary>
    /// COUNT(1) returns zero when no VisibleAttachments row links this attachment to the tenant,
    /// and the handler then treats the attachment as not found.
    /// </summary>
    private const string visibilitySql =
@"SELECT COUNT(1)
FROM [tenant_reporting].VisibleAttachments
WHERE AttachmentId = @AttachmentId AND TenantId = @TenantId";

    public GetAttachmentQueryHandler(
        ISqlConnectionFactory sqlConnectionFactory,
        ITenantDbSqlConnectionFactory tenantSqlConnectionFactory,
        ILocalizationService localizationService,
        IExecutionContextAccessor currentContextAccessor,
        ICurrentTenantIdentityAccessor accessor)
    {
        _sqlConnectionFactory = sqlConnectionFactory;
        _tenantSqlConnectionFactory = tenantSqlConnectionFactory;
        _localizationService = localizationService;
        _currentContextAccessor = currentContextAccessor;
        _accessor = accessor;
    }

    public async Task<AttachmentDto> Handle(GetAttachmentQuery request, CancellationToken cancellationToken)
    {
        // Tenant and user ids are read once and reused in both tenant-database queries below.
        var tenantId = _accessor.TenantIdentity.InternalId;
        var userId = _currentContextAccessor.UserId;

        var connection = _sqlConnectionFactory.GetOpenConnection();
        var result = await connection.QuerySingleOrDefaultAsync(
            new CommandDefinition(sql, new { AttachmentId = request.AttachmentId }, cancellationToken: cancellationToken)
        ).ConfigureAwait(false);

        // An unknown id fails here, before the tenant database is queried at all.
        if (result == null)
            throw new NotFoundException($"Attachment not found");

        // Check visibility within tenant DB
        var tenantConnection = _tenantSqlConnectionFactory.GetOpenConnection();
        var visibleCount = await tenantConnection.ExecuteScalarAsync<int>(
            new CommandDefinition(visibilitySql, new { AttachmentId = request.AttachmentId, TenantId = tenantId }, cancellationToken: cancellationToken)
        ).ConfigureAwait(false);

        // An attachment that exists but is hidden from this tenant raises the same exception type
        // as an unknown id, though the message text differs.
        if (visibleCount == 0)
            throw new NotFoundException($"Can't find Attachment Id {request.AttachmentId}");

        // Check user preferences within tenant DB
        var prefs = await _tenantSqlConnectionFactory.GetOpenConnection().QuerySingleOrDefaultAsync(
            new CommandDefinition(preferencesSql, new { AttachmentId = request.AttachmentId, TenantId = tenantId, UserId = userId }, cancellationToken: cancellationToken)
        ).ConfigureAwait(false);

        // With no preference row, the attachment defaults to not favorite and auto refreshing.
        // With a row, both flags come from the stored values.
        bool isFavorite = prefs != null && prefs.IsFavorite;
        bool autoRefresh = prefs == null || prefs.AutoRefresh;

        // Title, SubTitle, Description and Category are stored serialized, so each is deserialized
        // and then localized for the current context. TemplateId is cast to a nullable Guid so
        // that a NULL column is accepted.
        var attachmentDto = new AttachmentDto(
            (Guid)result.Id,
            _localizationService.Localize(LocalizedStringSerializer.Deserialize(result.Title)),
            _localizationService.Localize(LocalizedStringSerializer.Deserialize(result.SubTitle)),
            _localizationService.Localize(LocalizedStringSerializer.Deserialize(result.Description)),
            _localizationService.Localize(LocalizedStringSerializer.Deserialize(result.Category)),
            (Guid?)result.TemplateId,
            (bool)result.IsEmpty,
            isFavorite,
            autoRefresh,
            result.FileName
        );

        if (attachmentDto == null)
            throw new NotFoundException($"Can't find Attachment Id {request.AttachmentId}");

        return attachmentDto;
    }
}
