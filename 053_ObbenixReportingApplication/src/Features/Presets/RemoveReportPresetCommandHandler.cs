/*
 * Removes one preset from a tenant's preset collection for a report. The tenant id is mapped to
 * its internal id through the registry, and the report and preset ids are wrapped in typed values.
 * The report's existence is checked in the master database. The matching collection is then loaded
 * from the tenant database with its presets and their values, and asked to remove the preset. A
 * missing report or a missing collection raises NotFoundException.
 */
using MediatR;
using Microsoft.EntityFrameworkCore;
using Obbenix.Fa.BuildingBlocks.Application.Exceptions;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Reporting.Application.Domain.Common.ValueObjects;
using Obbenix.Reporting.Application.Domain.Presets.ValueObjects;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects;
using Obbenix.Reporting.Application.Infrastructure.Persistence.MasterDb;
using Obbenix.Reporting.Application.Infrastructure.Persistence.TenantDb;

namespace Obbenix.Reporting.Application.Features.Presets;
internal sealed class RemoveReportPresetCommandHandler : IRequestHandler<RemoveReportPresetCommand, Unit>
{
    private readonly TenantReportingDbContext _context;
    private readonly ReportingDbContext _masterContext;
    private readonly ITenantDbRegistry _tenantDbRegistry;

    public RemoveReportPresetCommandHandler(TenantReportingDbContext context, ReportingDbContext masterContext, ITenantDbRegistry tenantDbRegistry)
    {
        _context = context;
        _masterContext = masterContext;
        _tenantDbRegistry = tenantDbRegistry;
    }
    public async Task<Unit> Handle(RemoveReportPresetCommand request, CancellationToken cancellationToken)
    {
            // The registry turns the request's tenant id into the internal id that the collection
            // query below filters on.
            var tenantId = TenantId.Of(_tenantDbRegistry.GetTenantRegistration(request.TenantId).Identity.InternalId);
            var reportId = ReportId.Of(request.ReportId);
            var presetId = PresetId.Of(request.PresetId);

        // This check runs before the tenant query, so an unknown report fails as a missing report
        // rather than as a missing collection.
        var reportFound = await _masterContext.Reports.AnyAsync(x => x.Id == reportId, cancellationToken);
        if (!reportFound)
            throw new NotFoundException($"Report with id = {request.ReportId} not found!");

        // The string paths name private backing fields, so the presets and their values are
        // populated before RemovePreset runs; renaming those fields breaks loading at runtime, not
        // at compile time.
        var reportPresetCollections = await _context.ReportPresetsCollection
                                                    .Include("_presets")
                                                    .Include("_presets._presetValues")
                                                    .FirstOrDefaultAsync(x => x.ReportId == reportId && x.TenantId == tenantId,
                                                                         cancellationToken);

        if (reportPresetCollections is null)
            throw new NotFoundException($"Can't find ReportPresetsCollection with reportid {request.ReportId} and tenantId: {tenantId.Value}");

        reportPresetCollections.RemovePreset(presetId);

        return Unit.Value;

    }
}
