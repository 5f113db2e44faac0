using Obbenix.Fa.Reporting.Contracts.Models;

namespace Obbenix.Fa.Reporting.Contracts.Interfaces;

/// <summary>
/// Provider interface for platform-specific reporting operations
/// </summary>
public interface IReportingProvider
{
    /// <summary>
    /// Gets attachments based on the request parameters
    /// </summary>
    /// <param name="request">The request containing filtering parameters</param>
    /// <param name="cancellationToken">Cancellation token</param>
    /// <returns>Response containing the list of attachments</returns>
    Task<GetAttachmentsResponse> GetAttachmentsAsync(GetAttachmentsRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// Gets custom reports based on the request parameters
    /// </summary>
    /// <param name="request">The request containing filtering parameters</param>
    /// <param name="cancellationToken">Cancellation token</param>
    /// <returns>Response containing the list of custom reports</returns>
    Task<GetCustomReportsResponse> GetCustomReportsAsync(GetCustomReportsRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// Gets report jobs based on the request parameters
    /// </summary>
    /// <param name="request">The request containing filtering and sorting parameters</param>
    /// <param name="cancellationToken">Cancellation token</param>
    /// <returns>Response containing the list of report jobs</returns>
    Task<GetReportJobsResponse> GetReportJobsAsync(GetReportJobsRequest request, CancellationToken cancellationToken = default);
}
