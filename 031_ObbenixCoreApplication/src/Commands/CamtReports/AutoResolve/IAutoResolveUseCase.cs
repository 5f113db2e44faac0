namespace Obbenix.Core.Application.Commands.CamtReports.AutoResolve
{
    using System;
    using System.Threading;
    using System.Threading.Tasks;
    using Obbenix.Core.Common.DTO.CamtReports;

    /// <summary>
    /// Use case for auto-resolve camt report positings
    /// </summary>
    public interface IAutoResolveUseCase
    {
        /// <summary>
        /// Executes the specified report filter.
        /// </summary>
        /// <param name="reportFilter">The report filter.</param>
        /// <param name="transactionId">The transaction identifier.</param>
        /// <param name="camtTransactionId">The camt transaction identifier.</param>
        /// <param name="cancellationToken">The cancellationToken.</param>
        Task<bool> Execute(
            ReportFilter reportFilter,
            Guid? transactionId,
            string camtTransactionId,
            CancellationToken cancellationToken);
    }
}
