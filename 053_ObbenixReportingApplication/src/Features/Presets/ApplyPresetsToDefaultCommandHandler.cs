/*
 * Resets a tenant's default preset values for one report. It loads the report from the shared
 * reporting context, then the tenant's preset collection for that report, creating and tracking a
 * default collection when none exists. With a preset id, the default is taken from that preset;
 * without one, defaults are generated for the given date and stored as the new default value.
 */
namespace Obbenix.Reporting.Application.Features.Presets;

using Common.Interfaces;
using Domain.Common;
using Domain.Common.ValueObjects;
using Domain.Presets;
using Domain.Presets.ValueObjects;
using Domain.Reports.ValueObjects;
using Fa.BuildingBlocks.Application.Exceptions;
using Fa.BuildingBlocks.Application.Interfaces;
using Infrastructure.Persistence.MasterDb;
using Infrastructure.Persistence.TenantDb;
using MediatR;
using Microsoft.EntityFrameworkCore;
using System.Threading.Tasks;
using System.Threading;
using Services;
using Fa.BuildingBlocks.Application;

public sealed class ApplyPresetsToDefaultCommandHandler : IRequestHandler<ApplyPresetsToDefaultCommand, Unit>
{
    private readonly ReportingDbContext _context;
    private readonly TenantReportingDbContext _tenantContext;
    private readonly ITenantService _tenantService;
    private readonly IDateTime _dateTime;
    private readonly ITenantDbRegistry _tenantDbRegistry;

    public ApplyPresetsToDefaultCommandHandler(ReportingDbContext context, TenantReportingDbContext tenantContext, ITenantService tenantService, IDateTime dateTime, ITenantDbRegistry tenantDbRegistry)
    {
        _context = context;
        _tenantContext = tenantContext;
        _tenantService = tenantService;
        _dateTime = dateTime;
        _tenantDbRegistry = tenantDbRegistry;
    }

    public async Task<Unit> Handle(ApplyPresetsToDefaultCommand request, CancellationToken cancellationToken)
    {
        var reportId = ReportId.Of(request.ReportId);
        // The tenant key for the tenant database is the registry's internal id, while the
        // request's own TenantId is still what gets passed to preset generation below.
        var tenantId = TenantId.Of(_tenantDbRegistry.GetTenantRegistration(request.TenantId).Identity.InternalId);

        var report = await _context.Reports.FirstOrDefaultAsync(x => x.Id == reportId, cancellationToken);

        // A missing report stops the command before any preset collection is read or created.
        if (report is null) throw new NotFoundException($"Can't find Report with reportId {request.ReportId}");

        // The string includes name private collections, so each preset and its values are loaded;
        // SingleOrDefaultAsync throws if more than one collection matches the report and tenant.
        var reportPresetsCollection = await _tenantContext.ReportPresetsCollection
            .Include("_presets")
            .Include("_presets._presetValues")
            .SingleOrDefaultAsync(x => x.ReportId == reportId && x.TenantId == tenantId, cancellationToken);

        if (reportPresetsCollection is null)
        {
            // The new collection is built from the report's type and added to the context so it is
            // tracked like a loaded one.
            reportPresetsCollection = ReportPresetsCollection.CreateDefault(reportId, tenantId, report.ReportType);
            await _tenantContext.ReportPresetsCollection.AddAsync(reportPresetsCollection, cancellationToken);
        }

        if (request.PresetId is not null)
        {
            var presetId = PresetId.Of(request.PresetId.Value);
            reportPresetsCollection.SaveDefaultValueFromPreset(presetId);
        }
        else
        {
            // DateOnly.Parse throws on a date string it cannot read, before any default value is
            // saved.
            var result = await PresetService.GenerateDefaultPresets(request.TenantId, report.ReportType.Id, DateOnly.Parse(request.ValidFromDate), _dateTime, _tenantService, cancellationToken);

            var presetValue = PresetValue.Create(tenantId, reportId, PresetDate.Of(request.ValidFromDate), PresetsBag.Create(result.ConvertToDictionary()));
            reportPresetsCollection.SaveDefaultValue(presetValue);
        }

        return Unit.Value;
    }
}
