/*
 * Keeps the latest provisioning failure per tenant in a bounded, lock-guarded store: a linked list
 * holds insertion order and a dictionary maps each tenant to its node so it can be removed without
 * a search.
 */
namespace Obbenix.Fa.BuildingBlocks.Application.TenantQueue;

public sealed class TenantProvisioningFailures : ITenantProvisioningFailures
{
    private readonly int _capacity;
    private readonly object _gate = new();
    private readonly LinkedList<ProvisioningFailure> _order = new();
    private readonly Dictionary<Guid, LinkedListNode<ProvisioningFailure>> _byTenant = new();

    public TenantProvisioningFailures(int capacity = 256)
    {
        if (capacity < 1) throw new ArgumentOutOfRangeException(nameof(capacity), capacity, "Capacity must be at least 1.");
        _capacity = capacity;
    }

    public void Record(Guid tenantId, string reason)
    {
        var failure = new ProvisioningFailure(tenantId, reason);
        lock (_gate)
        {
            // Recording a tenant again moves it to the end, so it becomes the newest entry and is
            // evicted last.
            if (_byTenant.TryGetValue(tenantId, out var existing))
                _order.Remove(existing);

            _byTenant[tenantId] = _order.AddLast(failure);

            // Only one entry can be over the limit here, so dropping the oldest node restores the
            // cap; e.g. with capacity 2, recording A, B, then C evicts A.
            if (_byTenant.Count > _capacity)
            {
                var oldest = _order.First!;
                _order.RemoveFirst();
                _byTenant.Remove(oldest.Value.TenantId);
            }
        }
    }

    public void Clear(Guid tenantId)
    {
        lock (_gate)
        {
            if (_byTenant.TryGetValue(tenantId, out var node))
            {
                _order.Remove(node);
                _byTenant.Remove(tenantId);
            }
        }
    }

    public bool TryGet(Guid tenantId, out ProvisioningFailure failure)
    {
        lock (_gate)
        {
            if (_byTenant.TryGetValue(tenantId, out var node))
            {
                failure = node.Value;
                return true;
            }
        }
        failure = null!;
        return false;
    }
}
