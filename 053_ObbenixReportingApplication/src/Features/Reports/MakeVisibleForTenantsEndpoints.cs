/*
 * Guards with a permission attribute a command that sets which tenants can see a report. The
 * validator requires only a non-empty report id. The handler loads the report, throws
 * NotFoundException if it is missing, and then passes the tenant ids, together with the report's
 * serialized title, subtitle and description, to a visibility event scheduler. The handler writes
 * nothing to the database context, so the scheduler call is its only effect.
 */
using FluentValidation;
using MediatR;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;
using Obbenix.Fa.BuildingBlocks.Application.Authorization;
using Obbenix.Fa.BuildingBlocks.Application.Exceptions;
using Obbenix.Fa.BuildingBlocks.Application.Localization;
using Obbenix.Reporting.Application.Common;
using Obbenix.Reporting.Application.Common.Interfaces.MasterDb;
using Obbenix.Reporting.Application.Contracts;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects;
using Obbenix.Reporting.Application.Infrastructure.Persistence.MasterDb;

namespace Obbenix.Reporting.Application.Features.Reports;

#region Command

[RequirePermission("reporting.reports.assign")]
public record MakeVisibleForTenantsCommand(Guid ReportId, Guid[] TenantIds) : CommandBase<Unit>;

#endregion

#region Validator

public sealed class MakeVisibleForTenantsCommandValidator : AbstractValidator<MakeVisibleForTenantsCommand>
{
    public MakeVisibleForTenantsCommandValidator(IStringLocalizer<MakeVisibleForTenantsCommandValidator> localizer)
    {
        // Only ReportId is checked, so TenantIds reaches the scheduler as given, including an
        // empty array.
        RuleFor(x => x.ReportId)
            .NotEmpty().WithMessage(_ => localizer["ReportId is required"]);
    }
}

#endregion

#region CommandHandler

internal sealed class MakeVisibleForTenantsCommandHandler : IRequestHandler<MakeVisibleForTenantsCommand, Unit>
{
    private readonly ReportingDbContext _context;
    private readonly IReportVisibilityEventScheduler _scheduler;

    public MakeVisibleForTenantsCommandHandler(ReportingDbContext context, IReportVisibilityEventScheduler scheduler)
    {
        _context = context;
        _scheduler = scheduler;
    }

    public async Task<Unit> Handle(MakeVisibleForTenantsCommand request, CancellationToken cancellationToken)
    {
        // ReportId.Of wraps the raw Guid so that the query compares it with the entity's typed Id.
        var report = await _context.Reports.FirstOrDefaultAsync(x => x.Id == ReportId.Of(request.ReportId), cancellationToken);
        if (report == null)
            throw new NotFoundException($"Can't find report with id {request.ReportId}");

        // The localized texts are serialized to strings here, so the scheduler receives plain
        // values taken from the report as it is loaded now, not the entity itself.
        _scheduler.ScheduleReplace(
            request.ReportId,
            request.TenantIds,
            LocalizedStringSerializer.Serialize(report.Title),
            LocalizedStringSerializer.Serialize(report.SubTitle),
            LocalizedStringSerializer.Serialize(report.GetDescription()));

        return Unit.Value;
    }
}

#endregion
