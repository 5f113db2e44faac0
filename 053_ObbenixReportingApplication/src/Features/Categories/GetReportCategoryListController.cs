using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Obbenix.Reporting.Application.Common;
using Obbenix.Reporting.Application.Contracts;

namespace Obbenix.Reporting.Application.Features.Categories;

/// <summary>
/// Retrieves all report categories.
/// </summary>
[ApiExplorerSettings(GroupName = "Reports")]
public class GetReportCategoryListController : ApiControllerBase
{
    /// <summary>
    /// Retrieves a list of all categories.
    /// </summary>
    [Authorize]
    [HttpGet("/api/finance/v1/reporting/reports/categories")]
    public async Task<IReadOnlyList<CategoryInfoDto>> GetList(CancellationToken token)
    {
        // Passing the request token lets a client disconnect cancel the query instead of letting
        // it run to completion.
        var result = await Module.Send(new GetReportCategoryListQuery(), token);

        // The list is returned unchanged, so the query alone decides the order and content of the
        // response.
        return result;
    }
}
