/*
 * Imports custom reports from an uploaded file. The handler first requires a report designer
 * licence for the calling user, then reads the stream into a custom-reports DTO through
 * ReportsDtoHelpers. ImportService.ImportCustomReports writes the reports and returns their ids.
 * In a tenant context, each imported report is scheduled for assignment to the current tenant. Its
 * title, subtitle and description are serialized from the tracked report entity.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using MediatR;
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

namespace Obbenix.Reporting.Application.Features.ExportImport;

/// <summary>
/// Callers need the reporting.reports.create permission on top of the AdminOnly policy on the
/// endpoint.
/// </summary>
[RequirePermission("reporting.reports.create")]
public record ImportCustomReportsCommand(Stream DataStream) : CommandBase<Unit>;

public class ImportCustomReportsController : ApiControllerBase
{
    [Authorize(Policy = "AdminOnly")]
    [ApiExplorerSettings(GroupName = "Reports")]
    [HttpPost("/api/finance/v1/reporting/reports/migration-data/custom")]
    public async Task<ActionResult> ImportCustomData(IFormFile formFile, CancellationToken token)
    {
        // Disposing the stream is delayed by await using until the command has been handled, so
        // the import reads an open upload.
        await using var stream = formFile.OpenReadStream();

        await Module.Send(new ImportCustomReportsCommand(stream), token);
        return Ok();
    }
}

internal sealed class ImportCustomReportsHandler : IRequestHandler<ImportCustomReportsCommand, Unit>
{
    private readonly ReportingDbContext _context;
    private readonly IExecutionContextAccessor _executionContextAccessor;
    private readonly ILicenseService _licenseService;
    private readonly IReportVisibilityEventScheduler _scheduler;

    public ImportCustomReportsHandler(
        ReportingDbContext context,
        IExecutionContextAccessor executionContextAccessor,
        ILicenseService licenseService,
        IReportVisibilityEventScheduler scheduler)
    {
        _context = context;
        _executionContextAccessor = executionContextAccessor;
        _licenseService = licenseService;
        _scheduler = scheduler;
    }

    public async Task<Unit> Handle(ImportCustomReportsCommand request, CancellationToken cancellationToken)
    {
        // The licence check comes before the stream is read, so an unlicensed user causes no
        // parsing and no writes.
        if (!_licenseService.IsReportDesignerLicensed(_executionContextAccessor.UserId))
        {
            throw new ObbenixBaseException(Localization.Report_designer_not_licensed);
        }

        var dto = ReportsDtoHelpers.ReadCustomReportsDto(request.DataStream);
        // The returned ids are the reports written by this import. They drive the visibility
        // scheduling below.
        var importedIds = await ImportService.ImportCustomReports(dto, _context, cancellationToken);

        if (_executionContextAccessor.IsTenantContext)
        {
            foreach (var reportId in importedIds)
            {
                // The report is looked up only among entities tracked by this DbContext, without a
                // database query. It is null when the import did not leave that report tracked.
                var report = _context.Reports.Local.FirstOrDefault(r =>
                    r.Id == ReportId.Of(reportId));

                // Each report is assigned only to the current tenant. Localized titles and
                // descriptions are serialized to strings through LocalizedStringSerializer, and
                // empty strings are sent when the report was not found.
                _scheduler.ScheduleAssignment(
                    reportId,
                    [_executionContextAccessor.TenantId],
                    report is null ? string.Empty : LocalizedStringSerializer.Serialize(report.Title),
                    report is null ? string.Empty : LocalizedStringSerializer.Serialize(report.SubTitle),
                    report is null ? string.Empty : LocalizedStringSerializer.Serialize(report.GetDescription()));
            }
        }

        return Unit.Value;
    }
}
