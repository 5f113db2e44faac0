namespace Obbenix.Core.Application.Mapping
{
    using Obbenix.Core.Common.DTO.CamtReports;
    using Obbenix.Core.Server.Domain.CamtReports.DTO;

    /// <summary>
    /// Provides mapping capabilities for camt reports
    /// </summary>
    public interface ICamtReportMapper
    {
        /// <summary>
        /// Converts to report.
        /// </summary>
        /// <param name="source">The source.</param>
        Report ToReport(CamtReport source);
    }
}
