/*
 * Turns a create-report command into a new report and an empty report body, both added to the
 * reporting context. For a non-default report created under a tenant, it also schedules a
 * visibility assignment for that tenant. Raw command values are first wrapped in domain value
 * objects. The same title, subtitle and description objects are then serialized and passed to the
 * scheduler.
 */
using MediatR;
using Obbenix.Fa.BuildingBlocks.Application;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.BuildingBlocks.Application.Localization;
using Obbenix.Reporting.Application.Common.Interfaces.MasterDb;
using Obbenix.Reporting.Application.Domain.Common.ValueObjects;
using Obbenix.Reporting.Application.Domain.Reports;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects;
using Obbenix.Reporting.Application.Infrastructure.Persistence.MasterDb;

namespace Obbenix.Reporting.Application.Features.Reports;

internal sealed class CreateReportCommandHandler : IRequestHandler<CreateReportCommand, Unit>
{
    private readonly ReportingDbContext _context;
    private readonly IExecutionContextAccessor _executionContextAccessor;
    private readonly IReportVisibilityEventScheduler _scheduler;

    public CreateReportCommandHandler(
        ReportingDbContext context,
        IExecutionContextAccessor executionContextAccessor,
        IReportVisibilityEventScheduler scheduler)
    {
        _context = context;
        _executionContextAccessor = executionContextAccessor;
        _scheduler = scheduler;
    }

    /// <summary>
    /// Runs synchronously and returns an already completed task. Entities are added to the context,
    /// but SaveChanges is not called in this method.
    /// </summary>
    public Task<Unit> Handle(CreateReportCommand request, CancellationToken cancellationToken)
    {
        var reportId = ReportId.Of(request.ReportId);
        // FromId resolves the numeric id to a ReportType. The validator's TryFromId rule is what
        // turns unknown ids into validation errors.
        var reportType = Enumeration<ReportType>.FromId(request.ReportType);
        var title = LocalizedString.Of(request.Title);
        var subTitle = LocalizedString.Of(request.SubTitle);
        var description = LocalizedString.Of(request.Description);
        var category = LocalizedString.Of(request.Category);
        var isDefault = IsDefault.Of(request.IsDefault);

        var report = Report.Create(reportId, reportType, title, subTitle, description, category, isDefault);
        _context.Reports.Add(report);

        // Each new report gets a body with the same id, which starts out empty.
        var reportBody = ReportBody.Empty(reportId);
        _context.ReportBodies.Add(reportBody);

        // Schedule visibility event for non-default reports in tenant context
        if (!request.IsDefault && _executionContextAccessor.IsTenantContext)
        {
            // The tenant id goes in a one-element collection expression, so only the tenant that
            // created the report is assigned.
            _scheduler.ScheduleAssignment(
                request.ReportId,
                [_executionContextAccessor.TenantId],
                LocalizedStringSerializer.Serialize(title),
                LocalizedStringSerializer.Serialize(subTitle),
                LocalizedStringSerializer.Serialize(description));
        }

        return Task.FromResult(Unit.Value);
    }
}
