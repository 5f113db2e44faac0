/*
 * Builds a per-group view of all default reports and flags the ones the group hides. The handler
 * runs two queries on one open connection: one for default reports and one for the group's hidden
 * IDs. It localizes each report's title, subtitle and category, then groups the reports by
 * localized category name. Categories and titles are sorted in the current culture, and hidden IDs
 * of non-default reports never appear.
 */
using FluentValidation;
using MediatR;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Obbenix.Fa.BuildingBlocks.Application.Localization;
using Obbenix.Reporting.Application.Common;
using Obbenix.Reporting.Application.Common.Interfaces;
using Obbenix.Reporting.Application.Contracts;
using Dapper;
using Microsoft.Extensions.Localization;

namespace Obbenix.Reporting.Application.Features.Reports;

public record GetGroupReportVisibilityQuery(string UserGroupKey) : QueryBase<GroupReportVisibilityDto>;

public sealed class GetGroupReportVisibilityValidator : AbstractValidator<GetGroupReportVisibilityQuery>
{
    public GetGroupReportVisibilityValidator(IStringLocalizer<GetGroupReportVisibilityValidator> localizer)
    {
        // NotEmpty fails on null, empty or whitespace-only keys and reports a localized message.
        RuleFor(x => x.UserGroupKey)
            .NotEmpty().WithMessage(x => localizer["UserGroupKey is required"]);
    }
}

internal sealed class GetGroupReportVisibilityQueryHandler
    : IRequestHandler<GetGroupReportVisibilityQuery, GroupReportVisibilityDto>
{
    private readonly ISqlConnectionFactory _sqlConnectionFactory;
    private readonly ILocalizationService _localizationService;

    public GetGroupReportVisibilityQueryHandler(ISqlConnectionFactory sqlConnectionFactory, ILocalizationService localizationService)
    {
        _sqlConnectionFactory = sqlConnectionFactory;
        _localizationService = localizationService;
    }

    public async Task<GroupReportVisibilityDto> Handle(GetGroupReportVisibilityQuery request, CancellationToken cancellationToken)
    {
        var connection = _sqlConnectionFactory.GetOpenConnection();

        const string reportSql = """
            SELECT r.id AS ReportId, r.Title, r.SubTitle, r.Category
            FROM [reporting].[Reports] r
            WHERE r.IsDefault = 1
            """;

        // An unknown group key yields no rows here, so every default report comes out as visible.
        const string hiddenSql = """
            SELECT ReportId
            FROM [reporting].[UserGroupHiddenReports]
            WHERE UserGroupKey = @userGroupKey
            """;

        var reportRows = await connection.QueryAsync<dynamic>(new CommandDefinition(
            reportSql, cancellationToken: cancellationToken));

        var hiddenIds = await connection.QueryAsync<Guid>(new CommandDefinition(hiddenSql,
            new { userGroupKey = request.UserGroupKey }, cancellationToken: cancellationToken));
        var hidden = hiddenIds.ToHashSet();

        var categories = reportRows
            .Select(row =>
            {
                Guid id = row.ReportId;
                var title = _localizationService.Localize(LocalizedStringSerializer.Deserialize((string)row.Title));
                var subTitle = _localizationService.Localize(LocalizedStringSerializer.Deserialize((string?)row.SubTitle));
                // The raw category JSON is kept because groups are keyed on the localized name,
                // while the DTO needs the original value.
                var category = (string)row.Category;
                var categoryName = _localizationService.Localize(LocalizedStringSerializer.Deserialize((string)row.Category));
                return new { ReportId = id, Title = title, SubTitle = subTitle, CategoryJson = category, CategoryName = categoryName };
            })
            .GroupBy(x => x.CategoryName)
            .OrderBy(g => g.Key, StringComparer.CurrentCulture)
            .Select(g => new GroupReportCategoryDto(
                g.Key,
                LocalizedStringSerializer.DeserializeDto(g.First().CategoryJson),
                g.OrderBy(x => x.Title, StringComparer.CurrentCulture)
                    .Select(x => new GroupReportItemDto(x.ReportId, x.Title, x.SubTitle, hidden.Contains(x.ReportId)))
                    .ToList()))
            .ToList();

        // With no default reports the category list is empty, but the key is still echoed back.
        return new GroupReportVisibilityDto(request.UserGroupKey, categories);
    }
}

public record GroupReportVisibilityDto(
    string UserGroupKey,
    IReadOnlyList<GroupReportCategoryDto> Categories);
