/*
 * Copies an existing report and its body under an id the caller supplies, after the validator
 * rejects empty ids. The handler loads the source report and body, throwing NotFoundException if
 * either is missing. It then builds a title that no existing report uses, from the source title
 * and a localized copy suffix. The two clones go into the context, and tenant callers also get a
 * visibility assignment scheduled for the clone.
 */
using System.Runtime.CompilerServices;
using FluentValidation;
using MediatR;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;
using Obbenix.Fa.BuildingBlocks.Application.Authorization;
using Obbenix.Fa.BuildingBlocks.Application.Exceptions;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.BuildingBlocks.Application.Localization;
using Obbenix.Fa.BuildingBlocks.Application.Localization.Extentions;
using Obbenix.Fa.BuildingBlocks.Application.Services.UniqueNameService;
using Obbenix.Reporting.Application.Common.Interfaces.MasterDb;
using Obbenix.Reporting.Application.Contracts;
using Obbenix.Reporting.Application.Domain.Reports;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects;
using Obbenix.Reporting.Application.Infrastructure.Persistence.MasterDb;

namespace Obbenix.Reporting.Application.Features.Reports;

[RequirePermission("reporting.reports.clone")]
public record CloneReportCommand(Guid SourceReportId, Guid ClonedReportId) : CommandBase<Unit>;

public sealed class CloneReportCommandValidator : AbstractValidator<CloneReportCommand>
{
    public CloneReportCommandValidator(IStringLocalizer<CloneReportCommandValidator> localizer)
    {
        // NotEmpty rejects Guid.Empty, so neither id may be the default Guid.
        RuleFor(v => v.SourceReportId).NotEmpty().WithMessage(x => localizer["SourceReportId is required"]);
        RuleFor(v => v.ClonedReportId).NotEmpty().WithMessage(x => localizer["ClonedReportId is required"]);
    }
}

public sealed class CloneReportCommandHandler(ReportingDbContext context,
    IExecutionContextAccessor executionContextAccessor,
    IStringLocalizer<CloneReportCommand> localizer,
    ILocalizedUniqueNameService localizedUniqueNameService,
    IReportVisibilityEventScheduler scheduler) : IRequestHandler<CloneReportCommand, Unit>
{
    /// <summary>
    /// This is a resource key, not the literal suffix text; the localized value is looked up before
    /// it is used in the new title.
    /// </summary>
    private const string Copy = "_Copy";

    public async Task<Unit> Handle(CloneReportCommand command, CancellationToken cancellationToken)
    {
        var clonedReportId = ReportId.Of(command.ClonedReportId);
        var sourceReportId = ReportId.Of(command.SourceReportId);

        var report = await context.Reports.FirstOrDefaultAsync(x => x.Id == sourceReportId, cancellationToken);
        if (report is null)
        {
            throw new NotFoundException($"Can't find report with id {sourceReportId.Value}");
        }

        // The body is looked up by its report id, so the not-found message below quotes the report
        // id too.
        var reportBody = await context.ReportBodies.FirstOrDefaultAsync(x => x.ReportId == sourceReportId, cancellationToken);

        if (reportBody is null)
        {
            throw new NotFoundException($"Can't find reportBody with id {sourceReportId.Value}");
        }

        // Every report title is loaded so the unique-name service can check the new title against
        // all of them.
        var allReportTitles = await context.Reports.Select(r => r.Title).ToListAsync(cancellationToken);

        var suffix = LocalizedStringExtention.GetLocalizedStringFromResource(Copy, Resources.Localization.ResourceManager);

        var uniqueTitle = localizedUniqueNameService.GetNextLocalizedUniqueName(report.Title, SuffixKey.DefaultSuffix, allReportTitles, suffix);

        var clonedReport = report.Clone(clonedReportId, uniqueTitle);
        var clonedReportBody = reportBody.Clone(clonedReportId, sourceReportId);

        // Only tenant callers get the clone assigned, and only to their own tenant; the scheduled
        // title is the new unique one, while the subtitle and description come from the source
        // report.
        if (executionContextAccessor.IsTenantContext)
        {
            scheduler.ScheduleAssignment(
                reportId: command.ClonedReportId,
                assignedTenantIds: [executionContextAccessor.TenantId],
                title: LocalizedStringSerializer.Serialize(uniqueTitle),
                subTitle: LocalizedStringSerializer.Serialize(report.SubTitle),
                description: LocalizedStringSerializer.Serialize((report.GetDescription())));
        }

        // Both entities are only added here and nothing in this handler calls SaveChanges, so they
        // are stored only if the context is saved after the handler returns.
        context.Reports.Add(clonedReport);
        context.ReportBodies.Add(clonedReportBody);

        return Unit.Value;
    }
}
