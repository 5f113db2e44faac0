/*
 * Runs List & Label exports and prints for single reports, attachments and report jobs. Each
 * public method builds a RestReportDataProvider for its source and hands it, together with the
 * notification sender, to CreateService to get an LlReportService. It then awaits one call on that
 * service, passing the UI locale id. The using declaration disposes the provider, and with it
 * every ReportData it fetched, only after that awaited call ends. ExportTarget values are
 * converted to combit's LlExportTarget by member name.
 */
using System;
using System.Globalization;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Obbenix.Fa.Client.Framework.Framework;
using Obbenix.Fa.Client.Framework.Framework.Context;
using Obbenix.Fa.Client.Framework.Framework.Notifications;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Common;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Printing;
using Obbenix.Fa.ListLabels;
using Obbenix.Fa.Rest.Client.Services.Reporting.ReportJobs;
using Obbenix.Fa.Rest.Client.Services.Reporting.Reports;

namespace Obbenix.Fa.Client.Views.Reporting.Printing.ListLabels;

public partial class LlReportPreviewService : IReportPreviewService
{
	private readonly ITempFilesManager _tempFilesManager;

	private readonly ReportHelperService _reportHelperService;

	private readonly ICurrentContextAcessor _currentContextAccessor;

	private readonly ILogger _logger;

	/// <summary>
	/// Read again on every access from the current app localization's regional code.
	/// CultureInfo.GetCultureInfo throws CultureNotFoundException for a name it does not know.
	/// </summary>
	private int UiLcId => CultureInfo.GetCultureInfo(_currentContextAccessor.AppContext.CurrentLocalization.RegionalCode).LCID;

	public LlReportPreviewService(ITempFilesManager tempFilesManager, ReportHelperService reportHelperService, ICurrentContextAcessor currentContextAccessor, ILogger logger)
	{
		_tempFilesManager = tempFilesManager;
		_reportHelperService = reportHelperService;
		_currentContextAccessor = currentContextAccessor;
		_logger = logger;
	}

	public async Task<string> ExportReport(INotificationSender notificationSender, ReportOptionData reportOptionData, ExportTarget exportTarget, CultureInfo cultureInfo, CancellationToken cancellationToken)
	{
		using RestReportDataProvider restReportDataProvider = RestReportDataProvider.ForReport(_reportHelperService, reportOptionData);
		LlReportService llReportService = CreateService(restReportDataProvider, notificationSender);
		// The await keeps the provider alive until the export ends. Returning the task without
		// awaiting it would dispose the fetched data while List & Label still uses it.
		return await llReportService.ExportSingleAsync(GetLlExportTarget(exportTarget), UiLcId, cancellationToken);
	}

	public async Task PrintReport(INotificationSender notificationSender, ReportOptionData reportOptionData, ExportTarget exportTarget, CultureInfo cultureInfo, CancellationToken cancellationToken)
	{
		using RestReportDataProvider restReportDataProvider = RestReportDataProvider.ForReport(_reportHelperService, reportOptionData);
		LlReportService llReportService = CreateService(restReportDataProvider, notificationSender);
		await llReportService.PrintAsync(GetLlExportTarget(exportTarget), UiLcId, cancellationToken);
	}

	/// <summary>
	/// Job values are loaded by id on first use, and missing ones are skipped.
	/// </summary>
	public async Task<string> ExportReportJob(INotificationSender notificationSender, Guid reportJobId, CultureInfo cultureInfo, CancellationToken cancellationToken)
	{
		using RestReportDataProvider restReportDataProvider = RestReportDataProvider.ForJob(_reportHelperService, reportJobId);
		LlReportService llReportService = CreateService(restReportDataProvider, notificationSender);
		return await llReportService.ExportJobAsync(UiLcId, cancellationToken);
	}

	/// <summary>
	/// Uses the given values, dropping those marked IsMissing before counting.
	/// </summary>
	public async Task<string> ExportReportJob(INotificationSender notificationSender, ReportJobValueDto[] reportJobValues, CultureInfo cultureInfo, CancellationToken cancellationToken)
	{
		using RestReportDataProvider restReportDataProvider = RestReportDataProvider.ForJob(_reportHelperService, reportJobValues);
		LlReportService llReportService = CreateService(restReportDataProvider, notificationSender);
		return await llReportService.ExportJobAsync(UiLcId, cancellationToken);
	}

	public async Task<string> ExportAttachment(INotificationSender notificationSender, Guid attachmentId, ExportTarget exportTarget, CultureInfo cultureInfo, CancellationToken cancellationToken)
	{
		using RestReportDataProvider restReportDataProvider = RestReportDataProvider.ForAttachment(_reportHelperService, attachmentId);
		LlReportService llReportService = CreateService(restReportDataProvider, notificationSender);
		return await llReportService.ExportSingleAsync(GetLlExportTarget(exportTarget), UiLcId, cancellationToken);
	}

	private static combit.Reporting.LlExportTarget GetLlExportTarget(ExportTarget exportTarget)
	{
		// The ExportTarget member's name must match an LlExportTarget member name,
		// case-sensitively, since ignoreCase is not passed. When no name matches, a plain
		// Exception is thrown.
		if (!Enum.TryParse<combit.Reporting.LlExportTarget>(exportTarget.ToString(), out var result))
		{
			throw new Exception("Unknown LL format");
		}
		return result;
	}

	/// <summary>
	/// Both logging helpers write at Information level.
	/// </summary>
	private void LogInfo(string msg)
	{
		_logger.LogInformation(msg);
	}

	private void LogStatus(string msg)
	{
		_logger.LogInformation(msg);
	}
}
