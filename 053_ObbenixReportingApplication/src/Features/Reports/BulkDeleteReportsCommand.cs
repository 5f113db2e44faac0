/*
 * Validates and handles a request to delete a batch of reports together with their stored bodies.
 * The validator rejects a missing or empty id array. The handler turns the raw Guids into ReportId
 * values and loads the matching reports. It refuses the whole batch if any of them is a default
 * report, then loads the bodies keyed by the same ids and marks both sets as deleted. The handler
 * does not call SaveChanges itself, so the removals are only tracked on the context when it
 * returns.
 */
using FluentValidation;
using MediatR;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using Obbenix.Fa.BuildingBlocks.Application.Exceptions;
using Obbenix.Fa.BuildingBlocks.Presets;
using Obbenix.Reporting.Application.Common;
using Obbenix.Reporting.Application.Contracts;
using Obbenix.Reporting.Application.Domain.Reports;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects;
using Obbenix.Reporting.Application.Features.Presets;
using Obbenix.Reporting.Application.Infrastructure.Persistence.MasterDb;

namespace Obbenix.Reporting.Application.Features.Reports;

public record BulkDeleteReportsCommand(Guid[] ReportIds) : CommandBase<Unit>;

public sealed class BulkDeleteReportsCommandValidator : AbstractValidator<BulkDeleteReportsCommand>
{
    public BulkDeleteReportsCommandValidator(IStringLocalizer<BulkDeleteReportsCommandValidator> localizer)
    {
        // For an array, NotEmpty fails on both null and zero length. Ids that match no stored
        // report pass validation and are simply not found by the handler.
        RuleFor(x => x.ReportIds)
            .NotEmpty().WithMessage(x => localizer["ReportIds are required"]);
    }
}

internal sealed class BulkDeleteReportsCommandHandler : IRequestHandler<BulkDeleteReportsCommand, Unit>
{
    private ReportingDbContext _context;

    public BulkDeleteReportsCommandHandler(ReportingDbContext context)
    {
        _context = context;
    }

    public async Task<Unit> Handle(BulkDeleteReportsCommand request, CancellationToken cancellationToken)
    {
        // The ids are converted to ReportId so that Contains compares against the entity's
        // strongly typed key, both for reports and for report bodies.
        var ids = request.ReportIds.Select(id => ReportId.Of(id)).ToList();
        
        var reports = await _context.Reports
            .Where(x => ids.Contains(x.Id))
            .ToListAsync(cancellationToken);

        // The check runs before anything is removed, so one default report in the batch throws and
        // leaves every report in the batch untouched.
        if (reports.Any(r => r.IsDefault.Value))
        {
            throw new DefaultReportsCannotBeDeletedException("Default reports cannot be deleted.");
        }

        var reportBodies = await _context.ReportBodies
            .Where(b => ids.Contains(b.ReportId))
            .ToListAsync(cancellationToken);

        foreach (var report in reports)
        {
            // Each report's own Remove runs before the entity is handed to RemoveRange.
            report.Remove();
        }

        _context.Reports.RemoveRange(reports);
        // Bodies are matched by ReportId and removed explicitly alongside their reports.
        _context.ReportBodies.RemoveRange(reportBodies);

        return Unit.Value;
    }
}
