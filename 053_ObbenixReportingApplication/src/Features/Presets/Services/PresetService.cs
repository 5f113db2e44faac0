using System.Text.Json;
using Obbenix.Fa.BuildingBlocks.Application;
using Obbenix.Fa.BuildingBlocks.Presets;
using Obbenix.Reporting.Application.Common.Interfaces;
using Obbenix.Reporting.Application.Domain.Common;
using Obbenix.Reporting.Application.Domain.Presets;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.Base;
using Obbenix.Reporting.Application.Infrastructure.Localization;

namespace Obbenix.Reporting.Application.Features.Presets.Services;

/// <summary>
/// One stored value set of a preset: the date it is valid from ("yyyy-MM-dd") and its JSON values.
/// </summary>
public record PresetValueDto(string? ValidFromDate, string? Value);

/// <summary>
/// Builds the preset values of a report type for a tenant and a date: the report type's defaults
/// for the fiscal year of that date, overwritten by the stored values valid on that date.
/// </summary>
public static class PresetService
{
    /// <summary>
    /// The report type's default presets, reset against the tenant's fiscal years; the current
    /// fiscal year is the one that contains the date (FiscalYear.None when no year does).
    /// </summary>
    public static async Task<BaseReportPresets> GenerateDefaultPresets(Guid tenantId, int reportTypeId, DateOnly date,
        IDateTime dateTime, ITenantService tenantService, CancellationToken cancellationToken)
    {
        var fiscalYears = await tenantService.GetFiscalYears(tenantId, cancellationToken);
        var currentFiscalYear = fiscalYears.FirstOrDefault(x => x.Contains(date)) ?? FiscalYear.None;
        var reportType = Enumeration<ReportType>.FromId(reportTypeId);

        return reportType.GetDefaultPreset(dateTime, currentFiscalYear, fiscalYears, JsonLocalizationService.Instance);
    }

    /// <summary>
    /// The stored value set valid on the date is the one with the latest ValidFromDate not after
    /// it; its values replace the defaults key by key. Without one, the defaults are returned.
    /// </summary>
    public static async Task<IDictionary<string, dynamic?>> GetPresetForDate(string validFromDate, IEnumerable<PresetValueDto> values,
        Guid tenantId, int reportTypeId, IDateTime dateTime, ITenantService tenantService, CancellationToken cancellationToken)
    {
        var date = DateMappingService.Parse(validFromDate);

        var saved = values
            .Where(x => !string.IsNullOrWhiteSpace(x.ValidFromDate) && DateMappingService.Parse(x.ValidFromDate!) <= date)
            .OrderByDescending(x => DateMappingService.Parse(x.ValidFromDate!))
            .FirstOrDefault();

        var defaults = await GenerateDefaultPresets(tenantId, reportTypeId, DateOnly.FromDateTime(date), dateTime, tenantService, cancellationToken);

        var savedValues = new Dictionary<string, object?>(JsonObjectConverter.DeserializeObject(saved?.Value ?? string.Empty)!,
            StringComparer.OrdinalIgnoreCase);

        return defaults.GetMergedDictionary(savedValues);
    }

    /// <summary>
    /// True for a string holding a JSON object, such as a serialized localized string.
    /// </summary>
    public static bool IsJson(object? value)
    {
        if (value is not string text || !text.TrimStart().StartsWith('{'))
        {
            return false;
        }

        try
        {
            using var document = JsonDocument.Parse(text);
            return document.RootElement.ValueKind == JsonValueKind.Object;
        }
        catch (JsonException)
        {
            return false;
        }
    }
}
