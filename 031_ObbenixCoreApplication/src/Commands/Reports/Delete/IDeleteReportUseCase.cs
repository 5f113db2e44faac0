namespace Obbenix.Core.Application.Commands.Reports.Delete
{
    using System;
    using System.Threading;
    using System.Threading.Tasks;

    /// <summary>
    /// Represents an Use Case for deleting a report.
    /// </summary>
    public interface IDeleteReportUseCase
    {
        /// <summary>
        /// Deletes the report.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <param name="cancellationToken">The cancellationToken.</param>
        Task DeleteReport(Guid id, CancellationToken cancellationToken);
    }
}
