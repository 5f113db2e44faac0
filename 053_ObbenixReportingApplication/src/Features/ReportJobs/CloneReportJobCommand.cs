/*
 * Copies an existing report job, with its items, within one tenant and gives the copy a unique
 * title. The validator rejects an empty source or clone id. The handler then resolves the tenant's
 * internal id through the registry. It loads the source job, builds a title that no other job of
 * the tenant has, clones the job under the caller-supplied id and adds it to the context.
 */
using System.Text.Json.Serialization;
using FluentValidation;
using MediatR;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;
using Obbenix.Fa.BuildingBlocks.Application;
using Obbenix.Fa.BuildingBlocks.Application.Exceptions;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.BuildingBlocks.Application.Services.UniqueNameService;
using Obbenix.Reporting.Application.Contracts;
using Obbenix.Reporting.Application.Domain.ReportJobs.ValueObjects;
using Obbenix.Reporting.Application.Infrastructure.Persistence.TenantDb;
using Obbenix.Fa.BuildingBlocks.Application.Authorization;
using Obbenix.Fa.BuildingBlocks.Application.Localization.Extentions;
using Obbenix.Reporting.Application.Domain.Common.ValueObjects;
using Obbenix.Reporting.Application.Resources;
using LocalizedString = Obbenix.Fa.BuildingBlocks.Application.Localization.LocalizedString;

namespace Obbenix.Reporting.Application.Features.ReportJobs;

public record CloneReportJobDto(Guid CloneReportJobId);

[RequirePermission("reporting.reportjobs.duplicate")]
public record CloneReportJobCommand(Guid TenantId, Guid SourceReportJobId, Guid CloneReportJobId) : TenantCommandBase(TenantId);

public sealed class CloneReportJobCommandValidator : AbstractValidator<CloneReportJobCommand>
{
    public CloneReportJobCommandValidator(IStringLocalizer<CloneReportJobCommandValidator> localizer)
    {
        RuleFor(v => v.SourceReportJobId).NotEmpty().WithMessage(x => localizer["SourceReportJobId is required"]);
        RuleFor(v => v.CloneReportJobId).NotEmpty().WithMessage(x => localizer["CloneReportJobId is required"]);
    }
}

public sealed class CloneReportJobCommandHandler : IRequestHandler<CloneReportJobCommand, Unit>
{
    private readonly TenantReportingDbContext _context;
    private readonly ILocalizedUniqueNameService _localizedUniqueNameService;
    private readonly ITenantDbRegistry _tenantDbRegistry;


    /// <summary>
    /// Resource key, not literal text: it is looked up in the localization resources to get the
    /// copy marker for each language.
    /// </summary>
    private const string Copy = "_Copy";

    public CloneReportJobCommandHandler(TenantReportingDbContext context, ILocalizedUniqueNameService localizedUniqueNameService,
        ITenantDbRegistry tenantDbRegistry)
    {
        _context = context;
        _localizedUniqueNameService = localizedUniqueNameService;
        _tenantDbRegistry = tenantDbRegistry;
    }

    public async Task<Unit> Handle(CloneReportJobCommand command, CancellationToken cancellationToken)
    {
        // Both queries below filter on this registry-derived internal id rather than on the
        // command's TenantId, so the source lookup and the name scan stay inside that tenant.
        var internalId = _tenantDbRegistry.GetTenantRegistration(command.TenantId)!.Identity.InternalId;
        var tenantId = TenantId.Of(internalId);

        // The item collection is loaded by its field name, "_items", so the items are in memory
        // when Clone runs.
        var sourceReportJob = await _context.ReportJobs
            .Include("_items")
            .FirstOrDefaultAsync(x => x.Id == ReportJobId.Of(command.SourceReportJobId) && x.TenantId == tenantId, cancellationToken);

        // The filter checks both id and tenant, so a job owned by another tenant is reported the
        // same way as a missing one.
        if (sourceReportJob == null) throw new NotFoundException($"Can't find report with id {command.SourceReportJobId}");

        var title = await GetNewTitle(sourceReportJob.Title, tenantId, cancellationToken);
        var toBeCloned =
            sourceReportJob.Clone(ReportJobId.Of(command.CloneReportJobId), title);

        // AddAsync only stages the clone in the context; this handler does not call SaveChanges.
        await _context.ReportJobs.AddAsync(toBeCloned, cancellationToken);

        return Unit.Value;
    }

    private async Task<LocalizedString> GetNewTitle(LocalizedString currentTitle, TenantId tenantId, CancellationToken cancellation)
    {
        // Loads every title of the tenant, the source's included, so the naming service can pick a
        // suffix that collides with none of them.
        var currentNames = await _context.ReportJobs
            .Where(x => x.TenantId == tenantId).Select(rj => rj.Title)
            .ToListAsync(cancellation);

        var copy = LocalizedStringExtention.GetLocalizedStringFromResource(Copy, Localization.ResourceManager);
        return _localizedUniqueNameService.GetNextLocalizedUniqueName(currentTitle, SuffixKey.DefaultSuffix, currentNames, copy);
    }
}
