/*
 * Builds the admin attachment list by reading every row of the reporting attachments table, with
 * no filter or paging, then localizing each stored title and category. Each entry also carries the
 * number of tenants the visibility cache reports for that attachment.
 */
using Obbenix.Fa.BuildingBlocks.Application.Localization;
using Obbenix.Reporting.Application.Common.Interfaces;
using Dapper;
using MediatR;

namespace Obbenix.Reporting.Application.Features.Attachments;

internal sealed class GetAdminAttachmentListQueryHandler(
    ISqlConnectionFactory sqlConnectionFactory,
    ILocalizationService localizationService,
    IAttachmentVisibilityCache visibilityCache)
    : IRequestHandler<GetAdminAttachmentListQuery, IReadOnlyList<AdminAttachmentDto>>
{
    public async Task<IReadOnlyList<AdminAttachmentDto>> Handle(GetAdminAttachmentListQuery request, CancellationToken cancellationToken)
    {
        using var conn = sqlConnectionFactory.GetOpenConnection();
        // Rows come back as dynamic, so each column must be cast or passed on explicitly below.
        var rows = await conn.QueryAsync<dynamic>(new CommandDefinition(
            "SELECT Id, Title, Category FROM [reporting].[Attachments]",
            cancellationToken: cancellationToken));

        // The tenant count is taken from the cache rather than the database. ToList runs before
        // the connection is disposed.
        return rows.Select(x =>
            new AdminAttachmentDto(
                (Guid)x.Id,
                localizationService.Localize(LocalizedStringSerializer.Deserialize(x.Title)),
                localizationService.Localize(LocalizedStringSerializer.Deserialize(x.Category)),
                visibilityCache.GetVisibleTenants((Guid)x.Id).Count))
            .ToList();
    }
}
