using System;
using System.Threading;
using System.Threading.Tasks;

namespace JalraRex.Services.Reporting
{
    /// <summary>
    /// Abstracts real-time delivery of rendering progress notifications
    /// to the connected client.
    /// </summary>
    public interface IReportNotificationService
    {
        /// <summary>
        /// Sends a progress message to the specified tenant / print session.
        /// </summary>
        Task Send(
            Guid tenantId,
            Guid printSessionId,
            string message,
            int? stepNumber,
            int? stepCount,
            CancellationToken cancellationToken);
    }
}
