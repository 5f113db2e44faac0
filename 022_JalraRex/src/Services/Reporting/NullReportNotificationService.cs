/*
 * Report notification sender that discards every notification and returns an already completed
 * task, so callers can await it without any side effect.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace JalraRex.Services.Reporting
{
    public class NullReportNotificationService : IReportNotificationService
    {
        public Task Send(Guid tenantId, Guid printSessionId, string? message, int? stepNumber, int? stepCount, CancellationToken cancellationToken)
        {
            return Task.CompletedTask;
        }
    }
}
