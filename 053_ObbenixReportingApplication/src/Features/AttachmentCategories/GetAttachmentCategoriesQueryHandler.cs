/*
 * Lists the attachment categories the current tenant can see, each localized to a display name. It
 * reads every attachment's id and category JSON from the reporting connection, then reads the
 * current tenant's visible attachment ids from the tenant connection. Only rows whose id is in
 * that visible set are kept. Each remaining category is localized, rows whose name comes out empty
 * are dropped, and only one row is kept per name.
 */
using Dapper;
using MediatR;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.BuildingBlocks.Application.Localization;
using Obbenix.Reporting.Application.Common.Interfaces;

namespace Obbenix.Reporting.Application.Features.AttachmentCategories;

internal sealed class GetAttachmentCategoriesQueryHandler(
    ISqlConnectionFactory SqlConnectionFactory,
    ITenantDbSqlConnectionFactory TenantSqlConnectionFactory,
    ILocalizationService LocalizationService,
    ICurrentTenantIdentityAccessor Accessor) : IRequestHandler<GetAttachmentCategoriesQuery, IReadOnlyList<AttachmentCategoryInfoDto>>
{
    private readonly ISqlConnectionFactory _sqlConnectionFactory = SqlConnectionFactory;
    private readonly ITenantDbSqlConnectionFactory _tenantSqlConnectionFactory = TenantSqlConnectionFactory;
    private readonly ILocalizationService _localizationService = LocalizationService;
    private readonly ICurrentTenantIdentityAccessor _tenantIdentityAccessor = Accessor;

    public async Task<IReadOnlyList<AttachmentCategoryInfoDto>> Handle(GetAttachmentCategoriesQuery request, CancellationToken cancellationToken)
    {
        // The internal tenant id is the only filter on the visibility query.
        int tenantId = _tenantIdentityAccessor.TenantIdentity.InternalId;

        IEnumerable<dynamic> categoryRows = await _sqlConnectionFactory.GetOpenConnection().QueryAsync<dynamic>(
            new CommandDefinition("SELECT a.Id, a.Category\nFROM [reporting].Attachments a",
                new { },
                cancellationToken: cancellationToken));

        IEnumerable<Guid> visibleIds = await _tenantSqlConnectionFactory.GetOpenConnection().QueryAsync<Guid>(
            new CommandDefinition("SELECT AttachmentId\nFROM [tenant_reporting].VisibleAttachments\nWHERE TenantId = @TenantId",
                new { TenantId = tenantId },
                cancellationToken: cancellationToken));

        // A hash set keeps each per-row visibility check constant-time.
        HashSet<Guid> visibleAttachmentIds = visibleIds.ToHashSet();

        return categoryRows
            .Where(x => x != null && visibleAttachmentIds.Contains((Guid)x.Id))
            .Distinct()
            .Select(x => new { Name = _localizationService.LocalizeFromJson(x.Category), CategoryJson = x.Category })
            .Where(x => !string.IsNullOrEmpty(x.Name))
            .GroupBy(x => x.Name)
            .Select(g => g.First())
            .Select(x => new AttachmentCategoryInfoDto((string)x.Name,
                LocalizedStringSerializer.DeserializeDto((string)x.CategoryJson)))
            .ToList();
    }
}
