/*
 * Exposes four GET routes that list reports, each building the same GetReportListQuery with
 * different flags and forwarding the optional CategoryName and name filters unchanged.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Obbenix.Reporting.Application.Common;

namespace Obbenix.Reporting.Application.Features.Reports;

[SuppressMessage("ReSharper", "StringLiteralTypo")]
public class GetReportListController : ApiControllerBase
{
    [Authorize]
    [HttpGet("/api/finance/v1/reporting/reports/defaults")]
    [ApiExplorerSettings(GroupName = "Reports")]
    public async Task<IReadOnlyList<ReportDto>> GetDefaults(string CategoryName = null, string name = null, CancellationToken token = default)
    {
        // Defaults: IsDefault true, favorites off.
        return await Module.Send(new GetReportListQuery(true, false, CategoryName, name), token);
    }

    [Authorize]
    [HttpGet("/api/finance/v1/reporting/reports/custom")]
    [ApiExplorerSettings(GroupName = "Reports")]
    public async Task<IReadOnlyList<ReportDto>> GetCustom(string CategoryName = null, string name = null, CancellationToken token = default)
    {
        // Custom reports: IsDefault false, favorites off.
        return await Module.Send(new GetReportListQuery(false, false, CategoryName, name), token);
    }

    [Authorize]
    [HttpGet("/api/finance/v1/reporting/reports/all")]
    [ApiExplorerSettings(GroupName = "Reports")]
    public async Task<IReadOnlyList<ReportDto>> GetAll(string CategoryName = null, string name = null, CancellationToken token = default)
    {
        // Passes null for IsDefault, so neither defaults nor custom is requested explicitly;
        // favorites off.
        return await Module.Send(new GetReportListQuery(null, false, CategoryName, name), token);
    }

    [Authorize]
    [HttpGet("/api/finance/v1/reporting/reports/favorites")]
    [ApiExplorerSettings(GroupName = "Reports")]
    public async Task<IReadOnlyList<ReportDto>> GetFavorites(string CategoryName = null, string name = null, CancellationToken token = default)
    {
        // Favorites: IsDefault null as in the all route, with OnlyFavorites set to true.
        return await Module.Send(new GetReportListQuery(null, true, CategoryName, name), token);
    }
}
