/*
 * Contract for designing a report: given a notification sender, regional code, report and its
 * data, it asynchronously returns a Stream, with cancellation.
 */
using Obbenix.Fa.Client.Framework.Framework.Notifications;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Report;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.Printing
{
    public interface IReportDesignService
    {
        nint OwnerHandle { get; set; }

        Task<Stream> Design(INotificationSender notificationSender, string regionalCode, ReportItemViewModel report, ReportData reportData, CancellationToken cancellationToken);
    }
}
