/*
 * Maps each report operation onto one HTTP call through the shared RestApiClient, building every
 * URL from ObbenixRoutes except in the reset call. List queries pass optional category and name
 * filters through BuildQueryParams. Body and migration downloads come back as streams, and uploads
 * wrap the caller's stream in multipart form content. Nothing is cached between calls, and the
 * visibility, settings and localization calls for one report reuse the same route with different
 * verbs.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Obbenix.Fa.Rest.Client.Common;
using Obbenix.Fa.Shared.Dto;
using Obbenix.Fa.Shared.Routes;

namespace Obbenix.Fa.Rest.Client.Services.Reporting.Reports;

public class ReportService : IReportService
{
	private readonly RestApiClient restClient;

	/// <summary>
	/// The constructor is internal, so the client is supplied by code in this assembly and is
	/// shared by every call on this instance.
	/// </summary>
	internal ReportService(RestApiClient restClient)
	{
		this.restClient = restClient;
	}

	public Task CreateDefaultReport(CreateReportDto reportDto, CancellationToken cancellationToken = default)
	{
		return restClient.PostAsync(ObbenixRoutes.Reporting.Reports.Defaults.Client(), reportDto, cancellationToken);
	}

	public Task CreateCustomReport(CreateReportDto reportDto, CancellationToken cancellationToken = default)
	{
		return restClient.PostAsync(ObbenixRoutes.Reporting.Reports.Custom.Client(), reportDto, cancellationToken);
	}

	public Task<ReportDto> CloneReport(Guid reportId, Guid cloneReportId, CancellationToken cancellationToken = default)
	{
		// The source report id goes in the route and the new id goes in the body, wrapped in
		// CloneReportDto; the server's ReportDto for the clone is returned.
		return restClient.PostWithResultAsync<CloneReportDto, ReportDto>(ObbenixRoutes.Reporting.Reports.Clone.Client(reportId), new CloneReportDto(cloneReportId), cancellationToken);
	}


	public Task<IReadOnlyList<ReportDto>> GetDefaultReports(string? categoryName = null, string? name = null, CancellationToken cancellationToken = default)
	{
		// The query string is concatenated straight onto the route, for example
		// "?categoryName=Tax&name=VAT", so the route itself must carry no query part. The three
		// list methods below follow the same pattern on their own routes.
		var queryParams = BuildQueryParams(categoryName, name);
		return restClient.GetAsync<IReadOnlyList<ReportDto>>(ObbenixRoutes.Reporting.Reports.Defaults.Client() + queryParams, cancellationToken);
	}

	public Task<IReadOnlyList<ReportDto>> GetCustomReports(string? categoryName = null, string? name = null, CancellationToken cancellationToken = default)
	{
		var queryParams = BuildQueryParams(categoryName, name);
		return restClient.GetAsync<IReadOnlyList<ReportDto>>(ObbenixRoutes.Reporting.Reports.Custom.Client() + queryParams, cancellationToken);
	}

	public Task<IReadOnlyList<ReportDto>> GetAllReports(string? categoryName = null, string? name = null, CancellationToken cancellationToken = default)
	{
		var queryParams = BuildQueryParams(categoryName, name);
		return restClient.GetAsync<IReadOnlyList<ReportDto>>(ObbenixRoutes.Reporting.Reports.All.Client() + queryParams, cancellationToken);
	}

	public Task<IReadOnlyList<ReportDto>> GetFavoritesReports(string? categoryName = null, string? name = null, CancellationToken cancellationToken = default)
	{
		var queryParams = BuildQueryParams(categoryName, name);
		return restClient.GetAsync<IReadOnlyList<ReportDto>>(ObbenixRoutes.Reporting.Reports.Favorites.Client() + queryParams, cancellationToken);
	}


	public Task<Stream> GetReportBody(Guid reportId, CancellationToken cancellationToken = default)
	{
		// The report body is returned as a raw stream rather than being deserialized.
		return restClient.GetStreamAsync(ObbenixRoutes.Reporting.Reports.Body.Client(reportId), cancellationToken);
	}

	public async Task UpdateReportBody(Guid reportId, Stream stream, CancellationToken cancellationToken = default)
	{
		// The boundary includes the current time in invariant format, so it does not vary with the
		// thread culture. The caller's stream becomes the single file part, with the field name
		// FormFile and the file name body. Disposing this content at the end of the method also
		// disposes the StreamContent, and with it the caller's stream.
		using var content = new MultipartFormDataContent("ReportBody----" + DateTime.Now.ToString(CultureInfo.InvariantCulture))
		{
			{ new StreamContent(stream), "FormFile", "body" }
		};
		// The call is awaited rather than returned so that the content, and the stream under it,
		// stay undisposed until the request finishes; the Guid the server returns is discarded.
		await restClient.PostContentAsync<Guid>(ObbenixRoutes.Reporting.Reports.Body.Client(reportId), content, cancellationToken);
	}


	public Task MakeVisibleForTenants(Guid reportId, Guid[] tenantIds, CancellationToken cancellationToken = default)
	{
		// The tenant id array is sent as the body. GetReportVisibility reads the same Visibility
		// route, and UnassignReport clears it with DELETE.
		return restClient.PostAsync(ObbenixRoutes.Reporting.Reports.Visibility.Client(reportId), new ReportTenantsDto(tenantIds), cancellationToken);
	}

	public Task<ReportVisibilityDto> GetReportVisibility(Guid reportId, CancellationToken cancellationToken = default)
	{
		return restClient.GetAsync<ReportVisibilityDto>(ObbenixRoutes.Reporting.Reports.Visibility.Client(reportId), cancellationToken);
	}

	public Task UnassignReport(Guid reportId, CancellationToken cancellationToken = default)
	{
		return restClient.DeleteAsync(ObbenixRoutes.Reporting.Reports.Visibility.Client(reportId), cancellationToken);
	}

	public Task<GroupReportVisibilityDto> GetGroupReportVisibility(string userGroupKey, CancellationToken cancellationToken = default)
	{
		// Group visibility is keyed by a user group string, not by a report id;
		// SetGroupHiddenReports posts the hidden ids to the same route.
		return restClient.GetAsync<GroupReportVisibilityDto>(ObbenixRoutes.Reporting.Reports.GroupVisibility.Client(userGroupKey), cancellationToken);
	}

	public Task SetGroupHiddenReports(string userGroupKey, Guid[] hiddenReportIds, CancellationToken cancellationToken = default)
	{
		return restClient.PostAsync(ObbenixRoutes.Reporting.Reports.GroupVisibility.Client(userGroupKey), new GroupHiddenReportsDto(hiddenReportIds), cancellationToken);
	}

	public Task<ReportDto> GetReport(Guid reportId, CancellationToken cancellationToken = default)
	{
		return restClient.GetAsync<ReportDto>(ObbenixRoutes.Reporting.Reports.ById.Client(reportId), cancellationToken);
	}

	public Task<ReportDto> GetVatReviewReport(CancellationToken cancellationToken = default)
	{
		return restClient.GetAsync<ReportDto>(ObbenixRoutes.Reporting.Reports.VatReview.Client(), cancellationToken);
	}

	public Task<IReadOnlyList<ReportLocalizationStringDto>> GetReportLocalizationStrings(Guid reportId, CancellationToken cancellationToken = default)
	{
		return restClient.GetAsync<IReadOnlyList<ReportLocalizationStringDto>>(ObbenixRoutes.Reporting.Reports.LocalizationsById.Client(reportId), cancellationToken);
	}

	public Task UpdateDefaultLocalizationStringValues(string id, LocalizedStringDto dto, CancellationToken cancellationToken = default)
	{
		// The id and the values travel together in one LocalizationStringDto; the custom variant
		// below differs only in its route.
		return restClient.PostAsync(ObbenixRoutes.Reporting.Reports.DefaultsLocalizations.Client(), new LocalizationStringDto(id, dto), cancellationToken);
	}

	public Task UpdateCustomLocalizationStringValues(string id, LocalizedStringDto dto, CancellationToken cancellationToken = default)
	{
		return restClient.PostAsync(ObbenixRoutes.Reporting.Reports.CustomLocalizations.Client(), new LocalizationStringDto(id, dto), cancellationToken);
	}

	public Task RemoveReport(Guid reportId, CancellationToken cancellationToken = default)
	{
		return restClient.DeleteAsync(ObbenixRoutes.Reporting.Reports.ById.Client(reportId), cancellationToken);
	}

	public Task UpdateReportSettings(Guid reportId, ReportSettingsDto settings, CancellationToken cancellationToken = default)
	{
		// Settings are written with PUT, unlike the other updates in this class, and are read back
		// with GET on the same route.
		return restClient.PutAsync(ObbenixRoutes.Reporting.Reports.Settings.Client(reportId), settings, cancellationToken);
	}

	public Task<ReportSettingsDto> GetReportSettings(Guid reportId, CancellationToken cancellationToken = default)
	{
		return restClient.GetAsync<ReportSettingsDto>(ObbenixRoutes.Reporting.Reports.Settings.Client(reportId), cancellationToken);
	}

	public Task<Stream> ExportDefaultReports(CancellationToken cancellationToken = default)
	{
		return restClient.GetStreamAsync(ObbenixRoutes.Reporting.Reports.MigrationDataDefaults.Client(), cancellationToken);
	}

	public async Task ImportDefaultReports(Stream stream, CancellationToken cancellationToken = default)
	{
		// The content is built the same way as in UpdateReportBody, but with the part file name
		// migrationData, and the caller's stream is disposed with the content. Import posts to
		// DefaultsMigrationData, while ExportDefaultReports reads MigrationDataDefaults, which are
		// two separate route members.
		using var content = new MultipartFormDataContent("MigrationData----" + DateTime.Now.ToString(CultureInfo.InvariantCulture))
		{
			{ new StreamContent(stream), "FormFile", "migrationData" }
		};
		await restClient.PostContentAsync(ObbenixRoutes.Reporting.Reports.DefaultsMigrationData.Client(), content, cancellationToken);
	}

	public async Task ImportCustomReports(Stream stream, CancellationToken cancellationToken = default)
	{
		using var content = new MultipartFormDataContent("MigrationData----" + DateTime.Now.ToString(CultureInfo.InvariantCulture))
		{
			{ new StreamContent(stream), "FormFile", "migrationData" }
		};
		// Custom import and ExportCustomReports share the MigrationDataCustomAll route, using POST
		// for import and GET for export.
		await restClient.PostContentAsync(ObbenixRoutes.Reporting.Reports.MigrationDataCustomAll.Client(), content, cancellationToken);
	}

	public Task<Stream> ExportCustomReports(CancellationToken cancellationToken = default)
	{
		return restClient.GetStreamAsync(ObbenixRoutes.Reporting.Reports.MigrationDataCustomAll.Client(), cancellationToken);
	}

	public Task<Stream> ExportAllCustomReports(CancellationToken cancellationToken = default)
	{
		return restClient.GetStreamAsync(ObbenixRoutes.Reporting.Reports.MigrationDataCustomAllTenants.Client(), cancellationToken);
	}

	public Task<Stream> ExportCustomReportsByCategory(int? categorId, CancellationToken cancellationToken = default)
	{
		// A null category id becomes an empty string in the route rather than being rejected,
		// while 12 becomes "12".
		return restClient.GetStreamAsync(ObbenixRoutes.Reporting.Reports.MigrationDataByCategory.Client(categorId?.ToString() ?? string.Empty), cancellationToken);
	}

	public Task<Stream> ExportCustomReportsById(Guid reportId, CancellationToken cancellationToken = default)
	{
		return restClient.GetStreamAsync(ObbenixRoutes.Reporting.Reports.MigrationDataById.Client(reportId), cancellationToken);
	}

	public Task<IReadOnlyList<ReportTypeDto>> GetReportTypes(CancellationToken cancellationToken = default)
	{
		return restClient.GetAsync<IReadOnlyList<ReportTypeDto>>(ObbenixRoutes.Reporting.Reports.Types.Client(), cancellationToken);
	}

	public Task<IReadOnlyList<AdminReportDto>> GetAdminReports(CancellationToken cancellationToken = default)
	{
		return restClient.GetAsync<IReadOnlyList<AdminReportDto>>(ObbenixRoutes.Reporting.Reports.AdminList.Client(), cancellationToken);
	}

	public Task BulkDeleteReports(Guid[] reportIds, CancellationToken cancellationToken = default)
	{
		// Bulk deletion is a POST that carries the id array in BulkDeleteReportsDto, not a DELETE
		// as in RemoveReport.
		return restClient.PostAsync(ObbenixRoutes.Reporting.Reports.AdminBulkDelete.Client(), new BulkDeleteReportsDto(reportIds), cancellationToken);
	}

	public Task ResetStandardReports(CancellationToken cancellationToken = default)
	{
		// The route is a literal path here, not built through ObbenixRoutes, so a route change
		// there will not reach this call.
		return restClient.PostAsync("/api/finance/v1/reporting/reports/reset-standard-reports", cancellationToken);
	}

	/// <summary>
	/// Skips null, empty or whitespace filters, percent-escapes the rest and joins them with &amp;.
	/// For example, categoryName "Tax &amp; VAT" with a null name gives
	/// "?categoryName=Tax%20%26%20VAT". When both filters are blank the result is an empty string,
	/// so the route is used unchanged.
	/// </summary>
	private static string BuildQueryParams(string? categoryName, string? name)
	{
		var queryParams = new List<string>();
		if (!string.IsNullOrWhiteSpace(categoryName))
			queryParams.Add($"categoryName={Uri.EscapeDataString(categoryName)}");
		if (!string.IsNullOrWhiteSpace(name))
			queryParams.Add($"name={Uri.EscapeDataString(name)}");
		return queryParams.Count > 0 ? "?" + string.Join("&", queryParams) : string.Empty;
	}
}
