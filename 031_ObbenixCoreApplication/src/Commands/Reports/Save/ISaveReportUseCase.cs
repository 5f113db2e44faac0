namespace Obbenix.Core.Application.Commands.Reports.Save
{
    using System.Threading;
    using System.Threading.Tasks;
    using Obbenix.Core.Common.DTO.Reports;

    /// <summary>
    /// Represents an Use Case for saving a report.
    /// </summary>
    public interface ISaveReportUseCase
    {
        /// <summary>
        /// Saves the report.
        /// </summary>
        /// <param name="report">The report.</param>
        /// <param name="cancellationToken">The cancellationToken.</param>
        Task<Report> SaveReport(Report report, CancellationToken cancellationToken);
    }
}
