namespace Obbenix.Reporting.Application.Infrastructure.Outbox.TenantDb;

using Obbenix.Reporting.Application.Common.Interfaces.TenantDb;

/// <summary>
/// Tenant counterpart of OutboxProcessingTrigger: starts the tenant's outbox processing at most once
/// per instance.
/// </summary>
internal class TenantOutboxProcessingTrigger : ITenantOutboxProcessingTrigger
{
    private readonly ITenantOutboxProcessor _outboxProcessor;
    private bool _triggered;

    public TenantOutboxProcessingTrigger(ITenantOutboxProcessor outboxProcessor)
    {
        _outboxProcessor = outboxProcessor;
    }

    public void Trigger(Guid tenantId, CancellationToken cancellationToken)
    {
        if (!_triggered)
        {
            _outboxProcessor.Process(tenantId, cancellationToken);
            _triggered = true;
        }
    }
}
