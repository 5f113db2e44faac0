/*
 * Each Send call packs the tenant, print session, message and optional step counters into one
 * notification. It returns the notifier's task unawaited, so delivery errors surface where the
 * caller awaits.
 */
using Obbenix.Fa.Vats.Application.Application.Common;
using JalraRex.Services.Reporting;

namespace Obbenix.Fa.LegacyServer.Module.Infrastructure;

/// <summary>
/// Translates legacy print progress calls into notifications over the Vats application notifier
/// </summary>
internal class ReportNotificationService : IReportNotificationService
{
    private readonly INotifier _notifier;

    public ReportNotificationService(INotifier notifier)
    {
        _notifier = notifier;
    }

    public Task Send(Guid tenantId, Guid printSessionId, string message, int? stepNumber, int? stepCount, CancellationToken cancellationToken)
    {
        var notification = new PrintSessionNotification(tenantId, printSessionId, message, stepNumber, stepCount);
        return _notifier.SendNotification(notification, cancellationToken);
    }
}
