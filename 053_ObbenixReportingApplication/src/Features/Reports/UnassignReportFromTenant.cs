/*
 * Checks that a report exists, then hands the unassignment of one tenant from that report to a
 * visibility event scheduler instead of changing any rows itself. The validator requires a
 * non-empty ReportId. The handler converts ReportId to its value object for the lookup and throws
 * NotFoundException when no report matches.
 */
using FluentValidation;
using MediatR;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using Obbenix.Reporting.Application.Common.Interfaces.MasterDb;
using Obbenix.Fa.BuildingBlocks.Application.Authorization;
using Obbenix.Fa.BuildingBlocks.Application.Exceptions;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Reporting.Application.Contracts;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects;
using Obbenix.Reporting.Application.Infrastructure.Persistence.MasterDb;
using Obbenix.Reporting.Application.Resources;

namespace Obbenix.Reporting.Application.Features.Reports;

public sealed class UnassignReportFromTenantCommandValidator
    : AbstractValidator<UnassignReportFromTenantCommand>
{
    public UnassignReportFromTenantCommandValidator(IStringLocalizer<UnassignReportFromTenantCommandValidator> localizer) =>
        RuleFor(x => x.ReportId)
            .NotEmpty()
            .WithMessage(_ => localizer["ReportId is required"]);
}

internal sealed class UnassignReportFromTenantCommandHandler : IRequestHandler<UnassignReportFromTenantCommand, Unit>
{
    private readonly ReportingDbContext _context;
    private readonly IReportVisibilityEventScheduler _scheduler;

    public UnassignReportFromTenantCommandHandler(ReportingDbContext context, IReportVisibilityEventScheduler scheduler)
    {
        _context = context;
        _scheduler = scheduler;
    }

    public async Task<Unit> Handle(UnassignReportFromTenantCommand request, CancellationToken cancellationToken)
    {
        // AnyAsync only tests for existence, so no report entity is loaded or tracked.
        var report = await _context.Reports.AnyAsync(x => x.Id == ReportId.Of(request.ReportId), cancellationToken);
        if (!report)
        {
            throw new NotFoundException($"Can't find report with id {request.ReportId}");
        }

        // The scheduler accepts a collection of tenants, so the single TenantId goes into a
        // one-element collection expression; this runs only after the existence check passes.
        _scheduler.ScheduleUnassignment(request.ReportId, [request.TenantId]);

        return Unit.Value;
    }
}
