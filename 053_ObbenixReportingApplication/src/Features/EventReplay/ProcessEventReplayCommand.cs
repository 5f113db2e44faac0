using Obbenix.Reporting.Application.Contracts;

namespace Obbenix.Reporting.Application.Features.EventReplay;

/// <summary>
/// Command to process pending events from the master database's ReportingEventLog
/// and update the tenant's EventSubscriptionState.
/// </summary>
public record ProcessEventReplayCommand(Guid TenantId) : TenantCommandBase<ProcessEventReplayResult>(TenantId);
