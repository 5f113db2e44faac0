/*
 * Exposes report job categories over HTTP: the controller wraps the current tenant id in a query,
 * hands it to Module.Send, and returns the resulting list of names with optional localized
 * categories.
 */
namespace Obbenix.Reporting.Application.Features.ReportJobCategories;

using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Obbenix.Fa.BuildingBlocks.Application.Localization;
using Obbenix.Reporting.Application.Common;
using Obbenix.Reporting.Application.Contracts;

[Authorize]
[ApiExplorerSettings(GroupName = "Report Jobs")]
public class GetReportJobCategoryListController : ApiControllerBase
{
    /// <summary>
    /// The route begins with a slash, so it is used as written and is not combined with any
    /// controller-level route prefix.
    /// </summary>
    [HttpGet("/api/finance/v1/reporting/report-jobs/categories")]
    public async Task<IReadOnlyList<ReportJobCategoryInfoDto>> GetList(CancellationToken token)
        => await Module.Send<IReadOnlyList<ReportJobCategoryInfoDto>>(new GetReportJobCategoryListQuery(ExecutionContext.TenantId), token);
}

public record ReportJobCategoryInfoDto(
    string Name,
    LocalizedStringDto? Category);

public record GetReportJobCategoryListQuery(
    Guid TenantId) : QueryBase<IReadOnlyList<ReportJobCategoryInfoDto>>;
