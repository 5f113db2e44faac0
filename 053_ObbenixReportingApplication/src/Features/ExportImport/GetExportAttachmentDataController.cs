/*
 * Serves admin-only GET endpoints that export attachment migration data. Each action builds a
 * GetExportAttachmentDataQuery with a different filter: none, all tenants, one category or one
 * attachment id. It then hands the query to ExportAsync, which sends it through Module and streams
 * the AttachmentsDataDto back as JSON.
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
using Obbenix.Reporting.Application.Contracts;
using Obbenix.Reporting.Application.Features.ExportImport.Services;

namespace Obbenix.Reporting.Application.Features.ExportImport;

/// <summary>
/// The AdminOnly policy covers every action in this class, in addition to the permission attribute
/// on the query itself.
/// </summary>
[Authorize(Policy = "AdminOnly")]
[ProducesResponseType(200, Type = typeof(AttachmentsDataDto))]
[ApiExplorerSettings(GroupName = "Attachments")]
public class GetExportAttachmentDataController : ApiControllerBase
{
    [HttpGet("/api/finance/v1/reporting/attachments/migration-data")]
    public async Task<IResult> GetAll(CancellationToken token)
        => await ExportAsync(
            new GetExportAttachmentDataQuery(null, null), token);

    /// <summary>
    /// Only this route sets AllTenants, which makes the handler skip the tenant visibility lookup.
    /// </summary>
    [HttpGet("/api/finance/v1/reporting/attachments/migration-data/all")]
    public async Task<IResult> GetAllTenants(CancellationToken token)
        => await ExportAsync(
            new GetExportAttachmentDataQuery(null, null, AllTenants: true), token);

    [HttpGet("/api/finance/v1/reporting/attachments/migration-data/categories/{categoryName}")]
    public async Task<IResult> GetByCategory(string categoryName, CancellationToken token)
        => await ExportAsync(
            new GetExportAttachmentDataQuery(null, categoryName), token);

    /// <summary>
    /// The id goes into AttachmentId and CategoryName stays null, so the validator's
    /// one-or-the-other rule is met.
    /// </summary>
    [HttpGet("/api/finance/v1/reporting/attachments/{attachmentId}/migration-data")]
    public async Task<IResult> GetById(Guid? attachmentId, CancellationToken token)
        => await ExportAsync(
            new GetExportAttachmentDataQuery(attachmentId, null), token);

    /// <summary>
    /// The same token is passed both to Module.Send and to the JSON stream writer.
    /// </summary>
    private async Task<IResult> ExportAsync(GetExportAttachmentDataQuery query, CancellationToken token)
        => MigrationExportResult.ToJsonStream(await Module.Send(query, token), token);
}
