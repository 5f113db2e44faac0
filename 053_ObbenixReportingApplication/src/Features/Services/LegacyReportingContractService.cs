/*
 * Adapts the module's queries and commands to the legacy reporting and attachment contracts. Each
 * method builds one request, sends it through IReportingModule and maps the result into a Legacy
 * DTO. Some methods use the Send overload that takes tenantId, while others only put tenantId
 * inside the request. Preset values move between the legacy string format and JSON through
 * PresetsMapper. Dates are passed as invariant year-month-day strings. The service holds no state
 * other than the module reference.
 */
using System.Globalization;
using Obbenix.Fa.Reporting.Contracts.Interfaces;
using Obbenix.Fa.Reporting.Contracts.Models;
using Obbenix.Reporting.Application.Contracts;
using Obbenix.Reporting.Application.Features.Attachments;
using Obbenix.Reporting.Application.Features.Availability;
using Obbenix.Reporting.Application.Features.Presets;
using Obbenix.Reporting.Application.Features.Presets.Services.Mapping;
using Obbenix.Reporting.Application.Features.Reports;
using Obbenix.Reporting.Application.Features.Reports.LegacyReports;
using Obbenix.Reporting.Application.Features.Services;

namespace Obbenix.Reporting.Application.Features.Services;

internal class LegacyReportingContractService : ILegacyReportingService, API.IInternalAttachmentApi
{
    private IReportingModule _module;

    public LegacyReportingContractService(IReportingModule module)
    {
        _module = module;
    }

    public async Task<IReadOnlyList<LegacyReportInfoDto>> GetLegacyReports(Guid tenantId, string userId, IReadOnlyList<int> reportTypes, string languageCode, CancellationToken cancellationToken)
    {
        var query = new GetLegacyReportsQuery(tenantId, userId, reportTypes, languageCode);
        var result = await _module.Send(query, cancellationToken);
        // Only Id, Name, ReportType and IsFavorite are carried over into the legacy DTO.
        return result.Select(x => new LegacyReportInfoDto(x.Id, x.Name, x.ReportType, x.IsFavorite)).ToList();
    }

    public async Task<string> GetLegacyReportOptions(Guid tenantId, Guid reportId, DateOnly validFromDate, CancellationToken cancellationToken)
    {
        // The invariant culture and fixed pattern keep the date string the same whatever the
        // current thread culture is, for example four-digit year, two-digit month and two-digit
        // day joined by dashes.
        var query = new GetDefaultPresetValueQuery(tenantId, reportId, validFromDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture), false, true);
        var result = await _module.Send(query, tenantId, cancellationToken);
        // The preset values returned by the query are flattened back into the legacy string
        // format.
        return PresetsMapper.MapToString(result.Values);
    }

    public async Task<string> GetLegacyPreviewOptions(Guid tenantId, Guid reportId, string options, CancellationToken cancellationToken)
    {
        // Null, empty or whitespace options become an empty JSON object, so the format check and
        // the parse below always receive text.
        var jsonOptions = string.IsNullOrWhiteSpace(options) ? "{}" : options;
        // Input that is not structured JSON is parsed from the legacy string format and written
        // back to it. This returns without sending any query, so reportId is not used on this
        // path.
        if (!Obbenix.Fa.BuildingBlocks.Presets.JsonFormatDetector.IsStructuredFormat(jsonOptions))
        {
            var legacyDictionary = PresetsMapper.MapFromString(jsonOptions);
            return PresetsMapper.MapToString(legacyDictionary);
        }

        // The document is disposed when the method ends. Cloning the root element gives the query
        // a JsonElement that stays valid after that disposal.
        using var document = System.Text.Json.JsonDocument.Parse(jsonOptions);
        var query = new GetLegacyPreviewOptionsQuery(reportId, document.RootElement.Clone());
        var result = await _module.Send(query, cancellationToken);
        return PresetsMapper.MapToString(result.Values);
    }

    public async Task SaveLegacyReportOptions(Guid tenantId, Guid reportId, DateOnly validFromDate, string options, CancellationToken cancellationToken)
    {
        // The legacy option string is parsed into a dictionary and then serialized to a
        // JsonElement, which is the form SavePresetValueCommand takes.
        var valuesJson = System.Text.Json.JsonSerializer.SerializeToElement(PresetsMapper.MapFromString(options));
        var command = new SavePresetValueCommand(tenantId, reportId, null, validFromDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture), valuesJson, false);
        await _module.Send(command, cancellationToken);
    }

    public async Task<LegacyReportBodyDto> GetReportBody(Guid tenantId, Guid reportId, CancellationToken cancellationToken)
    {
        var body = await _module.Send(new GetReportBodyQuery(reportId), cancellationToken);
        // The body and the localization strings are fetched with two sequential sends. Each
        // localization value is split into its De, En, Fr and It parts.
        var localizationResult = await _module.Send(new GetLocalizationStringValueQuery(reportId), cancellationToken);

        var localizations = localizationResult
            .Select(x => new LegacyLocalizationStringDto(x.Id, new LegacyLocalizationValueDto(x.Value.De, x.Value.En, x.Value.Fr, x.Value.It)))
            .ToList();

        return new LegacyReportBodyDto(body.Data, localizations);
    }

    public async Task<IReadOnlyList<LegacyReportJobItemDto>> GetLegacyReportJobDetails(Guid tenantId, Guid reportJobId, DateOnly validFromDate, string localizationLanguage, CancellationToken cancellationToken)
    {
        var query = new GetLegacyReportJobDetailQuery(tenantId, reportJobId, validFromDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture), localizationLanguage);
        var result = await _module.Send(query, tenantId, cancellationToken);

        // Each job item keeps its availability, which the printable-items method filters on.
        return result.Select(x => new LegacyReportJobItemDto(x.ReportId, x.ItemId, x.Title, x.ReportType, x.Preset, x.AttavhmentId, x.TemplateId, x.Availability)).ToList();
    }

    public async Task<IReadOnlyList<LegacyReportJobItemDto>> GetLegacyReportJobPrintableItems(Guid tenantId, Guid reportJobId, DateOnly validFromDate, string localizationLanguage, CancellationToken cancellationToken)
    {
        // Reuses the full detail list and keeps only items whose availability is Available; items
        // with any other value are dropped.
        var allItems = await GetLegacyReportJobDetails(tenantId, reportJobId, validFromDate, localizationLanguage, cancellationToken);
        return allItems.Where(x => x.Availability == ItemAvailability.Available).ToList();
    }

    public async Task<LegacyAttachmentBodyDto> GetAttachmentBody(Guid tenantId, Guid attachmentId, CancellationToken cancellationToken)
    {
        var query = new DownloadAttachmentQuery(attachmentId, tenantId);
        var result = await _module.Send(query, tenantId, cancellationToken);
        return new LegacyAttachmentBodyDto(result.Data);
    }

    public async Task<LegacyAttachmentDto> GetAttachment(Guid tenantId, Guid attachmentId, CancellationToken cancellationToken)
    {
        var query = new GetAttachmentQuery(attachmentId);
        var result = await _module.Send(query, tenantId, cancellationToken);

        // A null or Guid.Empty template id falls back to the default template id from the
        // attachment defaults.
        var templateId = result.TemplateId == Guid.Empty || result.TemplateId == null ? Obbenix.Reporting.Application.Features.Attachments.Consts.Defaults.DefaultTemplateId : result.TemplateId.Value;
        // The returned attachment always carries the legacy string of an empty preset dictionary.
        var emptyPreset = PresetsMapper.MapToString(new Dictionary<string, object>());
        return new LegacyAttachmentDto(result.Id, result.Title, emptyPreset, templateId);
    }

    public Task<ItemAvailability> GetReportAvailability(Guid tenantId, Guid reportId, CancellationToken cancellationToken)
    {
        var query = new GetReportAvailabilityQuery(tenantId, reportId);
        // The availability methods return the module's task directly instead of awaiting it, so
        // exceptions surface to whoever awaits the result.
        return _module.Send(query, tenantId, cancellationToken);
    }

    public Task<ItemAvailability> GetAttachmentAvailability(Guid tenantId, Guid attachmentId, CancellationToken cancellationToken)
    {
        var query = new GetAttachmentAvailabilityQuery(tenantId, attachmentId);
        return _module.Send(query, tenantId, cancellationToken);
    }

    public Task<ItemAvailability> GetReportJobItemAvailability(Guid tenantId, Guid reportJobId, Guid itemId, CancellationToken cancellationToken)
    {
        var query = new GetReportJobItemAvailabilityQuery(tenantId, reportJobId, itemId);
        return _module.Send(query, tenantId, cancellationToken);
    }
}
