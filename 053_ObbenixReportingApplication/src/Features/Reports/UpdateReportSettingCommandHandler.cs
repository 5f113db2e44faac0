/*
 * Updates the title, subtitle, description and category of an existing report. Three checks come
 * first, in order: the report must exist, the calling user must hold a report designer license,
 * and a default report may be edited only by an admin or by a user whose group has no
 * hidden-report entry for it. The report is loaded with tracking, and the changes are made through
 * the entity's Rename and ChangeCategory methods.
 */
using MediatR;
using Microsoft.EntityFrameworkCore;
using Obbenix.Fa.BuildingBlocks.Application;
using Obbenix.Fa.BuildingBlocks.Application.Exceptions;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.BuildingBlocks.Application.Localization;
using Obbenix.Reporting.Application.Common.Helpers;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects;
using Obbenix.Reporting.Application.Infrastructure.Persistence.MasterDb;
using Obbenix.Reporting.Application.Resources;

namespace Obbenix.Reporting.Application.Features.Reports;

internal sealed class UpdateReportSettingCommandHandler : IRequestHandler<UpdateReportSettingsCommand, Unit>
{
    private readonly ReportingDbContext _context;
    private readonly IExecutionContextAccessor _executionContextAccessor;
    private readonly ILicenseService _licenseService;

    public UpdateReportSettingCommandHandler(
        ReportingDbContext context,
        IExecutionContextAccessor executionContextAccessor,
        ILicenseService licenseService)
    {
        _context = context;
        _executionContextAccessor = executionContextAccessor;
        _licenseService = licenseService;
    }

    public async Task<Unit> Handle(UpdateReportSettingsCommand request, CancellationToken cancellationToken)
    {
        // The report is loaded tracked because it is modified below.
        var report = await _context.Reports
           .FirstOrDefaultAsync(x => x.Id == ReportId.Of(request.ReportId), cancellationToken);
        if (report == null)
            throw new NotFoundException($"Can't find report with id {request.ReportId}");

        // The license is checked by user id after the existence check, so an unknown report yields
        // NotFound even for an unlicensed user.
        if (!_licenseService.IsReportDesignerLicensed(_executionContextAccessor.UserId))
            throw new ObbenixBaseException(Localization.Report_designer_not_licensed);

        // The hidden-report lookup uses the current user's group key plus the report id, so only
        // the caller's own group matters.
        var groupKey = GroupVisibilityFilter.CurrentUserGroupKey(_executionContextAccessor);
        var reportId = ReportId.Of(request.ReportId);
        var ugReportExists = await _context.UserGroupHiddenReports
            .AnyAsync(x => x.UserGroupKey == groupKey && x.ReportId == reportId, cancellationToken);

        // For example, a non-admin whose group has hidden this report gets editAllowed false,
        // which throws Forbidden for a default report. A non-default report is still updated.
        // Admins are never blocked by this check.
        bool editAllowed = _executionContextAccessor.IsAdmin || !ugReportExists;
        if (report.IsDefault.Value && !editAllowed)
            throw ForbiddenException.Forbid(_executionContextAccessor);

        // All three texts are replaced together from the request values.
        report.Rename(
            LocalizedString.Of(request.Title),
            LocalizedString.Of(request.SubTitle),
            LocalizedString.Of(request.Description)
        );
        report.ChangeCategory(LocalizedString.Of(request.Category));

        return Unit.Value;
    }
}
