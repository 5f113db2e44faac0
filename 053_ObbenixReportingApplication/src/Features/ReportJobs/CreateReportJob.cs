/*
 * Creates a report job for a tenant. The command carries the caller's tenant Guid and localized
 * texts, and the validator requires the id, subtitle and description. The handler maps the tenant
 * to its internal id and settles a title that is unique among that tenant's existing titles. It
 * then builds the ReportJob with that title and adds it to the context.
 */
namespace Obbenix.Reporting.Application.Features.ReportJobs;

using FluentValidation;
using MediatR;
using Obbenix.Fa.BuildingBlocks.Application.Localization;
using Obbenix.Fa.BuildingBlocks.Application.Localization.Extentions;
using Obbenix.Fa.BuildingBlocks.Application.Services.UniqueNameService;
using Obbenix.Reporting.Application.Domain.Common.ValueObjects;
using Obbenix.Reporting.Application.Domain.ReportJobs;
using Obbenix.Reporting.Application.Domain.ReportJobs.ValueObjects;
using Obbenix.Reporting.Application.Resources;
using Microsoft.EntityFrameworkCore;
using Obbenix.Reporting.Application.Contracts;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Reporting.Application.Infrastructure.Persistence.TenantDb;
using Obbenix.Fa.BuildingBlocks.Application.Authorization;

[RequirePermission("reporting.reportjobs.create")]
public record CreateReportJobCommand(
    Guid TenantId,
    Guid ReportJobId,
    LocalizedStringDto Title,
    LocalizedStringDto SubTitle,
    LocalizedStringDto Description,
    LocalizedStringDto Category) : TenantCommandBase(TenantId);

public sealed class CreateReportJobValidator : AbstractValidator<CreateReportJobCommand>
{
    public CreateReportJobValidator()
    {
        RuleFor(x => x.ReportJobId).NotEmpty().WithMessage("ReportJobId is required");
        // Title and Category get no rule here: an empty or null Title is replaced by a generated
        // name in GetNewTitle, and a null Category becomes LocalizedString.Empty.
        RuleFor(x => x.SubTitle).NotEmpty().WithMessage("SubTitle is required");
        RuleFor(x => x.Description).NotEmpty().WithMessage("Description is required");
    }
}

internal sealed class CreateReportJobCommandHandler
    (
    TenantReportingDbContext context,
    ILocalizedUniqueNameService localizedUniqueNameService,
    ITenantDbRegistry tenantDbRegistry)
    : IRequestHandler<CreateReportJobCommand, Unit>
{
    private readonly TenantReportingDbContext _context = context;
    private readonly ILocalizedUniqueNameService _localizedUniqueNameService = localizedUniqueNameService;
    private readonly ITenantDbRegistry _tenantDbRegistry = tenantDbRegistry;

    private const string ReportJobText = "New_report_job";

    public async Task<Unit> Handle(CreateReportJobCommand request, CancellationToken cancellationToken)
    {
        // The command's TenantId is resolved through the registry to the internal id, which is the
        // id stored on report jobs and the one the title lookup filters on.
        var internalTenantId = _tenantDbRegistry.GetTenantRegistration(request.TenantId).Identity.InternalId;
        var tenantId = TenantId.Of(internalTenantId);

        var title = await GetNewTitle(request.Title, tenantId, cancellationToken);

        var reportJob = ReportJob.Create(
            ReportJobId.Of(request.ReportJobId),
            tenantId,
            title,
            LocalizedString.Of(request.SubTitle),
            LocalizedString.Of(request.Description),
            request.Category is null ? LocalizedString.Empty : LocalizedString.Of(request.Category));

        await _context.ReportJobs.AddAsync(reportJob, cancellationToken);

        return Unit.Value;
    }

    private async Task<LocalizedString> GetNewTitle(LocalizedStringDto title, TenantId tenantId, CancellationToken cancellationToken)
    {
        // All existing titles of this tenant are read once and used by both branches, so
        // uniqueness is judged only within the tenant, not across tenants.
        var languageNames = await _context.ReportJobs.Where(rj => rj.TenantId == tenantId).Select(rj => rj.Title).ToListAsync(cancellationToken);
        LocalizedString localizedTitle;
        // A null Title and one equal to LocalizedStringDto.Empty are treated alike: the
        // New_report_job resource text is localized and the service picks the next free name with
        // the default suffix. A supplied title is kept as given and only checked against the
        // existing names.
        if (title is null || title == LocalizedStringDto.Empty)
        {
            var reportJobText = ReportJobText.GetLocalizedStringFromResource(Localization.ResourceManager);
            localizedTitle = _localizedUniqueNameService.GetNextLocalizedUniqueName(reportJobText, SuffixKey.DefaultSuffix, languageNames);
        }
        else
        {
            localizedTitle = LocalizedString.Of(title);
            _localizedUniqueNameService.CheckUniquenessLocalizedName(localizedTitle, languageNames);
        }
        return localizedTitle;
    }
}

public record CreateReportJobDto(Guid Id, LocalizedStringDto Title, LocalizedStringDto SubTitle, LocalizedStringDto Description, LocalizedStringDto Category);
