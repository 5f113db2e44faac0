namespace Obbenix.Core.Application.Commands.CamtReports.DeleteReport
{
    using System.Threading;
    using System.Threading.Tasks;

    /// <summary>
    /// Use case for delete camt report
    /// </summary>
    public interface IDeleteReportUseCase
    {
        /// <summary>
        /// Executes the specified report identifier.
        /// </summary>
        /// <param name="reportId">The report identifier.</param>
        /// <param name="cancellationToken">The cancellationToken.</param>
        Task Execute(int reportId, CancellationToken cancellationToken);
    }
}
