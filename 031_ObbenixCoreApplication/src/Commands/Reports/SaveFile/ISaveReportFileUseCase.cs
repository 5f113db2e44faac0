namespace Obbenix.Core.Application.Commands.Reports.SaveFile
{
    using System;
    using System.Threading;
    using System.Threading.Tasks;

    /// <summary>
    /// Represents an Use Case for saving report file.
    /// </summary>
    public interface ISaveReportFileUseCase
    {
        /// <summary>
        /// Saves the file.
        /// </summary>
        /// <param name="reportId">The report identifier.</param>
        /// <param name="content">The content.</param>
        /// <param name="cancellationToken">The cancellationToken.</param>
        Task SaveReportFile(Guid reportId, string content, CancellationToken cancellationToken);
    }
}
