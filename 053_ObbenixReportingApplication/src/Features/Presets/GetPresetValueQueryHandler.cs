/*
 * Looks up one report preset, picks the value map that applies on a requested date, and returns it
 * with the preset's localized name. Preset metadata and dated value rows come from the tenant
 * database, while the report type comes from the shared reporting database through the report id
 * found in the tenant query. PresetService.GetPresetForDate chooses among the dated rows. The
 * request flags then control whether JSON-encoded string values are localized and whether the flat
 * map is reshaped into the structured form for the report type.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using Dapper;
using MediatR;
using Microsoft.Extensions.Options;
using Obbenix.Fa.BuildingBlocks.Application;
using Obbenix.Fa.BuildingBlocks.Application.Exceptions;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.BuildingBlocks.Application.Localization;
using Obbenix.Fa.BuildingBlocks.Presets;
using Obbenix.Reporting.Application.Common;
using Obbenix.Reporting.Application.Common.Interfaces;
using Obbenix.Reporting.Application.Domain.Common;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects;
using Obbenix.Reporting.Application.Features.Presets.Services;

namespace Obbenix.Reporting.Application.Features.Presets;

internal sealed class GetPresetValueQueryHandler : IRequestHandler<GetPresetValueQuery, ReportPresetDto>
{
    private static readonly JsonSerializerOptions _jsonSerializerOptions = new() { PropertyNameCaseInsensitive = true };
    private readonly ISqlConnectionFactory _sqlConnectionFactory;
    private readonly ILocalizationService _localizationService;
    private readonly ITenantService _tenantService;
    private readonly IDateTime _dateTime;
    private readonly ITenantDbSqlConnectionFactory _tenantSqlConnectionFactory;

    public GetPresetValueQueryHandler(ISqlConnectionFactory sqlConnectionFactory, ILocalizationService localizationService, ITenantService tenantService, IDateTime dateTime, ITenantDbSqlConnectionFactory tenantSqlConnectionFactory)
    {
        _sqlConnectionFactory = sqlConnectionFactory;
        _localizationService = localizationService;
        _tenantService = tenantService;
        _dateTime = dateTime;
        _tenantSqlConnectionFactory = tenantSqlConnectionFactory;
    }

    public async Task<ReportPresetDto> Handle(GetPresetValueQuery request, CancellationToken cancellationToken)
    {
        var connection = _sqlConnectionFactory.GetOpenConnection();
        var tenantConnection = _tenantSqlConnectionFactory.GetOpenConnection();

        // Report-job presets take a single ReportJobValues row under a fixed name. Stored presets
        // join to their collection to reach the ReportId, and the first row returned is the one
        // used.
        var statement = request.IsForReportJob ? $@"SELECT TOP (1) V.[ReportId], 'Current' PresetName
FROM [tenant_reporting].[ReportJobValues] V
WHERE V.[PresetId] = @PresetId"
        : $@"SELECT DISTINCT C.[ReportId], O.PresetName 
FROM [tenant_reporting].[ReportPresets] O
JOIN [tenant_reporting].[ReportPresetsCollection] C ON C.[Id] = O.[ReportPresetsCollectionId] 
WHERE O.[PresetId] = @PresetId ";

        var presetInfo = await tenantConnection.QueryFirstOrDefaultAsync<dynamic>(
            new CommandDefinition(statement, new { PresetId = request.PresetId }, cancellationToken: cancellationToken));

        // Null here means no row matched the PresetId in the table chosen by IsForReportJob.
        if (presetInfo is null)
        {
            throw new NotFoundException($"Preset not found presetId: {request.PresetId}");
        }

        if (request.IsForReportJob)
        {
            // Job values carry no stored name, so one is built as a localized JSON string with
            // "Current" in each language, letting it follow the same LocalizedStringSerializer
            // path as stored names below.
            presetInfo.PresetName = "{\"DeValue\":\"Current\",\"EnValue\":\"Current\",\"FrValue\":\"Current\",\"ItValue\":\"Current\"}";
        }

        // Reading int? makes a missing report come back as null instead of 0, so the check below
        // can tell the two apart.
        var reportTypeId = await connection.QueryFirstOrDefaultAsync<int?>(
            new CommandDefinition(@"SELECT R.ReportType FROM [reporting].Reports R WHERE R.Id = @ReportId", new { ReportId = presetInfo.ReportId }, cancellationToken: cancellationToken));

        if (reportTypeId is null)
        {
            throw new NotFoundException($"Cant find report for Preset presetId: {request.PresetId}");
        }

        // Every dated row for the preset is loaded; choosing the row that applies is left to
        // GetPresetForDate.
        var valueMap = await tenantConnection.QueryAsync<PresetValueDto>(
            new CommandDefinition(@"SELECT [ValidFromDate], [Value] FROM [tenant_reporting].[ReportPresetValues] WHERE [PresetId] = @PresetId ",
                new { PresetId = request.PresetId }, cancellationToken: cancellationToken));

        var presetValue = await PresetService.GetPresetForDate(request.ValidFromDate, valueMap, request.TenantId, reportTypeId.Value!, _dateTime, _tenantService, cancellationToken);

        if (request.IsLocalized)
        {
            foreach (var (key, value) in presetValue)
            {
                // Only values that IsJson accepts are deserialized, and they are cast to string
                // first. A deserialization that yields null leaves the original value in place.
                if (PresetService.IsJson(value))
                {
                    if (System.Text.Json.JsonSerializer.Deserialize<LocalizedStringDto>((string)value, _jsonSerializerOptions) is { } localizedString)
                    {
                        var localizedValue = _localizationService.LocalizeDto(localizedString);

                        presetValue[key] = localizedValue;
                    }
                }
            }
        }

        IDictionary<string, object?> presetResult;

        // The structured shape depends on the preset type of the report type, so the id from the
        // reporting database is mapped through Enumeration<ReportType> first.
        if (request.UseFlatFormat is false)
        {
            var presetType = Enumeration<ReportType>.FromId(reportTypeId.Value!).GetPresetType();

            presetResult = PresetFormatConverter.ToStructured(presetValue, presetType);
        }
        else
        {
            presetResult = presetValue;
        }

        // The name stays null when the stored preset has no PresetName.
        LocalizedStringDto? presetName = null;

        if (presetInfo.PresetName != null)
        {
            var name = LocalizedStringSerializer.Deserialize(presetInfo.PresetName);

            presetName = new LocalizedStringDto(name.DeValue, name.EnValue, name.FrValue, name.ItValue);
        }

        return new(presetName, presetResult);

    }
}
