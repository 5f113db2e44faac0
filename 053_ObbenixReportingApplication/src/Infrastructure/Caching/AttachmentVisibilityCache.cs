/*
 * Keeps an in-memory, two-way map between attachment ids and the tenant external ids allowed to
 * see them. Two dictionaries mirror each other so lookups work from either side. Every public
 * method takes the same lock and changes both sides together, mostly through Link and Unlink, so a
 * pair appears in one dictionary exactly when it appears in the other.
 */
using Obbenix.Reporting.Application.Common.Interfaces;

namespace Obbenix.Reporting.Application.Infrastructure.Caching;

public sealed class AttachmentVisibilityCache : IAttachmentVisibilityCache
{
    private readonly object _gate = new();
    private readonly Dictionary<Guid, HashSet<Guid>> _tenantsByAttachment = new();
    private readonly Dictionary<Guid, HashSet<Guid>> _attachmentsByTenant = new();
    
    public IReadOnlyCollection<Guid> GetVisibleTenants(Guid attachmentId)
    {
        lock (_gate)
        {
            // Returns a copy so callers can enumerate it after the lock is released while other
            // threads keep changing the set; an unknown attachment gives an empty array.
            return _tenantsByAttachment.TryGetValue(attachmentId, out var tenants) 
                ? tenants.ToArray() 
                : [];
        }
    }

    public void AddVisibility(Guid attachmentId, Guid tenantExternalId)
    {
        lock (_gate)
        {
            Link(attachmentId, tenantExternalId);
        }
    }

    public void RemoveVisibility(Guid attachmentId, Guid tenantExternalId)
    {
        lock (_gate)
        {
            Unlink(attachmentId, tenantExternalId);
        }
    }

    public void RemoveTenant(Guid tenantExternalId)
    {
        lock (_gate)
        {
            if (!_attachmentsByTenant.TryGetValue(tenantExternalId, out var attachments))
            {
                return;
            }
            
            foreach (var attachmentId in attachments)
            {
                if (!_tenantsByAttachment.TryGetValue(attachmentId, out var tenants)) continue;

                // Drops the attachment's key once its last tenant is gone, so no empty sets remain
                // in either dictionary.
                if (tenants.Remove(tenantExternalId) && tenants.Count == 0) _tenantsByAttachment.Remove(attachmentId);
            }

            _attachmentsByTenant.Remove(tenantExternalId);
        }
    }

    public void SetTenantVisibility(Guid tenantExternalId, IReadOnlyCollection<Guid> attachmentIds)
    {
        lock (_gate)
        {
            if (_attachmentsByTenant.TryGetValue(tenantExternalId, out var existing))
            {
                // ToArray is needed because Unlink removes from this same set, and changing a
                // HashSet while enumerating it throws. For example, a tenant with {A,B} and a new
                // list [B,C] is unlinked from A and B, then linked to B and C.
                foreach (var attachmentId in existing.ToArray()) Unlink(attachmentId, tenantExternalId);
            }

            // An empty list leaves the tenant with no entry at all; duplicate ids are absorbed by
            // the sets.
            foreach (var attachmentId in attachmentIds) Link(attachmentId, tenantExternalId);
        }
    }

    private void Link(Guid attachmentId, Guid tenantExternalId)
    {
        if (!_tenantsByAttachment.TryGetValue(attachmentId, out var tenants))
        {
            // Sets are created lazily on the first link for a key.
            _tenantsByAttachment[attachmentId] = tenants = [];
        }
        
        tenants.Add(tenantExternalId);
        
        if (!_attachmentsByTenant.TryGetValue(tenantExternalId, out var attachments))
        {
            _attachmentsByTenant[tenantExternalId] = attachments = [];
        }
        attachments.Add(attachmentId);
    }

    private void Unlink(Guid attachmentId, Guid tenantExternalId)
    {
        // The && chain removes the key only after a real removal leaves the set empty; a missing
        // pair changes nothing.
        if (_tenantsByAttachment.TryGetValue(attachmentId, out var tenants) && tenants.Remove(tenantExternalId) && tenants.Count == 0)
        {
            _tenantsByAttachment.Remove(attachmentId);
        }
        
        if (_attachmentsByTenant.TryGetValue(tenantExternalId, out var attachments) && attachments.Remove(attachmentId) && attachments.Count == 0)
        {
            _attachmentsByTenant.Remove(tenantExternalId);
        }
    }
}
