/*
 * Exposes an admin-only POST endpoint for importing default reports. The uploaded file's read
 * stream is wrapped in ImportDefaultReportsCommand and sent through Module.Send. The endpoint
 * answers 200 OK once the command completes. Sending the command requires the
 * reporting.reports.create permission.
 */
using MediatR;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Obbenix.Fa.BuildingBlocks.Application.Authorization;
using Obbenix.Fa.BuildingBlocks.Application.Exceptions;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.BuildingBlocks.Application.Localization;
using Obbenix.Reporting.Application.Common.Helpers;
using Obbenix.Reporting.Application.Common.Interfaces.MasterDb;
using Obbenix.Reporting.Application.Common;
using Obbenix.Reporting.Application.Contracts;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects;
using Obbenix.Reporting.Application.Features.ExportImport.Helper;
using Obbenix.Reporting.Application.Infrastructure.Persistence.MasterDb;
using Obbenix.Reporting.Application.Resources;
using System.Text.Json;

namespace Obbenix.Reporting.Application.Features.ExportImport;
[RequirePermission("reporting.reports.create")]
public record ImportDefaultReportsCommand(Stream DataStream) : CommandBase<Unit>;

public class ImportDefaultReportsController : ApiControllerBase
{
    [Authorize(Policy = "AdminOnly")]
    [ApiExplorerSettings(GroupName = "Reports")]
    [HttpPost("/api/finance/v1/reporting/reports/defaults/migration-data")]
    public async Task<ActionResult> ImportDefaultData(IFormFile formFile, CancellationToken token)
    {
        // Through await using, the upload stream stays open until Module.Send returns and is
        // disposed afterwards.
        await using var stream = formFile.OpenReadStream();

        await Module.Send(new ImportDefaultReportsCommand(stream), token);
        return Ok();
    }
}
