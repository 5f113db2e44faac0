/*
 * Wraps a REST client so callers can create, read, rename, save, reset and delete report presets
 * without building the reporting routes themselves. Every method builds a route from the shared
 * route table and forwards it to the one injected client. The date argument is always formatted as
 * a yyyy-MM-dd path segment. The dictionary-returning reads request the flat form ("?isFlat=True")
 * and turn the raw JSON values into plain objects. The generic reads request the nested form
 * ("?isFlat=False") and let the client deserialize straight into the caller's type.
 */
using System.Text.Json;
using Obbenix.Fa.Rest.Client.Common;
using Obbenix.Fa.Rest.Client.Services.Reporting.ReportPresets.Dto;
using Obbenix.Fa.Shared.Routes;

namespace Obbenix.Fa.Rest.Client.Services.Reporting.ReportPresets;

/// <inheritdoc />
public class ReportPresetService : IReportPresetService
{
    /// <summary>
    /// The only state the service holds, shared by every call.
    /// </summary>
    private readonly RestApiClient _restClient;

    /// <summary>
    /// Internal, so only code in this assembly can construct the service and supply its client.
    /// </summary>
    internal ReportPresetService(RestApiClient restClient)
    {
        _restClient = restClient;
    }

    /// <summary>
    /// Only the date part is sent: the format drops the time of day, so two times on the same day
    /// address the same route.
    /// </summary>
    public Task CreateReportPreset(Guid reportId, DateTime date, CreateReportPresetDto dto, CancellationToken cancellationToken = default)
    {
        return _restClient.PostAsync(ObbenixRoutes.Reporting.Reports.Create.Client(reportId, date.ToString("yyyy-MM-dd")), dto, cancellationToken);
    }

    public async Task<ReportPresetDto> GetDefaultPresetValueDictionary(Guid reportId, DateTime date, CancellationToken cancellationToken = default)
    {
        // A bool interpolated into a string renders as "True", so the URL ends in "?isFlat=True"
        // and asks the server for the flat form of the values.
        var preset = await _restClient.GetAsync<ReportPresetDto>($"{ObbenixRoutes.Reporting.Reports.DefaultValue.Client(reportId, date.ToString("yyyy-MM-dd"))}?isFlat={true}", cancellationToken);
        // Each value is cast to JsonElement?, which throws InvalidCastException if a value arrived
        // as any other runtime type. The converter's result is then cast to IDictionary<string,
        // object>, which throws if it returns anything else. The same conversion appears in every
        // dictionary-returning method, so a change here must be repeated in each of them.
        var converted = (IDictionary<string, object>)JsonConvertService.ConvertJsonElementToObject(preset.Values.ToDictionary(kvp => kvp.Key, kvp => (JsonElement?)kvp.Value!));

        // Keeps the server's name and replaces only the values with the converted dictionary.
        return new ReportPresetDto(preset.Name, converted);
    }

    public Task<LocalizedStringDto> GetNextPresetName(Guid reportId, CancellationToken cancellationToken = default)
    {
        return _restClient.GetAsync<LocalizedStringDto>(ObbenixRoutes.Reporting.Reports.NextName.Client(reportId), cancellationToken);
    }

    /// <summary>
    /// The name defaults to null and is posted unchanged as the request body, so the request is
    /// sent whether or not a name is supplied.
    /// </summary>
    public Task<LocalizedStringDto> GetNextPresetCopyName(Guid reportId, LocalizedStringDto? name = null, CancellationToken cancellationToken = default)
    {
        return _restClient.PostWithResultAsync<LocalizedStringDto?, LocalizedStringDto>(ObbenixRoutes.Reporting.Reports.NextCopyName.Client(reportId), name, cancellationToken);
    }

    public async Task<ReportPresetDto> GetPresetValueDictionary(Guid presetId, DateTime date, CancellationToken cancellationToken = default)
    {
        // Follows the same steps as the default read but is addressed by preset id instead of
        // report id.
        var preset = await _restClient.GetAsync<ReportPresetDto>($"{ObbenixRoutes.Reporting.Presets.Value.Client(presetId, date.ToString("yyyy-MM-dd"))}?isFlat={true}", cancellationToken);
        var converted = (IDictionary<string, object>)JsonConvertService.ConvertJsonElementToObject(preset.Values.ToDictionary(kvp => kvp.Key, kvp => (JsonElement?)kvp.Value!));

        return new ReportPresetDto(preset.Name, converted);
    }

    /// <summary>
    /// Here "?isFlat=False" requests the nested form, which is deserialized directly into T with no
    /// conversion step. The result may be null.
    /// </summary>
    public async Task<T?> GetDefaultPresetValues<T>(Guid reportId, DateTime date, CancellationToken cancellationToken = default)
    {
        return await _restClient.GetAsync<T?>($"{ObbenixRoutes.Reporting.Reports.DefaultValue.Client(reportId, date.ToString("yyyy-MM-dd"))}?isFlat={false}", cancellationToken);
    }

    public async Task<T?> GetPresetValues<T>(Guid presetId, DateTime date, CancellationToken cancellationToken = default)
    {
        return await _restClient.GetAsync<T?>($"{ObbenixRoutes.Reporting.Presets.Value.Client(presetId, date.ToString("yyyy-MM-dd"))}?isFlat={false}", cancellationToken);
    }

    public async Task<ReportPresetDto> GetLocalizedDefaultPresetValueDictionary(Guid reportId, DateTime date, CancellationToken cancellationToken = default)
    {
        // Follows the same flat read and conversion as the unlocalized version, but through the
        // localized default-value route.
        var preset = await _restClient.GetAsync<ReportPresetDto>($"{ObbenixRoutes.Reporting.Reports.DefaultValueLocalized.Client(reportId, date.ToString("yyyy-MM-dd"))}?isFlat={true}", cancellationToken);
        var converted = (IDictionary<string, object>)JsonConvertService.ConvertJsonElementToObject(preset.Values.ToDictionary(kvp => kvp.Key, kvp => (JsonElement?)kvp.Value!));

        return new ReportPresetDto(preset.Name, converted);
    }

    /// <summary>
    /// Returns id and name pairs, so callers can pick a preset id for the value reads above.
    /// </summary>
    public async Task<List<ReportPresetNameWithIdDto>> GetLocalizedPresetsNamesForReport(Guid reportId, CancellationToken cancellationToken = default)
    {
        return await _restClient.GetAsync<List<ReportPresetNameWithIdDto>>(ObbenixRoutes.Reporting.Reports.LocalizedNames.Client(reportId), cancellationToken);
    }

    public async Task<ReportPresetDto> GetLocalizedPresetValueDictionary(Guid presetId, DateTime date, CancellationToken cancellationToken = default)
    {
        // This is the localized counterpart of the preset value read, with the same conversion
        // afterwards.
        var preset = await _restClient.GetAsync<ReportPresetDto>($"{ObbenixRoutes.Reporting.Presets.ValueLocalized.Client(presetId, date.ToString("yyyy-MM-dd"))}?isFlat={true}", cancellationToken);
        var converted = (IDictionary<string, object>)JsonConvertService.ConvertJsonElementToObject(preset.Values.ToDictionary(kvp => kvp.Key, kvp => (JsonElement?)kvp.Value!));

        return new ReportPresetDto(preset.Name, converted);
    }

    public Task RemoveReportPreset(Guid reportId, Guid presetId, CancellationToken cancellationToken = default)
    {
        // The route takes both the report id and the preset id.
        return _restClient.DeleteAsync(ObbenixRoutes.Reporting.Reports.PresetDelete.Client(reportId, presetId), cancellationToken);
    }

    public Task RenameReportPreset(Guid reportId, Guid presetId, LocalizedStringDto name, CancellationToken cancellationToken = default)
    {
        // The new localized name is the PUT body, so the preset is renamed in place under the same
        // ids.
        return _restClient.PutAsync(ObbenixRoutes.Reporting.Reports.Rename.Client(reportId, presetId), name, cancellationToken);
    }

    public Task SaveDefaultPresetValue(Guid reportId, DateTime date, IDictionary<string, object> presetValue, CancellationToken cancellationToken = default)
    {
        // The caller's dictionary is posted as-is to the same DefaultValue route that the default
        // reads use.
        return _restClient.PostAsync(ObbenixRoutes.Reporting.Reports.DefaultValue.Client(reportId, date.ToString("yyyy-MM-dd")), presetValue, cancellationToken);
    }

    public Task SavePresetValue(Guid reportId, Guid presetId, DateTime date, IDictionary<string, object> presetValue, CancellationToken cancellationToken = default)
    {
        // The SaveValue route takes the preset id before the date.
        return _restClient.PostAsync(ObbenixRoutes.Reporting.Reports.SaveValue.Client(reportId, presetId, date.ToString("yyyy-MM-dd")), presetValue, cancellationToken);
    }

    public Task SaveCustomerDocumentPresets(SingleInvoicePresets presets, CancellationToken cancellationToken = default)
    {
        // The route is built by appending "/presets" to the options route. The getter below builds
        // the same path, so the two must stay in step.
        return _restClient.PostAsync($"{ObbenixRoutes.Reporting.Reports.CustomerDocumentOptions.Client()}/presets", presets, cancellationToken);
    }

    public Task<SingleInvoicePresets> GetCustomerDocumentPresets(CancellationToken cancellationToken = default)
    {
        return _restClient.GetAsync<SingleInvoicePresets>($"{ObbenixRoutes.Reporting.Reports.CustomerDocumentOptions.Client()}/presets", cancellationToken);
    }

    public async Task<ReportPresetDto> ResetReportPresetsDictionary(Guid reportId, DateTime date, CancellationToken cancellationToken = default)
    {
        // Posts with no body and reads back the reset values in flat form, then converts them like
        // the other dictionary reads.
        var preset = await _restClient.PostWithResultAsync<ReportPresetDto>($"{ObbenixRoutes.Reporting.Reports.ApplyReset.Client(reportId, date.ToString("yyyy-MM-dd"))}?isFlat={true}", cancellationToken);
        var converted = (IDictionary<string, object>)JsonConvertService.ConvertJsonElementToObject(preset.Values.ToDictionary(kvp => kvp.Key, kvp => (JsonElement?)kvp.Value!));

        return new ReportPresetDto(preset.Name, converted);
    }

    public async Task<ReportPresetDto> ResetDefaultPresetsFromDictionary(Guid reportId, Guid presetId, DateTime date, CancellationToken cancellationToken = default)
    {
        // Unlike SaveValue, ApplyOverwrite takes the date before the preset id. Swapping them
        // would still compile if the route parameters share types, so keep this order.
        var preset = await _restClient.PostWithResultAsync<ReportPresetDto>($"{ObbenixRoutes.Reporting.Reports.ApplyOverwrite.Client(reportId, date.ToString("yyyy-MM-dd"), presetId)}?isFlat={true}", cancellationToken);
        var converted = (IDictionary<string, object>)JsonConvertService.ConvertJsonElementToObject(preset.Values.ToDictionary(kvp => kvp.Key, kvp => (JsonElement?)kvp.Value!));

        return new ReportPresetDto(preset.Name, converted);
    }
}
