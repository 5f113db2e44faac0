/*
 * Serves the reporting favorites endpoints. One endpoint returns reports, report jobs and
 * attachments as a single flat list of DTOs, and the other returns their distinct categories. Both
 * send the same three list queries one after another and merge the three result sets in memory.
 * The list endpoint sends its queries from the controller through Module, while the categories
 * endpoint goes through a handler that sends them with an injected ISender.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MediatR;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Obbenix.Reporting.Application.Common;
using Obbenix.Reporting.Application.Contracts;
using Obbenix.Reporting.Application.Features.Attachments;
using Obbenix.Reporting.Application.Features.ReportJobs;
using Obbenix.Reporting.Application.Features.Reports;

namespace Obbenix.Reporting.Application.Features.Favorites;

/// <summary>
/// Common shape for all three item kinds, which ItemType tells apart; fields a kind lacks get fixed
/// defaults of 0, false, null or an empty preset list.
/// </summary>
public record FavoriteItemDto(
    Guid Id,
    string? Title,
    string? SubTitle,
    string? Description,
    string? Category,
    string ItemType,
    int ReportType,
    bool IsFavorite,
    bool AutoRefresh,
    bool IsDefault,
    bool IsEmpty,
    Guid? TemplateId,
    string? FileName,
    IReadOnlyList<ReportPresetInfo> Presets
);

[ApiExplorerSettings(GroupName = "Reporting Favorites")]
[Authorize]
public class GetFavoritesController : ApiControllerBase
{
    [HttpGet("/api/finance/v1/reporting/favorites")]
    public async Task<IReadOnlyList<FavoriteItemDto>> GetFavorites(
        [FromQuery] string? categoryName = null,
        [FromQuery] string? name = null,
        CancellationToken token = default)
    {
        // All three queries receive the same categoryName and name values from the query string,
        // so every source is filtered alike.
        var reportsResult = await Module.Send(
            new GetReportListQuery(null, true, categoryName, name),
            token
        );

        var reportJobsResult = await Module.Send(
            new GetReportJobsQuery(true, null, categoryName, name),
            token
        );

        var attachmentsResult = await Module.Send(
            new GetAttachmentsQuery(name, categoryName, true),
            token
        );

        // These Select projections are lazy and run only when AddRange enumerates the
        // concatenation. Only reports supply ReportType, AutoRefresh, IsDefault and presets, and
        // their IsEmpty is always false.
        var reports = reportsResult.Select(r => new FavoriteItemDto(
            Id: r.Id,
            Title: r.Title,
            SubTitle: r.SubTitle,
            Description: r.Description,
            Category: r.Category,
            ItemType: "Report",
            ReportType: r.ReportType,
            IsFavorite: r.IsFavorite,
            AutoRefresh: r.AutoRefresh,
            IsDefault: r.IsDefault,
            IsEmpty: false,
            TemplateId: null,
            FileName: null,
            Presets: r.Presets));

        // Report jobs keep their own IsEmpty value, but report type, template and file name fall
        // back to defaults.
        var reportJobs = reportJobsResult.Select(j => new FavoriteItemDto(
            Id: j.Id,
            Title: j.Title,
            SubTitle: j.SubTitle,
            Description: j.Description,
            Category: j.Category,
            ItemType: "ReportJob",
            ReportType: 0,
            IsFavorite: j.IsFavorite,
            AutoRefresh: false,
            IsDefault: false,
            IsEmpty: j.IsEmpty,
            TemplateId: null,
            FileName: null,
            Presets: []));

        // Attachments are the only kind that fill TemplateId and FileName.
        var attachments = attachmentsResult.Select(a => new FavoriteItemDto(
            Id: a.Id,
            Title: a.Title,
            SubTitle: a.SubTitle,
            Description: a.Description,
            Category: a.Category,
            ItemType: "Attachment",
            ReportType: 0,
            IsFavorite: a.IsFavorite,
            AutoRefresh: false,
            IsDefault: false,
            IsEmpty: a.IsEmpty,
            TemplateId: a.TemplateId,
            FileName: a.FileName,
            Presets: []));

        var items = new List<FavoriteItemDto>();
        // OrderBy is stable, so items with equal titles stay in the order reports, jobs,
        // attachments, and the default string comparer puts null titles first. For example, a
        // report titled "B", a job titled "A" and an attachment with a null title come out as
        // null, "A", "B".
        items.AddRange(reports.Concat(reportJobs).Concat(attachments).OrderBy(x => x.Title));
        // The method returns the PagedQueryResult through its IReadOnlyList return type.
        return new PagedQueryResult<FavoriteItemDto>(items);
    }
}

[ApiExplorerSettings(GroupName = "Reporting Favorites")]
[Authorize]
public class GetFavoriteCategoriesController : ApiControllerBase
{
    [HttpGet("/api/finance/v1/reporting/favorites/categories")]
    public async Task<IReadOnlyList<string>> GetFavoriteCategories(CancellationToken token)
    {
        return await Module.Send(new GetFavoriteCategoriesQuery(), token);
    }
}

/// <summary>
/// Takes no parameters, so categories are always gathered from all items without any filter.
/// </summary>
public record GetFavoriteCategoriesQuery : QueryBase<IReadOnlyList<string>>;

internal sealed class GetFavoriteCategoriesQueryHandler(ISender sender)
    : IRequestHandler<GetFavoriteCategoriesQuery, IReadOnlyList<string>>
{
    public async Task<IReadOnlyList<string>> Handle(GetFavoriteCategoriesQuery request, CancellationToken cancellationToken)
    {
        // Sends the same three queries as the list endpoint, but with the category and name
        // arguments set to null.
        var reportsResult = await sender.Send(new GetReportListQuery(null, true, null, null), cancellationToken);
        var reportJobsResult = await sender.Send(new GetReportJobsQuery(true, null, null, null), cancellationToken);
        var attachmentsResult = await sender.Send(new GetAttachmentsQuery(null, null, true), cancellationToken);

        // Null and empty categories are dropped before Distinct, which compares exactly, so
        // "Sales" and "sales" both remain; the survivors are then sorted with the default string
        // comparer.
        var categories = reportsResult.Select(r => r.Category)
            .Concat(reportJobsResult.Select(j => j.Category))
            .Concat(attachmentsResult.Select(a => a.Category))
            .Where(c => !string.IsNullOrEmpty(c))
            .Distinct()
            .OrderBy(c => c);

        var result = new List<string>();
        // The null-forgiving operator matches the earlier Where, which removed every null entry.
        result.AddRange(categories!);
        return new PagedQueryResult<string>(result);
    }
}
