/*
 * Renames one preset in a tenant's preset collection for a report. The report must exist in the
 * master database, and the new name must differ from every other preset name in that tenant's
 * collection for the report. The collection is then reloaded with its preset values and renamed
 * through the aggregate's RenamePreset. The handler does not call SaveChanges itself.
 */
using MediatR;
using Microsoft.EntityFrameworkCore;
using Obbenix.Fa.BuildingBlocks.Application.Exceptions;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.BuildingBlocks.Application.Localization;
using Obbenix.Reporting.Application.Domain.Common.ValueObjects;
using Obbenix.Reporting.Application.Domain.Presets;
using Obbenix.Reporting.Application.Domain.Presets.ValueObjects;
using Obbenix.Reporting.Application.Domain.Reports;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects;
using Obbenix.Reporting.Application.EventLog.Events;
using Obbenix.Reporting.Application.Infrastructure.Persistence.MasterDb;
using Obbenix.Reporting.Application.Infrastructure.Persistence.TenantDb;
using System.Text.Json;
using Obbenix.Fa.BuildingBlocks.Application.Services.UniqueNameService;

namespace Obbenix.Reporting.Application.Features.Presets;
internal sealed class RenameReportPresetCommandHandler(
    TenantReportingDbContext context,
    ReportingDbContext masterContext,
    ITenantDbRegistry tenantDbRegistry,
    ILocalizedUniqueNameService localizedUniqueNameService
    ) : IRequestHandler<RenameReportPresetCommand, Unit>
{
    public async Task<Unit> Handle(RenameReportPresetCommand request, CancellationToken cancellationToken)
    {
        // The tenant comes from the registry entry for the request's tenant id, not from an
        // ambient tenant context.
        var tenantId = TenantId.Of(tenantDbRegistry.GetTenantRegistration(request.TenantId).Identity.InternalId);
        var reportId = ReportId.Of(request.ReportId);


        // This only checks that the report exists. A missing report throws NotFoundException
        // before any tenant data is queried.
        var report = await masterContext.Reports.AnyAsync(x => x.Id == reportId, cancellationToken: cancellationToken);
        if (!report)
        {
            throw new NotFoundException($"Report with id = {request.ReportId} not found!");
        }
     

        var existingReportTenantPreset = await context.ReportPresetsCollection
            .Include("_presets")
            .SingleOrDefaultAsync(x => x.ReportId == reportId
                                       && x.TenantId == tenantId,
                                        cancellationToken);

        // The preset being renamed is left out, so keeping its current name is not a duplicate.
        // With no collection this is null.
        var presetsNames = existingReportTenantPreset?.Presets
            .Where(p => p.PresetId != PresetId.Of(request.PresetId))
            .Select(p => p.Name).ToList();

        // A null name list becomes empty, so any name passes when the tenant has no presets for
        // this report.
        localizedUniqueNameService.CheckUniquenessLocalizedName(LocalizedString.Of(request.NewName), presetsNames ?? []);


        // This query also includes preset values, so the aggregate is fully loaded before the
        // rename. A missing collection throws NotFoundException.
        var reportTenantPreset = await context.ReportPresetsCollection
            .Include("_presets")
            .Include("_presets._presetValues")
            .SingleOrDefaultAsync(x => x.ReportId == reportId
                                   && x.TenantId == tenantId,
                                    cancellationToken);


        (reportTenantPreset ?? throw new NotFoundException($"Can't find reportTenantPreset with id {request.ReportId}"))
            .RenamePreset(PresetId.Of(request.PresetId), LocalizedString.Of(request.NewName));


        return Unit.Value;
    }
}
