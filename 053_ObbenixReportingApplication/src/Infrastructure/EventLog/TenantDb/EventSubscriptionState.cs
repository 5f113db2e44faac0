/*
 * Holds one tenant's event subscription progress. It records the master database the tenant is
 * bound to, the sequence and id of the last processed event, rebind and processing times, and the
 * last error with a running count.
 */
using Obbenix.Reporting.Application.Domain.Common.ValueObjects;

namespace Obbenix.Reporting.Application.Infrastructure.EventLog.TenantDb;

public class EventSubscriptionState
{
    public TenantId TenantId { get; set; }
    
    /// <summary>
    /// Null fields stand for states not reached yet, such as no binding or nothing processed.
    /// </summary>
    public Guid? BoundMasterDbId { get; set; }
    
    public long LastProcessedSequence { get; set; }
    
    public Guid? LastProcessedEventId { get; set; }
    
    public DateTime? LastRebindAtUtc { get; set; }
    
    public DateTime? LastProcessedAtUtc { get; set; }
    
    public string? LastError { get; set; }
    
    public int ErrorCount { get; set; }
    
    public DateTime UpdatedAtUtc { get; set; }
    
    private EventSubscriptionState() { } // For EF Core

    /// <summary>
    /// Copies every argument as given, with no checks.
    /// </summary>
    public EventSubscriptionState(TenantId tenantId, Guid? boundMasterDbId, long lastProcessedSequence, Guid? lastProcessedEventId, DateTime? lastRebindAtUtc, DateTime? lastProcessedAtUtc, string? lastError, int errorCount, DateTime updatedAtUtc)
    {
        TenantId = tenantId;
        BoundMasterDbId = boundMasterDbId;
        LastProcessedSequence = lastProcessedSequence;
        LastProcessedEventId = lastProcessedEventId;
        LastRebindAtUtc = lastRebindAtUtc;
        LastProcessedAtUtc = lastProcessedAtUtc;
        LastError = lastError;
        ErrorCount = errorCount;
        UpdatedAtUtc = updatedAtUtc;
    }
}
