/*
 * Creates a report preset for one tenant. The validator checks that the identifiers and the date
 * are present. The handler then loads the report from the master context and converts the JSON
 * values to flat form according to the report type's preset type. It wraps them in a dated preset
 * value and a preset, and attaches that to the tenant's preset collection for the report, creating
 * the collection when none exists. The report lookup comes before any query against the tenant
 * context.
 */
using System.Runtime.CompilerServices;
using System.Text.Json;
using FluentValidation;
using MediatR;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.EntityFrameworkCore;
using Obbenix.Fa.BuildingBlocks.Application;
using Obbenix.Fa.BuildingBlocks.Application.Exceptions;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.BuildingBlocks.Application.Localization;
using Obbenix.Fa.BuildingBlocks.Presets;
using Obbenix.Reporting.Application.Contracts;
using Obbenix.Reporting.Application.Domain.Common.ValueObjects;
using Obbenix.Reporting.Application.Domain.Presets;
using Obbenix.Reporting.Application.Domain.Presets.ValueObjects;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects;
using Obbenix.Reporting.Application.Infrastructure.Persistence.MasterDb;
using Obbenix.Reporting.Application.Infrastructure.Persistence.TenantDb;

namespace Obbenix.Reporting.Application.Features.Presets;

/// <summary>
/// TenantId goes to TenantCommandBase; IsStructured is handed to the format converter together with
/// PresetValues.
/// </summary>
public record CreateReportPresetCommand(
    Guid TenantId,
    Guid ReportId,
    Guid PresetId,
    LocalizedStringDto PresetInfoName,
    JsonElement PresetValues,
    string ValidFromDate,
    bool IsStructured) : TenantCommandBase(TenantId);

public sealed class CreateReportPresetValidator : AbstractValidator<CreateReportPresetCommand>
{
    public CreateReportPresetValidator()
    {
        RuleFor(x => x.ReportId).NotEmpty().WithMessage("ReportId is required");
        RuleFor(x => x.PresetId).NotEmpty().WithMessage("PresetId is required");
        // The date is only checked for presence here; its conversion happens later through
        // PresetDate.Of in the handler.
        RuleFor(x => x.ValidFromDate).NotEmpty().WithMessage("ValidFromDate is required");
    }
}

internal sealed class CreateReportPresetHandler : IRequestHandler<CreateReportPresetCommand, Unit>
{
    /// <summary>
    /// Tenant-side context that holds the per-report preset collections.
    /// </summary>
    private readonly TenantReportingDbContext   _tenantContext;
    /// <summary>
    /// Master context from which the report itself is read.
    /// </summary>
    private readonly ReportingDbContext         _context;
    /// <summary>
    /// Maps the request's tenant id to a registration whose identity carries the internal id.
    /// </summary>
    private readonly ITenantDbRegistry          _tenantDbRegistry;

    public CreateReportPresetHandler(
        TenantReportingDbContext tenantContext,
        ReportingDbContext context,
        ITenantDbRegistry tenantDbRegistry)
    {
        _tenantContext      = tenantContext;
        _context            = context;
        _tenantDbRegistry   = tenantDbRegistry;
    }

    public async Task<Unit> Handle(CreateReportPresetCommand request, CancellationToken cancellationToken)
    {
        // Preset data is keyed by the internal identity id from the registry, not by the id sent
        // in the request.
        var tenantRegistration = _tenantDbRegistry.GetTenantRegistration(request.TenantId);
        var tenantId = TenantId.Of(tenantRegistration.Identity.InternalId);
        var reportId = ReportId.Of(request.ReportId);

        // A missing report ends the command with NotFoundException before any preset object is
        // built.
        var report = await _context.Reports.FirstOrDefaultAsync(x => x.Id == reportId, cancellationToken: cancellationToken);

        if (report == null)
            throw new NotFoundException($"Report with id = {reportId} not found!");

        // The stored report type is resolved again by its id through Enumeration to reach
        // GetPresetType, which steers the flattening below.
        var presetType = Enumeration<Domain.Reports.ValueObjects.ReportType>.FromId(report.ReportType.Id).GetPresetType();

        // The converter receives the values, the IsStructured flag and the preset type, and
        // returns the flat form that PresetsBag is created from.
        var flatPresetValues = PresetFormatConverter.ConvertToFlat(request.PresetValues, request.IsStructured, presetType);

        // The preset value binds the bag of flat values to the valid-from date.
        var presetValue = PresetValue.Create(tenantId, reportId,
            PresetDate.Of(request.ValidFromDate),
            PresetsBag.Create(flatPresetValues));

        var reportPreset = ReportPreset.Create(tenantId, reportId,
            report.ReportType,
            PresetId.Of(request.PresetId),
            LocalizedString.Of(request.PresetInfoName),
            presetValue);

        // One collection is looked up per report and tenant pair; only the first match is used.
        var presetCollection = await _tenantContext.ReportPresetsCollection
            .FirstOrDefaultAsync(x => x.ReportId == reportId && x.TenantId == tenantId);

        // The first preset for a report and tenant creates the collection and adds it to the
        // tenant context; later presets go through AddPreset on the existing collection.
        if (presetCollection == null)
        {
            presetCollection = ReportPresetsCollection.Create(reportId, tenantId, reportPreset, report.ReportType);
            _tenantContext.ReportPresetsCollection.Add(presetCollection);
        }
        else
        {
            presetCollection.AddPreset(reportPreset);
        }

        // Unit signals completion; nothing is returned to the caller.
        return Unit.Value;
    }
}
