namespace Obbenix.Core.Application.Commands.CamtReports.MarkProcessed
{
    using System.Threading;
    using System.Threading.Tasks;

    /// <summary>
    /// Use case for mark a camt report as processed
    /// </summary>
    public interface IMarkProcessedUseCase
    {
        /// <summary>
        /// Executes the specified report identifier.
        /// </summary>
        /// <param name="reportId">The report identifier.</param>
        /// <param name="cancellationToken">The cancellationToken.</param>
        Task Execute(int reportId, CancellationToken cancellationToken);
    }
}
