/*
 * Wraps the report job endpoints of the REST API: creating, listing, reading, cloning, deleting,
 * exporting and importing jobs, and managing their settings, items and preset values. Nearly every
 * method is a single call on the shared RestApiClient with a route from ObbenixRoutes, so the
 * class keeps no state beyond that client. Preset value reads ask for a flat format and rebuild
 * the values on the client. Dates in routes are always written as yyyy-MM-dd with the invariant
 * culture, so the path does not depend on the current culture.
 */
using Obbenix.Fa.Rest.Client.Common;
using Obbenix.Fa.Rest.Client.Services.Reporting.ReportPresets;
using Obbenix.Fa.Rest.Client.Services.Reporting.ReportPresets.Dto;
using Obbenix.Fa.Shared.Routes;

namespace Obbenix.Fa.Rest.Client.Services.Reporting.ReportJobs;

public class ReportJobService : IReportJobService
{
	private readonly RestApiClient _restClient;

	internal ReportJobService(RestApiClient restClient)
	{
		_restClient = restClient;
	}

    public Task<ReportJobDetailDto> CreateReportJob(CreateReportJobDto dto, System.Threading.CancellationToken cancellationToken = default)
        => _restClient.PostWithResultAsync<CreateReportJobDto, ReportJobDetailDto>(ObbenixRoutes.Reporting.ReportJobs.All.Client(), dto, cancellationToken);
	/// <summary>
	/// FilterQuery.Build turns the optional category and name filters into a query suffix appended
	/// to the route. The favorites list below uses the same filters.
	/// </summary>
	public Task<IReadOnlyCollection<ReportJobDto>> GetReportJobs(string? categoryName = null, string? name = null, System.Threading.CancellationToken cancellationToken = default)
		=> _restClient.GetAsync<IReadOnlyCollection<ReportJobDto>>(ObbenixRoutes.Reporting.ReportJobs.All.Client() + FilterQuery.Build(categoryName, name), cancellationToken);
    public Task<IReadOnlyCollection<ReportJobDto>> GetFavoritesReportJobs(string? categoryName = null, string? name = null, System.Threading.CancellationToken cancellationToken = default)
	{
        return _restClient.GetAsync<IReadOnlyCollection<ReportJobDto>>(ObbenixRoutes.Reporting.ReportJobs.Favorites.Client() + FilterQuery.Build(categoryName, name), cancellationToken);
    }

	/// <summary>
	/// Reuses the route that lists all jobs and narrows it with an attachmentId query parameter,
	/// written in the GUID's default string form.
	/// </summary>
	public Task<IReadOnlyCollection<ReportJobDto>> GetReportJobsByAttachment(Guid attachmentId, System.Threading.CancellationToken cancellationToken = default)
		=> _restClient.GetAsync<IReadOnlyCollection<ReportJobDto>>($"{ObbenixRoutes.Reporting.ReportJobs.All.Client()}?attachmentId={attachmentId}", cancellationToken);
    /// <summary>
    /// Settings are written with PUT and read back through the same id-based route in
    /// GetReportJobSettings. GetReportJobsSettings reads a list from a separate settings route.
    /// </summary>
    public Task UpdateReportJobSettings(Guid id, ReportJobSettingsDto settings, System.Threading.CancellationToken cancellationToken = default)
		=> _restClient.PutAsync(ObbenixRoutes.Reporting.ReportJobs.SettingsById.Client(id), settings, cancellationToken);

    public Task<ReportJobSettingsDto> GetReportJobSettings(Guid id, System.Threading.CancellationToken cancellationToken = default)
		=> _restClient.GetAsync<ReportJobSettingsDto>(ObbenixRoutes.Reporting.ReportJobs.SettingsById.Client(id), cancellationToken);
 
    public Task<List<ReportJobSettingsDto>> GetReportJobsSettings(System.Threading.CancellationToken cancellationToken = default)
        => _restClient.GetAsync<List<ReportJobSettingsDto>>(ObbenixRoutes.Reporting.ReportJobs.Settings.Client(), cancellationToken);
   
    public Task<ReportJobDetailDto> GetReportJob(Guid id, System.Threading.CancellationToken cancellationToken = default)
		=> _restClient.GetAsync<ReportJobDetailDto>(ObbenixRoutes.Reporting.ReportJobs.ById.Client(id), cancellationToken);

    public Task RemoveReportJob(Guid id, System.Threading.CancellationToken cancellationToken = default)
        => _restClient.DeleteAsync(ObbenixRoutes.Reporting.ReportJobs.Delete.Client(id), cancellationToken);

    /// <summary>
    /// Sends the whole list of replacements in one PUT and returns the job values the server sends
    /// back.
    /// </summary>
    public Task<List<ReportJobValueDto>> ReplaceItems(Guid id, List<ReplaceItemsDto> items, CancellationToken cancellationToken = default)
        => _restClient.PutWithResultAsync<List<ReplaceItemsDto>, List<ReportJobValueDto>>(ObbenixRoutes.Reporting.ReportJobs.Items.Client(id), items, cancellationToken);

    public async Task<ReportPresetDto> GetPresetValueDictionary(Guid presetId, DateTime date, CancellationToken cancellationToken = default)
    {
        // Request flat format and rehydrate each value via JsonConvertService.
        var dto = await _restClient.GetAsync<ReportPresetDto>($"{ObbenixRoutes.Reporting.ReportJobs.JobValue.Client(presetId, date.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture))}?isFlat={true}", cancellationToken);

        // Interpolating the bool true gives the query text "?isFlat=True". Each returned value is
        // cast to a nullable JsonElement, and the resulting dictionary goes to JsonConvertService.
        // Its output becomes the new values, while the preset name is kept.
        return new ReportPresetDto(dto.Name, JsonConvertService.ConvertJsonElementToObject(dto.Values.ToDictionary(kvp => kvp.Key, kvp => (System.Text.Json.JsonElement?)kvp.Value)));
    }

    /// <summary>
    /// Same flat request and value rebuilding as GetPresetValueDictionary, sent to the localized
    /// job value route.
    /// </summary>
    public async Task<ReportPresetDto> GetLocalizedPresetValueDictionary(Guid presetId, DateTime date, CancellationToken cancellationToken = default)
    {
        var dto = await _restClient.GetAsync<ReportPresetDto>($"{ObbenixRoutes.Reporting.ReportJobs.JobValueLocalized.Client(presetId, date.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture))}?isFlat={true}", cancellationToken);

        return new ReportPresetDto(dto.Name, JsonConvertService.ConvertJsonElementToObject(dto.Values.ToDictionary(kvp => kvp.Key, kvp => (System.Text.Json.JsonElement?)kvp.Value)));
    }

    /// <summary>
    /// POSTs without a body to the reset route built from the preset id and the date, then rebuilds
    /// the returned values the same way as the preset reads above.
    /// </summary>
    public async Task<ReportPresetDto> ResetReportJobPresetsDictionary(Guid reportId, Guid presetId, DateTime date, CancellationToken cancellationToken = default)
    {
        var dto = await _restClient.PostWithResultAsync<ReportPresetDto>($"{ObbenixRoutes.Reporting.ReportJobs.ApplyPresetReset.Client(presetId, date.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture))}?isFlat={true}", cancellationToken);

        return new ReportPresetDto(dto.Name, JsonConvertService.ConvertJsonElementToObject(dto.Values.ToDictionary(kvp => kvp.Key, kvp => (System.Text.Json.JsonElement?)kvp.Value)));
    }

    /// <summary>
    /// Creates a preset under the given report for the given date by posting the DTO as the request
    /// body.
    /// </summary>
    public Task CreateReportJobPreset(Guid reportId, DateTime date, CreateReportPresetDto dto, CancellationToken cancellationToken = default)
        => _restClient.PostAsync(ObbenixRoutes.Reporting.Reports.Create.Client(reportId, date.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture)), dto, cancellationToken);

    public Task RemoveReportJobPreset(Guid reportId, Guid presetId, CancellationToken cancellationToken = default)
        => _restClient.DeleteAsync(ObbenixRoutes.Reporting.Reports.PresetDelete.Client(reportId, presetId), cancellationToken);

    /// <summary>
    /// The explicit string? type argument lets null be passed as the body, since a bare null gives
    /// the generic call nothing to infer its type from.
    /// </summary>
    public Task ReplaceReportJobItemPreset(Guid presetId, Guid newPresetId, CancellationToken cancellationToken = default)
        => _restClient.PostAsync<string?>(ObbenixRoutes.Reporting.ReportJobs.ApplyPresetOverwrite.Client(presetId, newPresetId), null, cancellationToken);

    /// <summary>
    /// Writes to the same route the preset reads use, without the isFlat query, and sends the
    /// dictionary as it stands.
    /// </summary>
    public Task SaveReportJobItemPresetValue(Guid presetId, DateTime date, IDictionary<string, object?> presetValue, CancellationToken cancellationToken = default)
        => _restClient.PutAsync(ObbenixRoutes.Reporting.ReportJobs.JobValue.Client(presetId, date.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture)), presetValue, cancellationToken);

    public Task SetReportJobItemDescription(Guid id, Guid itemId, LocalizedStringDto description, CancellationToken cancellationToken = default)
        => _restClient.PostAsync(ObbenixRoutes.Reporting.ReportJobs.ItemDescription.Client(id, itemId), description, cancellationToken);

    /// <summary>
    /// The flag itself is the request body.
    /// </summary>
    public Task SetReportJobItemAutoRefresh(Guid id, Guid itemId, bool autoRefresh, CancellationToken cancellationToken = default)
        => _restClient.PostAsync(ObbenixRoutes.Reporting.ReportJobs.ItemAutoRefresh.Client(id, itemId), autoRefresh, cancellationToken);

    public Task SetReportJobItemsOrder(Guid id, List<ReportJobItemsOrderDto> items, CancellationToken cancellationToken = default)
        => _restClient.PostAsync(ObbenixRoutes.Reporting.ReportJobs.ItemsOrder.Client(id), items, cancellationToken);

    /// <summary>
    /// The caller chooses the id for the copy. It is wrapped in CloneReportJobDto and posted to the
    /// source job's clone route, and the details of the created job are returned.
    /// </summary>
    public Task<ReportJobDetailDto> CloneReportJob(Guid sourceReportJobId, Guid cloneReportJobId, CancellationToken cancellationToken = default)
        => _restClient.PostWithResultAsync<CloneReportJobDto, ReportJobDetailDto>(ObbenixRoutes.Reporting.ReportJobs.Clone.Client(sourceReportJobId), new CloneReportJobDto(cloneReportJobId), cancellationToken);

    /// <summary>
    /// Both exports return the raw response body as a stream, one for a single job and one for all
    /// jobs.
    /// </summary>
    public Task<Stream> ExportReportJob(Guid id, CancellationToken cancellationToken = default)
        => _restClient.GetStreamAsync(ObbenixRoutes.Reporting.ReportJobs.Export.Client(id), cancellationToken);

    public Task<Stream> ExportAllReportJobs(CancellationToken cancellationToken = default)
        => _restClient.GetStreamAsync(ObbenixRoutes.Reporting.ReportJobs.ExportAll.Client(), cancellationToken);

    /// <summary>
    /// Uploads one file as form field formFile named reportJob.json, with a boundary that embeds
    /// the current local time. The content is disposed only after the awaited post completes, and
    /// the ids the server returns are passed back.
    /// </summary>
    public async Task<IReadOnlyList<Guid>> ImportReportJob(Stream stream, CancellationToken cancellationToken = default)
    {
        using var content = new System.Net.Http.MultipartFormDataContent($"ReportJob----{DateTime.Now.ToString(System.Globalization.CultureInfo.InvariantCulture)}")
        {
            { new System.Net.Http.StreamContent(stream), "formFile", "reportJob.json" }
        };

        return await _restClient.PostContentWithResultAsync<IReadOnlyList<Guid>>(ObbenixRoutes.Reporting.ReportJobs.Import.Client(), content, cancellationToken);
    }

    /// <summary>
    /// Posts to the same import route as ImportReportJob, but with file name reportJobs.json. The
    /// server's list of ids is awaited but discarded, so the caller learns only whether the call
    /// completed.
    /// </summary>
    public async Task ImportReportJobs(Stream stream, CancellationToken cancellationToken = default)
    {
        using var content = new System.Net.Http.MultipartFormDataContent($"ReportJob----{DateTime.Now.ToString(System.Globalization.CultureInfo.InvariantCulture)}")
        {
            { new System.Net.Http.StreamContent(stream), "formFile", "reportJobs.json" }
        };

        await _restClient.PostContentWithResultAsync<IReadOnlyList<Guid>>(ObbenixRoutes.Reporting.ReportJobs.Import.Client(), content, cancellationToken);
    }
}
