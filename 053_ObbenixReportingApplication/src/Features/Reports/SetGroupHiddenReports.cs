/*
 * Lets an admin replace the set of reports hidden from a user group. The controller combines the
 * route key and the posted ids into a command, and the validator requires a group key. The handler
 * compares the group's stored hidden-report rows with the requested ids. It removes rows that are
 * no longer wanted and adds only the missing ones.
 */
using FluentValidation;
using MediatR;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;
using Obbenix.Reporting.Application.Common;
using Obbenix.Reporting.Application.Contracts;
using Obbenix.Reporting.Application.Domain.Common.ValueObjects;
using Obbenix.Reporting.Application.Domain.Reports;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects;
using Obbenix.Reporting.Application.Infrastructure.Persistence.MasterDb;

namespace Obbenix.Reporting.Application.Features.Reports;

public record SetGroupHiddenReportsCommand(
    string UserGroupKey,
    Guid[] HiddenReportIds) : CommandBase<Unit>;

public sealed class SetGroupHiddenReportsValidator : AbstractValidator<SetGroupHiddenReportsCommand>
{
    public SetGroupHiddenReportsValidator(IStringLocalizer<SetGroupHiddenReportsValidator> localizer)
    {
        // Only the key is checked, so an empty HiddenReportIds array is valid and clears the
        // group's hidden list.
        RuleFor(x => x.UserGroupKey)
            .NotEmpty()
            .WithMessage(_ => localizer["UserGroupKey is required"]);
    }
}

public class SetGroupHiddenReportsController : ApiControllerBase
{
    [Authorize(Policy = "AdminOnly")]
    [ApiExplorerSettings(GroupName = "Reports")]
    [HttpPost("/api/finance/v1/reporting/reports/group-visibility/{userGroupKey}")]
    public async Task<ActionResult> Set(string userGroupKey, GroupHiddenReportsDto dto, CancellationToken cancellationToken)
    {
        await Module.Send(new SetGroupHiddenReportsCommand(userGroupKey, dto.HiddenReportIds), cancellationToken);
        return Ok();
    }
}

public record GroupHiddenReportsDto(Guid[] HiddenReportIds);

internal sealed class SetGroupHiddenReportsCommandHandler
    : IRequestHandler<SetGroupHiddenReportsCommand, Unit>
{
private readonly ReportingDbContext _context;

    public SetGroupHiddenReportsCommandHandler(ReportingDbContext context)
    {
        _context = context;
    }

    public async Task<Unit> Handle(SetGroupHiddenReportsCommand request, CancellationToken cancellationToken)
    {
        var groupKey = UserGroupKey.Of(request.UserGroupKey);

        // The set collapses duplicate ids, so a request of [A, A, B] gives two rows.
        var desired = request.HiddenReportIds
            .Select(id => ReportId.Of(id))
            .ToHashSet();

        var existing = await _context.UserGroupHiddenReports
            .Where(x => x.UserGroupKey == groupKey)
            .ToListAsync(cancellationToken);

        // Example: stored {A, B} and requested {B, C}. A is removed, B is left alone and C is
        // added. An empty request removes every row for the group.
        var toRemove = existing.Where(x => !desired.Contains(x.ReportId)).ToList();
        _context.UserGroupHiddenReports.RemoveRange(toRemove);

        var existingIds = existing.Select(x => x.ReportId).ToHashSet();
        // Ids already stored are skipped, which keeps one row per group and report. The query is
        // lazy and runs when AddRangeAsync enumerates it.
        var toAdd = desired
            .Where(id => !existingIds.Contains(id))
            .Select(id => UserGroupHiddenReport.Create(groupKey, id));
        // The handler does not save, so the removals and additions stay pending in the context.
        await _context.UserGroupHiddenReports.AddRangeAsync(toAdd, cancellationToken);

        return Unit.Value;
    }
}
