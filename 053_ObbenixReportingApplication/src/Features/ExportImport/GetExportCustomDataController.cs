/*
 * Serves GET endpoints that export custom report migration data. Each action builds a
 * GetExportCustomDataQuery for one filter: none, all tenants, one category or one report id.
 * ExportAsync then sends the query through Module and streams the CustomReportsDataDto back as
 * JSON.
 */
using System;
using System.Security.Claims;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Obbenix.Reporting.Application.Common;
using Obbenix.Reporting.Application.Common.Helpers;

namespace Obbenix.Reporting.Application.Features.ExportImport;

/// <summary>
/// Unlike the attachment controller, this class has no class-level policy.
/// </summary>
[ProducesResponseType(200, Type = typeof(CustomReportsDataDto))]
[ApiExplorerSettings(GroupName = "Reports")]
public class GetExportCustomDataController : ApiControllerBase
{
    [HttpGet("/api/finance/v1/reporting/reports/migration-data/custom")]
    public async Task<IResult> GetCustomReports(CancellationToken token)
        => await ExportAsync(new GetExportCustomDataQuery(null, null), token);

    /// <summary>
    /// Only this route sets AllTenants, and only this route adds the AdminOnly policy.
    /// </summary>
    [Authorize(Policy = "AdminOnly")]
    [HttpGet("/api/finance/v1/reporting/reports/migration-data/custom/all")]
    public async Task<IResult> GetAllCustomReports(CancellationToken token)
        => await ExportAsync(new GetExportCustomDataQuery(null, null, AllTenants: true), token);

    [HttpGet("/api/finance/v1/reporting/reports/migration-data/custom/categories/{categoryName}")]
    public async Task<IResult> GetCustomCategory(string categoryName, CancellationToken token)
        => await ExportAsync(new GetExportCustomDataQuery(null, categoryName), token);

    /// <summary>
    /// The reportId goes into ReportId and CategoryName stays null, so the validator's rule is met.
    /// </summary>
    [HttpGet("/api/finance/v1/reporting/reports/migration-data/custom/{reportId}")]
    public async Task<IResult> GetCustomReport(Guid? reportId, CancellationToken token)
        => await ExportAsync(new GetExportCustomDataQuery(reportId, null), token);

    /// <summary>
    /// The token reaches both Module.Send and the JSON stream writer.
    /// </summary>
    private async Task<IResult> ExportAsync(GetExportCustomDataQuery query, CancellationToken token)
        => MigrationExportResult.ToJsonStream(await Module.Send(query, token), token);
}
