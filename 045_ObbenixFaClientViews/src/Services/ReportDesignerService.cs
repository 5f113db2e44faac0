using System.Globalization;
using System.IO;

using Obbenix.Fa.Client.Framework.Framework.Notifications;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Printing;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Report;
using Obbenix.Fa.Client.Views.Reporting.Printing.ListLabels;

namespace Obbenix.Fa.Client.Views.Services;

/// <summary>
/// Opens the report designer in the culture built from the given regional code and returns the
/// changed report content.
/// </summary>
public class ReportDesignerService : IReportDesignService
{
    /// <inheritdoc/>
    public IntPtr OwnerHandle { get; set; }

    /// <summary>
    /// Shows the report design of the <paramref name="report"/>.
    /// </summary>
    /// <param name="notificationSender"><see cref="INotificationSender"/></param>
    /// <param name="regionalCode"><see cref="RegionInfo.TwoLetterISORegionName"/></param>
    /// <param name="report"><see cref="ReportItemViewModel"/></param>
    /// <param name="reportData">The <see cref="ReportData"/></param>
    /// <param name="cancellationToken"><see cref="CancellationToken"/></param>
    /// <returns>The modified <see cref="ReportItemViewModel.Content"/></returns>
    public async Task<Stream> Design(INotificationSender notificationSender, string regionalCode, ReportItemViewModel report, ReportData reportData, CancellationToken cancellationToken)
    {
        // Throws CultureNotFoundException if the code names no known culture, before the designer
        // is resolved.
        var regionalInfo = CultureInfo.GetCultureInfo(regionalCode);
        // The designer is parented to OwnerHandle, so it should be set before calling; zero leaves
        // the designer without an owner window.
        return await ClientModule.GetRequiredService<LlReportPreviewService>().Design(notificationSender, reportData, OwnerHandle, regionalInfo, cancellationToken);
    }
}
