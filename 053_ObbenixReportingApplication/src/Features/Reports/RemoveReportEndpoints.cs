/*
 * Removes a report. The command needs the delete permission and a non-empty id. The handler checks
 * that the report exists, that the calling user holds a report designer license and the
 * default-report rule, and then finds the matching body. It calls report.Remove() and marks both
 * entities for deletion. Two notification handlers turn report domain events into event log
 * entries: a removal records the report id, and a rename records the serialized title, subtitle
 * and description. Each entry gets a new Guid and the domain event's occurrence time.
 */
using FluentValidation;
using MediatR;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;
using Obbenix.Fa.BuildingBlocks.Application.Authorization;
using Obbenix.Fa.BuildingBlocks.Application.Exceptions;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.BuildingBlocks.Application.Localization;
using Obbenix.Reporting.Application.Common;
using Obbenix.Reporting.Application.Common.Interfaces.MasterDb;
using Obbenix.Reporting.Application.Contracts;
using Obbenix.Reporting.Application.Domain.Reports.DomainEvents;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects;
using Obbenix.Reporting.Application.EventLog.Events;
using Obbenix.Reporting.Application.Infrastructure.Persistence.MasterDb;
using Obbenix.Reporting.Application.Resources;

namespace Obbenix.Reporting.Application.Features.Reports;

#region Command

[RequirePermission("reporting.reports.delete")]
public record RemoveReportCommand(Guid ReportId) : CommandBase<Unit>;

#endregion

#region Validator

public sealed class RemoveReportCommandValidator : AbstractValidator<RemoveReportCommand>
{
    public RemoveReportCommandValidator(IStringLocalizer<RemoveReportCommandValidator> localizer)
    {
        RuleFor(v => v.ReportId)
            .NotEmpty().WithMessage(_ => localizer["ReportId is required"]);
    }
}

#endregion

#region CommandHandler

internal sealed class RemoveReportCommandHandler : IRequestHandler<RemoveReportCommand, Unit>
{
    private readonly ReportingDbContext _context;
    private readonly IExecutionContextAccessor _executionContextAccessor;
    private readonly ILicenseService _licenseService;

    public RemoveReportCommandHandler(ReportingDbContext context, IExecutionContextAccessor executionContextAccessor, ILicenseService licenseService)
    {
        _context = context;
        _executionContextAccessor = executionContextAccessor;
        _licenseService = licenseService;
    }

    public async Task<Unit> Handle(RemoveReportCommand request,
        CancellationToken cancellationToken)
    {
        // The typed id is built once and reused for both the report lookup and the body lookup.
        var reportId = ReportId.Of(request.ReportId);
        var report = await _context.Reports.FirstOrDefaultAsync(x => x.Id == reportId, cancellationToken);
        if (report == null)
            throw new NotFoundException($"Can't find report with id {request.ReportId}");

        // The license is checked for the user taken from the execution context. Because this check
        // comes after the lookup, a missing report fails as not-found before any license error.
        if (!_licenseService.IsReportDesignerLicensed(_executionContextAccessor.UserId))
            throw new ObbenixBaseException(Localization.Report_designer_not_licensed);

        var userIsMaintainer = true;
        // IsDefault!.Value throws InvalidOperationException when IsDefault is null.
        if (report.IsDefault!.Value && !userIsMaintainer)
            throw ForbiddenException.Forbid(_executionContextAccessor);

        // The body is found by its ReportId foreign key, so the not-found message quotes the
        // report id.
        var reportBody = await _context.ReportBodies.FirstOrDefaultAsync(x => x.ReportId == reportId, cancellationToken);
        if (reportBody == null)
            throw new NotFoundException($"Can't find reportBody with id {request.ReportId}");

        // The domain-side removal runs before the rows are marked deleted.
        report.Remove();

        // Both entities are only marked Deleted in the change tracker; no SaveChanges call is made
        // in this handler.
        _context.Reports.Remove(report);
        _context.ReportBodies.Remove(reportBody);

        return Unit.Value;
    }
}

internal sealed class ReportRemovedNotificationHandler : INotificationHandler<ReportRemovedDomainEvent>
{
    private readonly IEventLogAccessor _eventLogAccessor;

    public ReportRemovedNotificationHandler(IEventLogAccessor eventLogAccessor)
    {
        _eventLogAccessor = eventLogAccessor;
    }

    public Task Handle(ReportRemovedDomainEvent notification, CancellationToken cancellationToken)
    {
        // DateOccurred is copied from the domain event, so the log entry keeps the time the event
        // happened rather than the time it was handled.
        _eventLogAccessor.Add(new ReportRemovedEvent(Guid.NewGuid(), notification.DateOccurred, notification.ReportId.Value));
        return Task.CompletedTask;
    }
}

internal sealed class ReportRenamedNotificationHandler : INotificationHandler<ReportRenamedDomainEvent>
{
    private readonly IEventLogAccessor _eventLogAccessor;

    public ReportRenamedNotificationHandler(IEventLogAccessor eventLogAccessor)
    {
        _eventLogAccessor = eventLogAccessor;
    }

    public Task Handle(ReportRenamedDomainEvent notification, CancellationToken cancellationToken)
    {
        // The title, subtitle and description are serialized with the same
        // LocalizedStringSerializer that is used when scheduling visibility.
        _eventLogAccessor.Add(new ReportRenamedEvent(
            Guid.NewGuid(),
            notification.DateOccurred,
            notification.ReportId.Value,
            LocalizedStringSerializer.Serialize(notification.Title),
            LocalizedStringSerializer.Serialize(notification.SubTitle),
            LocalizedStringSerializer.Serialize(notification.Description)));
        return Task.CompletedTask;
    }
}

#endregion
