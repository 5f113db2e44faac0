// The usage record of the reports: every report the server builds is noted in the server's log.
using System;
using Microsoft.Extensions.Logging;

namespace IxtaVik.Telemetry
{
    public interface ITelemetryClient
    {
        /// <summary>Notes that a report was built; false when the note could not be written.</summary>
        bool TrackReportUsage(Guid reportId, string reportName, TzReportType reportType);
    }

    /// <summary>Writes the report usage as an information entry of the logger it is given.</summary>
    public class LoggerTelemetryClient : ITelemetryClient
    {
        private readonly Func<ILogger> logger;

        /// <param name="logger">Read on every note, so a logger set later is the one written to.</param>
        public LoggerTelemetryClient(Func<ILogger> logger)
        {
            this.logger = logger;
        }

        public bool TrackReportUsage(Guid reportId, string reportName, TzReportType reportType)
        {
            ILogger target = logger();
            if (target == null)
                return false;
            target.LogInformation("Report used: {ReportType} '{ReportName}' ({ReportId})", reportType, reportName, reportId);
            return true;
        }
    }
}
