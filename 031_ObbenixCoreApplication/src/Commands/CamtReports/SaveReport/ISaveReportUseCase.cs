namespace Obbenix.Core.Application.Commands.CamtReports.SaveReport
{
    using System.Threading;
    using System.Threading.Tasks;
    using Obbenix.Core.Common.DTO.CamtReports;

    /// <summary>
    /// Use case for save's camt report
    /// </summary>
    public interface ISaveReportUseCase
    {
        /// <summary>
        /// Executes the specified content.
        /// </summary>
        /// <param name="content">The content.</param>
        /// <param name="autoResolve">if set to <c>true</c> automatically resolve postings and transactions .</param>
        /// <param name="camtParsingSettings">The camt parsing settings.</param>
        /// <param name="cancellationToken">The cancellationToken.</param>
        Task<SaveReportResult> Execute(string content, bool autoResolve, CamtParsingSettings camtParsingSettings, CancellationToken cancellationToken);
    }
}
