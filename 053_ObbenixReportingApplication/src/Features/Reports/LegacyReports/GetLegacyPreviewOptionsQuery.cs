/*
 * Turns a client's JSON preview options for a legacy report into a flat key–value map. The handler
 * first loads the report by id without change tracking. It then derives the preset type from the
 * report's type and passes the raw options and that preset type to the shared preset converter.
 */
using MediatR;
using Microsoft.EntityFrameworkCore;
using System.Text.Json;
using Obbenix.Fa.BuildingBlocks.Application;
using Obbenix.Fa.BuildingBlocks.Application.Exceptions;
using Obbenix.Fa.BuildingBlocks.Presets;
using Obbenix.Reporting.Application.Contracts;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects;
using Obbenix.Reporting.Application.Infrastructure.Persistence.MasterDb;

namespace Obbenix.Reporting.Application.Features.Reports.LegacyReports;

public record GetLegacyPreviewOptionsQuery(Guid ReportId, JsonElement Options) : QueryBase<LegacyPreviewOptionsDto>;

public record LegacyPreviewOptionsDto(IDictionary<string, object?> Values);

internal sealed class GetLegacyPreviewOptionsQueryHandler
    : IRequestHandler<GetLegacyPreviewOptionsQuery, LegacyPreviewOptionsDto>
{
    private readonly ReportingDbContext _context;

    public GetLegacyPreviewOptionsQueryHandler(ReportingDbContext context)
    {
        _context = context;
    }

    public async Task<LegacyPreviewOptionsDto> Handle(
        GetLegacyPreviewOptionsQuery request,
        CancellationToken cancellationToken)
    {
        var reportId = ReportId.Of(request.ReportId);
        // This is a read-only lookup, and a missing report ends the query with NotFoundException
        // before any option conversion happens.
        var report = await _context.Reports
            .AsNoTracking()
            .FirstOrDefaultAsync(x => x.Id == reportId, cancellationToken)
            ?? throw new NotFoundException($"Report with id = {request.ReportId} not found!");
        // The stored report type is mapped back to its enumeration member by id, and that member
        // supplies the preset type the converter needs.
        var presetType = Enumeration<ReportType>.FromId(report.ReportType.Id).GetPresetType();
        // The converter's output dictionary is wrapped as it is in the returned DTO.
        return new LegacyPreviewOptionsDto(PresetFormatConverter.ConvertToFlat(request.Options, true, presetType));
    }
}
