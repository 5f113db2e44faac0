/*
 * Wraps three report-string calls on the shared RestApiClient. Saving and reading the raw per-key
 * LocalizedStringDto map use one report route with POST and GET, while the localized variant reads
 * a separate route whose values are already plain strings.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Obbenix.Fa.Rest.Client.Common;
using Obbenix.Fa.Shared.Routes;

namespace Obbenix.Fa.Rest.Client.Services.Reporting.ReportStrings;

public class ReportStringsService : IReportStringsService
{
	private readonly RestApiClient restClient;

	/// <summary>
	/// The constructor is internal, so instances come only from code in this assembly, which
	/// supplies the shared client.
	/// </summary>
	internal ReportStringsService(RestApiClient restClient)
	{
		this.restClient = restClient;
	}

	public Task SaveReportStrings(Guid reportId, Dictionary<string, LocalizedStringDto> strings, CancellationToken cancellationToken = default)
	{
		return restClient.PostAsync(ObbenixRoutes.Reporting.Reports.ReportStringsById.Client(reportId), strings, cancellationToken);
	}

	public Task<Dictionary<string, LocalizedStringDto>> GetReportStrings(Guid reportId, CancellationToken cancellationToken = default)
	{
		return restClient.GetAsync<Dictionary<string, LocalizedStringDto>>(ObbenixRoutes.Reporting.Reports.ReportStringsById.Client(reportId), cancellationToken);
	}

	public Task<Dictionary<string, string>> GetLocalizedReportStrings(Guid reportId, CancellationToken cancellationToken = default)
	{
		return restClient.GetAsync<Dictionary<string, string>>(ObbenixRoutes.Reporting.Reports.ReportStringsLocalized.Client(reportId), cancellationToken);
	}
}
