/*
 * Supplies report items to List & Label through two delegates, one giving the item count and one
 * fetching an item by index. The factory methods choose the source: a single report or attachment
 * (count 1, index ignored), a given job value array, or a job id whose values are loaded on first
 * use. Each ReportData fetched by GetAsync is kept and disposed together in Dispose. The caller
 * must therefore keep the provider alive until output is finished.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Common;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Printing;
using Obbenix.Fa.ListLabels;
using Obbenix.Fa.Rest.Client.Services.Reporting.ReportJobs;
using Obbenix.Fa.Rest.Client.Services.Reporting.Reports;

namespace Obbenix.Fa.Client.Views.Reporting.Printing.ListLabels;

internal sealed class RestReportDataProvider : IReportDataProvider, IDisposable
{
	private readonly Func<CancellationToken, Task<int>> _count;

	private readonly Func<int, CancellationToken, Task<ReportData>> _fetch;

	/// <summary>
	/// Holds each ReportData returned by GetAsync. Fetching the same index twice adds two entries,
	/// and both are disposed.
	/// </summary>
	private readonly List<ReportData> _fetched = new List<ReportData>();

	private RestReportDataProvider(Func<CancellationToken, Task<int>> count, Func<int, CancellationToken, Task<ReportData>> fetch)
	{
		_count = count;
		_fetch = fetch;
	}

	public Task<int> GetItemCountAsync(CancellationToken cancellationToken)
	{
		return _count(cancellationToken);
	}

	public async Task<PrintReportData> GetAsync(int index, CancellationToken cancellationToken)
	{
		ReportData reportData = await _fetch(index, cancellationToken);
		_fetched.Add(reportData);
		return MapToPrintData(reportData);
	}

	public void Dispose()
	{
		foreach (ReportData item in _fetched)
		{
			item.Dispose();
		}
		// Clearing means a second Dispose call disposes nothing again.
		_fetched.Clear();
	}

	public static RestReportDataProvider ForReport(ReportHelperService reportHelperService, ReportOptionData reportOptionData)
	{
		// The count is always 1 and the index is ignored, so each GetAsync call fetches the report
		// again.
		return new RestReportDataProvider(_ => Task.FromResult(1), (int _, CancellationToken ct) => reportHelperService.GetReportData(reportOptionData, ct));
	}

	public static RestReportDataProvider ForAttachment(ReportHelperService reportHelperService, Guid attachmentId)
	{
		return new RestReportDataProvider(_ => Task.FromResult(1), (int _, CancellationToken ct) => reportHelperService.GetAttachmentReportData(attachmentId, ct));
	}

	public static RestReportDataProvider ForJob(ReportHelperService reportHelperService, ReportJobValueDto[] reportJobValues)
	{
		// Filtered once, and indexes refer to the filtered array. For example, 5 values with 2
		// missing give a count of 3 and valid indexes 0 to 2.
		ReportJobValueDto[] printable = reportJobValues.Where((ReportJobValueDto v) => !v.IsMissing).ToArray();
		return new RestReportDataProvider(_ => Task.FromResult(printable.Length), (int i, CancellationToken ct) => reportHelperService.GetReportJobItemData(printable[i], ct));
	}

	public static RestReportDataProvider ForJob(ReportHelperService reportHelperService, Guid reportJobId)
	{
		// This cache is shared by the count and fetch delegates, so after the first load both use
		// the same filtered array without another GetReportJobValues call.
		ReportJobValueDto[] values = null;
		Func<CancellationToken, Task<ReportJobValueDto[]>> fetchValues = async delegate(CancellationToken ct)
		{
			ReportJobValueDto[] array = values;
			if (array == null)
			{
				ReportJobValueDto[] allValues = await reportHelperService.GetReportJobValues(reportJobId, ct);
				array = values = allValues.Where((ReportJobValueDto v) => !v.IsMissing).ToArray();
			}
			return array;
		};
		return new RestReportDataProvider(async (CancellationToken ct) => (await fetchValues(ct)).Length, async (int i, CancellationToken ct) => await reportHelperService.GetReportJobItemData((await fetchValues(ct))[i], ct));
	}

	internal static PrintReportData MapToPrintData(ReportData reportData)
	{
		// The document flag is true for Document_Template or Document, the PDF flag only for
		// Document_PDF, and the LCID comes from the report's own language, not the UI locale.
		PrintReportData result = new PrintReportData(reportData.ReportTitle, reportData.FileName, reportData.DataSet, reportData.ReportOptions?.Values, Map(reportData.LocalizationStrings), reportData.ReportType.HasDataMember, reportData.ReportType.IsLabel, reportData.ReportType == ReportType.Document_Template || reportData.ReportType == ReportType.Document, reportData.ReportType == ReportType.Document_PDF, reportData.AttachmentFileName, CultureInfo.GetCultureInfo(reportData.Language.RegionalCode).LCID);
		// The source ReportData stays in _fetched until Dispose, but from here on the file name is
		// kept only in the returned PrintReportData.
		reportData.AttachmentFileName = null;
		return result;
	}

	private static IReadOnlyList<LocalizationString> Map(IReadOnlyCollection<ReportLocalizationStringDto> locStrings)
	{
		// Copies the German, English, French and Italian values of each string into a new list.
		return locStrings.Select((ReportLocalizationStringDto x) => new LocalizationString(x.Id, new LocalizationValue(x.Value.De, x.Value.En, x.Value.Fr, x.Value.It))).ToList();
	}
}
