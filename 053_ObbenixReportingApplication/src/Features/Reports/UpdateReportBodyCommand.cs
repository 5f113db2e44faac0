/*
 * Replaces the stored body bytes of an existing report with the content of an uploaded stream. The
 * validator checks only that the report id is non-empty. The handler buffers the stream, loads the
 * report, checks the caller's report designer license, and then either updates the report's body
 * entity or adds a new one. The handler itself never saves changes, so the add or update is
 * written only when the context is saved later.
 */
using Microsoft.Extensions.Localization;

namespace Obbenix.Reporting.Application.Features.Reports;

[RequirePermission("reporting.reports.design")]
public record UpdateReportBodyCommand(Guid ReportId, System.IO.Stream Body) : CommandBase<Unit>
{
}

public sealed class UpdateReportBodyCommandValidator : AbstractValidator<UpdateReportBodyCommand>
{
    public UpdateReportBodyCommandValidator(IStringLocalizer<UpdateReportBodyCommandValidator> localizer)
    {
        RuleFor(x => x.ReportId).NotEmpty().WithMessage(x => localizer["ReportId is required"]);
    }
}

internal sealed class UpdateReportBodyCommandHandler(
        ReportingDbContext context,
        IExecutionContextAccessor executionContextAccessor,
        ILicenseService licenseService) : IRequestHandler<UpdateReportBodyCommand, Unit>
{
    private readonly ReportingDbContext _context = context;

    public async Task<Unit> Handle(UpdateReportBodyCommand request, CancellationToken cancellationToken)
    {
        using var sr = new StreamReader(request.Body);
        using var ms = new MemoryStream();
        // The whole stream is read into memory before any lookup, so the upload is consumed even
        // when the report is missing or the license check fails.
        await request.Body.CopyToAsync(ms, cancellationToken);
        var body = ReportBodyData.Of(ms.ToArray());

        var reportId = ReportId.Of(request.ReportId);

        var report = await _context.Reports.FirstOrDefaultAsync(x => x.Id == reportId, cancellationToken);
        if (report == null)
            throw new NotFoundException($"Can't find report with id {request.ReportId}");

        if (!licenseService.IsReportDesignerLicensed(executionContextAccessor.UserId))
        {
            throw new ObbenixBaseException(Localization.Report_designer_not_licensed);
        }

        // Because this flag is true, the default-report check below cannot throw.
        var canEditDefaultReports = true;
        if (report.IsDefault.Value && !canEditDefaultReports)
        {
            throw ForbiddenException.Forbid(executionContextAccessor);
        }

        // SingleOrDefaultAsync throws if more than one body row exists for the report, so exactly
        // one body per report is assumed.
        var reportBody = await _context.ReportBodies.SingleOrDefaultAsync(rb => rb.ReportId == reportId, cancellationToken);
        if (reportBody == null)
        {
            //this case should never happen, but having it protects us against misalignment
            reportBody = ReportBody.Create(body, ReportId.Of(request.ReportId));
            // AddAsync only tracks the new entity, and the row is inserted when the context is
            // saved.
            await _context.ReportBodies.AddAsync(reportBody, cancellationToken);
        }
        else
        {
            reportBody.UpdateData(body);
        }

        return Unit.Value;
    }
}
