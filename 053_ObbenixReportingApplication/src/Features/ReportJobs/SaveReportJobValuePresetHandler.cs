/*
 * Saves a dated value into an existing preset. It resolves the tenant's internal id, then loads
 * the preset and the report job item that points at it from the tenant database. It then loads the
 * report from the master database, flattens the request's value according to the report's preset
 * type, and hands the result to the preset.
 */
using MediatR;
using Microsoft.EntityFrameworkCore;
using Obbenix.Fa.BuildingBlocks.Application;
using Obbenix.Fa.BuildingBlocks.Application.EventBus;
using Obbenix.Fa.BuildingBlocks.Application.Exceptions;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.BuildingBlocks.Presets;
using Obbenix.Reporting.Application.Domain.Presets;
using Obbenix.Reporting.Application.Domain.Presets.ValueObjects;
using Obbenix.Reporting.Application.Domain.Reports;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects;
using Obbenix.Reporting.Application.Domain.ReportJobs;
using Obbenix.Reporting.Application.Domain.Common.ValueObjects;
using Obbenix.Reporting.Application.Infrastructure.Persistence.TenantDb;
using Obbenix.Reporting.Application.Infrastructure.Persistence.MasterDb;

namespace Obbenix.Reporting.Application.Features.ReportJobs;

internal sealed class
    SaveReportJobValuePresetHandler : IRequestHandler<SaveReportJobValuePresetCommand, Unit>
{
    private readonly TenantReportingDbContext _tenantContext;
    private readonly ReportingDbContext _context;
    private readonly ITenantDbRegistry _tenantDbRegistry;

    public SaveReportJobValuePresetHandler(TenantReportingDbContext tenantContext,
        ReportingDbContext context, IEventsBus eventBus, ITenantDbRegistry tenantDbRegistry)
    {
        _tenantContext = tenantContext;
        _context = context;
        _tenantDbRegistry = tenantDbRegistry;
    }

    public async Task<Unit> Handle(SaveReportJobValuePresetCommand request, CancellationToken cancellationToken)
    {
        // The request carries the external tenant id; the registry's registration supplies the
        // internal id that preset values are stored under.
        var registration = _tenantDbRegistry.GetTenantRegistration(request.TenantId);
        var tenantId = TenantId.Of(registration.Identity.InternalId);
        var presetId = PresetId.Of(request.PresetId);

        // Tracked query, so changes made by SavePresetValue are recorded by the tenant context's
        // change tracker.
        var preset = await _tenantContext.Presets
                         .FirstOrDefaultAsync(x => x.PresetId == presetId, cancellationToken)
                     ?? throw new NotFoundException($"Preset with id = {request.PresetId} not found!");

        // Only report-type job items are searched, and the first whose PresetId matches wins; it
        // is read-only here, so it is not tracked.
        var reportJobItem = await _tenantContext.ReportJobItems.AsNoTracking()
                                .OfType<ReportJobReportItem>()
                                .FirstOrDefaultAsync(x => x.PresetId == presetId, cancellationToken)
                            ?? throw new NotFoundException($"ReportJobItem with preset id = {presetId} not found!");

        var reportId = reportJobItem.ReportId;

        // Reports live in the master ReportingDbContext, not the tenant database, so the id from
        // the job item is resolved there.
        var report = await _context.Reports
                         .FirstOrDefaultAsync(x => x.Id == reportId, cancellationToken)
                     ?? throw new NotFoundException($"Report with id = {reportId} not found!");

        // The report's type id is turned back into its enumeration to find the preset type, which
        // decides how the value is flattened.
        var presetType = Enumeration<ReportType>.FromId(report.ReportType.Id).GetPresetType();
        // Request values may arrive structured or already flat; IsStructured tells the converter
        // which, and the stored bag always holds the flat form.
        var flat = PresetFormatConverter.ConvertToFlat(request.PresetValue, request.IsStructured, presetType);
        var presetValueEntity = PresetValue.Create(
            tenantId, reportId,
            PresetDate.Of(request.Date),
            PresetsBag.Create(flat));
        preset.SavePresetValue(reportId, tenantId, report.ReportType, presetValueEntity);

        return Unit.Value;
    }
}
