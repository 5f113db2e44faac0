/*
 * Returns the default preset values of one report for a tenant, as of a given date. The handler
 * reads the report's type over the report-server connection, then reads the values of the report's
 * default preset from the tenant database. Those rows are filtered by the tenant's internal id
 * rather than the request's tenant Guid. PresetService.GetPresetForDate reduces the dated rows to
 * one key-value set for the requested date. JSON values can then be replaced by localized text,
 * and the set is returned either flat or restructured by the preset type of the report type.
 */
using System.Text.Json;
using Dapper;
using MediatR;
using Obbenix.Fa.BuildingBlocks.Application;
using Obbenix.Fa.BuildingBlocks.Application.Exceptions;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.BuildingBlocks.Application.Localization;
using Obbenix.Fa.BuildingBlocks.Presets;
using Obbenix.Reporting.Application.Common.Interfaces;
using Obbenix.Reporting.Application.Contracts;
using Obbenix.Reporting.Application.Domain.Common;
using Obbenix.Reporting.Application.Domain.Presets;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects;
using Obbenix.Reporting.Application.Features.Presets.Services;
using FluentValidation;

namespace Obbenix.Reporting.Application.Features.Presets;

/// <summary>
/// Values holds either the flat key-value set or the structured form built from it, depending on
/// the query's UseFlatFormat flag.
/// </summary>
public record DefaultReportPresetDto(
    IDictionary<string, dynamic> Values);

/// <summary>
/// ValidFromDate arrives as text, and the validator rejects any value DateMappingService cannot
/// parse; IsLocalized and UseFlatFormat switch the handler's two optional post-processing steps.
/// </summary>
public record GetDefaultPresetValueQuery(
    Guid TenantId,
    Guid ReportId,
    string ValidFromDate,
    bool IsLocalized,
    bool UseFlatFormat) : QueryBase<DefaultReportPresetDto>;

public sealed class GetDefaultPresetValueValidator : AbstractValidator<GetDefaultPresetValueQuery>
{
    public GetDefaultPresetValueValidator()
    {
        RuleFor(x => x.ReportId).NotEmpty().WithMessage("ReportId is required");
        RuleFor(x => x.ValidFromDate).Must(DateMappingService.CanParse).WithMessage("Date must convert to DateTime");
    }
}

internal sealed class GetDefaultPresetValueHandler(
    ISqlConnectionFactory sqlConnectionFactory,
    ITenantDbSqlConnectionFactory tenantSqlConnectionFactory,
    ILocalizationService localizationService,
    ITenantService tenantService,
    IDateTime dateTime,
    ITenantDbRegistry tenantDbRegistry)
    : IRequestHandler<GetDefaultPresetValueQuery, DefaultReportPresetDto>
{
    private readonly ITenantDbSqlConnectionFactory _tenantSqlConnectionFactory = tenantSqlConnectionFactory;
    private readonly ISqlConnectionFactory _sqlConnectionFactory = sqlConnectionFactory;
    private readonly ILocalizationService _localizationService = localizationService;
    private readonly ITenantService _tenantService = tenantService;
    private readonly IDateTime _dateTime = dateTime;
    private readonly ITenantDbRegistry _tenantDbRegistry = tenantDbRegistry;

    public async Task<DefaultReportPresetDto> Handle(GetDefaultPresetValueQuery request,
        CancellationToken cancellationToken)
    {
        // The preset rows are keyed by the registry's internal tenant id, so this lookup has to
        // happen before the preset query.
        var tenantInternalId = _tenantDbRegistry.GetTenantRegistration(request.TenantId).Identity.InternalId;
        var reportServerConnection = _sqlConnectionFactory.GetOpenConnection();
        var tenantDbConnection = _tenantSqlConnectionFactory.GetOpenConnection();

        var reportTypeIdCommand = new CommandDefinition(
            commandText: "SELECT ReportType \r\n" +
                         "FROM [reporting].Reports \r\n" +
                         "WHERE Id = @ReportId",
            parameters: new { request.ReportId },
            cancellationToken: cancellationToken);

        // Dapper yields null for the nullable int when no report row matches, which is how a
        // missing report is detected below.
        var reportTypeId = await reportServerConnection.QueryFirstOrDefaultAsync<int?>(reportTypeIdCommand);

        if (reportTypeId is null)
            throw new NotFoundException("reportId", request.ReportId.ToString());

        // Only the preset flagged IsDefault in this report's collection for this tenant is read;
        // all of its dated values come back, and choosing by date is left to GetPresetForDate.
        var presetValuesCommand = new CommandDefinition(
            commandText: "SELECT presetValues.ValidFromDate, presetValues.Value " +
                         "FROM [tenant_reporting].ReportPresetValues AS presetValues " +
                         "JOIN [tenant_reporting].ReportPresets AS Presets " +
                         "ON presetValues.PresetId = Presets.PresetId " +
                         "JOIN [tenant_reporting].ReportPresetsCollection AS ReportPresetsCollection " +
                         "ON ReportPresetsCollection.ReportId = @ReportId " +
                         "AND ReportPresetsCollection.TenantId = @TenantId " +
                         "WHERE Presets.ReportPresetsCollectionId = ReportPresetsCollection.Id " +
                         "AND Presets.IsDefault = 1",
            parameters: new
            {
                request.ReportId,
                TenantId = tenantInternalId
            },
            cancellationToken: cancellationToken);

        var values = await tenantDbConnection.QueryAsync<PresetValueDto>(presetValuesCommand);

        var result = await PresetService.GetPresetForDate(request.ValidFromDate,
            values,
            request.TenantId,
            reportTypeId.Value,
            _dateTime,
            _tenantService,
            cancellationToken);

        // Only values that PresetService.IsJson accepts are treated as localized strings; plain
        // values, and JSON that deserializes to null, keep their stored value.
        if (request.IsLocalized)
            foreach (var presetValue in result)
                if (PresetService.IsJson(presetValue.Value))
                {
                    var localizedString = JsonSerializer.Deserialize<LocalizedStringDto>(presetValue.Value, _jsonSerializerOptions);
                    if (localizedString != null)
                    {
                        var localizedValue = _localizationService.LocalizeDto(localizedString);
                        result[presetValue.Key] = localizedValue;
                    }
                }

        IDictionary<string, dynamic> formattedResult;

        // The structured shape depends on the report type: its id is mapped back to a ReportType,
        // whose preset type tells PresetFormatConverter how to arrange the flat values.
        if (!request.UseFlatFormat)
        {
            var reportType = Enumeration<ReportType>.FromId(reportTypeId.Value);
            var presetType = reportType!.GetPresetType();
            formattedResult = PresetFormatConverter.ToStructured(result, presetType);
        }
        else
        {
            formattedResult = result;
        }

        return new DefaultReportPresetDto(formattedResult);
    }

    /// <summary>
    /// Case-insensitive matching lets stored JSON bind to LocalizedStringDto whatever the casing of
    /// its property names.
    /// </summary>
    private static JsonSerializerOptions _jsonSerializerOptions = new JsonSerializerOptions
    {
        PropertyNameCaseInsensitive = true
    };
}
