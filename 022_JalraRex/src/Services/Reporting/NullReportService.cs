using System;
using System.Globalization;
using System.Threading;
using System.Threading.Tasks;

namespace JalraRex.Services.Reporting;

/// <summary>
///     A no-op implementation of <see cref="IReportService" />.
/// </summary>
public class NullReportService : IReportService
{
    /// <inheritdoc />
    public Result CreateReport(Guid tenantId, Guid printSessionId, IReportNotificationService reportNotificationService, int format, CultureInfo uiCultureInfo, Action<string> logMessage, int reportCount, Func<int, CancellationToken, Task<ReportData>> getReportData, CancellationToken cancellationToken)
        => new Result(false, string.Empty, "Reports are not supported in this version");

    /// <inheritdoc />
    public int FormatFromMime(string mimeType) => 0;
}
