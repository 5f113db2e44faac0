using System;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Obbenix.Fa.Client.Framework.Framework.Notifications;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Printing;
using Obbenix.Fa.ListLabels;

namespace Obbenix.Fa.Client.Views.Reporting.Printing.ListLabels;

/// <summary>
/// The report engine behind the preview service, and the designer the report designer service opens.
/// </summary>
public partial class LlReportPreviewService
{
	private LlReportService CreateService(IReportDataProvider reportDataProvider, INotificationSender notificationSender)
	{
		return new LlReportService(reportDataProvider, new LLNotificationService(notificationSender), _tempFilesManager.GetTempPath, LogInfo);
	}

	/// <summary>
	/// Opens the designer on the report in the culture's language and returns the designed project.
	/// </summary>
	public async Task<Stream> Design(INotificationSender notificationSender, ReportData reportData, IntPtr ownerHandle, CultureInfo regionalInfo, CancellationToken cancellationToken)
	{
		// The designer works on the one report it is given and asks no data provider.
		LlReportService llReportService = CreateService(null, notificationSender);
		string fileName = await llReportService.DesignAsync(RestReportDataProvider.MapToPrintData(reportData), ownerHandle, regionalInfo.LCID, cancellationToken);
		return new MemoryStream(File.ReadAllBytes(fileName));
	}
}
