/*
 * Advances one tenant's replay of the master database's event log by at most one step per call.
 * Each call loads the tenant's subscription state. It then either creates that state, resets or
 * sets its master binding, or reads up to 100 log entries past LastProcessedSequence and publishes
 * each through MediatR as an integration event. Progress is written onto the tracked state entity
 * after each published event, and HasMoreEvents tells the caller whether to invoke again. The
 * handler adds and changes entities but calls no SaveChanges, so its changes last only if the
 * tenant context is saved afterwards.
 */
using MediatR;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using System.Text.Json;
using Obbenix.Fa.BuildingBlocks.Application.EventBus;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Reporting.Application.Domain.Common.ValueObjects;
using Obbenix.Reporting.Application.Infrastructure.EventLog.TenantDb;
using Obbenix.Reporting.Application.Infrastructure.Persistence.MasterDb;
using Obbenix.Reporting.Application.Infrastructure.Persistence.TenantDb;
using Obbenix.Reporting.Application.Common.Interfaces.MasterDb;

namespace Obbenix.Reporting.Application.Features.EventReplay;

/// <summary>
/// Handler for ProcessEventReplayCommand.
/// Reads events from the master ReportingEventLog since the tenant's last processed
/// sequence and dispatches them through MediatR as integration events.
///
/// Processing flow:
/// 1. Get (or create) the tenant's EventSubscriptionState.
/// 2. Handle master rebind if detected (BoundMasterDbId mismatch).
/// 3. Query ReportingEventLog from master DB where Sequence > LastProcessedSequence.
/// 4. For each event, deserialize the JSON payload and publish via MediatR.
/// 5. Update EventSubscriptionState with progress.
/// </summary>
internal sealed class ProcessEventReplayCommandHandler
    : IRequestHandler<ProcessEventReplayCommand, ProcessEventReplayResult>
{
    private readonly IMediator _mediator;
    private readonly ReportingDbContext _masterContext;
    private readonly TenantReportingDbContext _tenantContext;
    private readonly IMasterDbIdProvider _masterDbIdProvider;
    private readonly ITenantDbRegistry _tenantDbRegistry;
    private readonly ILogger _logger;

    // Batch size for event reads — balances throughput vs. memory usage.
    private const int BatchSize = 100;

    public ProcessEventReplayCommandHandler(
        IMediator mediator,
        ReportingDbContext masterContext,
        TenantReportingDbContext tenantContext,
        IMasterDbIdProvider masterDbIdProvider,
        ITenantDbRegistry tenantDbRegistry,
        ILogger logger)
    {
        _mediator = mediator;
        _masterContext = masterContext;
        _tenantContext = tenantContext;
        _masterDbIdProvider = masterDbIdProvider;
        _tenantDbRegistry = tenantDbRegistry;
        _logger = logger;
    }

    public async Task<ProcessEventReplayResult> Handle(
        ProcessEventReplayCommand command,
        CancellationToken cancellationToken)
    {
        // Fetched first because every branch below either compares the state's binding with this
        // id or stores it.
        var currentMasterDbId = await _masterDbIdProvider.GetMasterDbIdAsync(cancellationToken);
        // The command's tenant Guid is mapped through the registry to the internal id that
        // EventSubscriptionState is keyed by; the lookup below uses that id, not command.TenantId.
        var tenantId = TenantId.Of(_tenantDbRegistry.GetTenantRegistration(command.TenantId).Identity.InternalId);

        // 1. Get or create subscription state
        var state = await _tenantContext.EventSubscriptionState
            .FirstOrDefaultAsync(s => s.TenantId == tenantId, cancellationToken);

        // A tenant with no state gets one bound to the current master and starting at sequence 0,
        // and no events are read on this call; HasMoreEvents true makes the caller come back for
        // the first batch.
        if (state is null)
        {
            _logger.LogInformation(
                "[EventReplay] Creating new subscription state for tenant {TenantId}", command.TenantId);

            state = new EventSubscriptionState(
                tenantId: tenantId,
                boundMasterDbId: currentMasterDbId,
                lastProcessedSequence: 0L,
                lastProcessedEventId: null,
                lastProcessedAtUtc: DateTime.UtcNow,
                lastRebindAtUtc: null,
                lastError: null,
                errorCount: 0,
                updatedAtUtc: DateTime.UtcNow);
            // Add only starts tracking the entity; until the tenant context is saved, the next
            // call again finds no state and creates it afresh.
            _tenantContext.EventSubscriptionState.Add(state);

            return new ProcessEventReplayResult(HasMoreEvents: true);
        }

        // 2. Rebind detection — master changed
        if (state.BoundMasterDbId.HasValue && state.BoundMasterDbId != currentMasterDbId)
        {
            // A stored binding that differs from the current master means the stored sequence
            // refers to another log, so progress is reset and replay starts over against the new
            // master.
            _logger.LogWarning(
                "[EventReplay] Rebind detected for tenant {TenantId}. Old master: {OldMasterId}, New master: {NewMasterId}",
                command.TenantId, state.BoundMasterDbId, currentMasterDbId);

            state.BoundMasterDbId = currentMasterDbId;
            // With zero, the next read takes every entry whose Sequence is above 0; for example, a
            // tenant at sequence 5000 on the old master restarts from the lowest sequence of the
            // new one.
            state.LastProcessedSequence = 0;
            state.LastProcessedEventId = default;
            state.LastRebindAtUtc = DateTime.UtcNow;
            state.UpdatedAtUtc = DateTime.UtcNow;
            state.LastError = null;
            state.ErrorCount = 0;

            // Returning before any read defers the first batch from the new master to the next
            // call.
            return new ProcessEventReplayResult(HasMoreEvents: true);
        }
        else if (state.BoundMasterDbId is null)
        {
            // First binding
            _logger.LogInformation(
                "[EventReplay] Binding tenant {TenantId} to master {MasterId} for first time",
                command.TenantId, currentMasterDbId);

            // A missing binding is filled in without resetting LastProcessedSequence, so any
            // recorded progress is kept.
            state.BoundMasterDbId = currentMasterDbId;
            state.LastRebindAtUtc = DateTime.UtcNow;
            state.UpdatedAtUtc = DateTime.UtcNow;
            return new ProcessEventReplayResult(HasMoreEvents: true);
        }

        // 3. Read unprocessed events from master log
        var events = await _masterContext.EventLog
            .AsNoTracking()
            .Where(e => e.Sequence > state.LastProcessedSequence)
            .OrderBy(e => e.Sequence)
            .Take(BatchSize)
            .ToListAsync(cancellationToken);

        // An empty batch means the tenant has caught up, and false tells the caller to stop
        // looping.
        if (events.Count == 0)
        {
            _logger.LogDebug(
                "[EventReplay] No new events to replay for tenant {TenantId} (current sequence: {Sequence})",
                command.TenantId, state.LastProcessedSequence);
            return new ProcessEventReplayResult(HasMoreEvents: false);
        }

        _logger.LogInformation(
            "[EventReplay] Replaying {EventCount} events for tenant {TenantId} starting from sequence {Sequence}",
            events.Count, command.TenantId, state.LastProcessedSequence);

        // 4. Dispatch each event through MediatR
        foreach (var eventEntry in events)
        {
            try
            {
                // Events are published one at a time in sequence order, and the state advances
                // only after Publish returns. A failure therefore leaves LastProcessedSequence at
                // the last success, and the next call retries the failed event first.
                await ProcessEventAsync(eventEntry, cancellationToken);

                // Update state after each successful event
                state.LastProcessedSequence = eventEntry.Sequence;
                state.LastProcessedEventId = eventEntry.EventId;
                state.LastProcessedAtUtc = DateTime.UtcNow;
                state.UpdatedAtUtc = DateTime.UtcNow;
                state.LastError = null;
                // Resetting on success means ErrorCount counts consecutive failed attempts on the
                // same event.
                state.ErrorCount = 0;
            }
            catch (Exception ex)
            {
                _logger.LogError(ex,
                    "[EventReplay] Failed to process event {EventId} (Seq: {Sequence}) for tenant {TenantId}",
                    eventEntry.EventId, eventEntry.Sequence, command.TenantId);

                // Keeps at most 4000 characters; a 5000-character message is cut to its first
                // 4000.
                state.LastError = ex.Message.Length > 4000 ? ex.Message[..4000] : ex.Message;
                state.ErrorCount++;
                // These error fields live on the tracked entity only and are kept only if the
                // tenant context is saved after the exception propagates.
                state.UpdatedAtUtc = DateTime.UtcNow;

                // Stop processing on error to maintain ordering guarantees
                throw;
            }
        }

        // A full batch of 100 is taken to mean more may be pending. If exactly 100 remained, the
        // next call reads an empty batch and returns false.
        bool hasMore = events.Count == BatchSize;
        if (hasMore)
        {
            _logger.LogDebug(
                "[EventReplay] Processed {EventCount} events for tenant {TenantId}. More events pending.",
                events.Count, command.TenantId);
        }

        return new ProcessEventReplayResult(HasMoreEvents: hasMore);
    }

    private async Task ProcessEventAsync(
        Infrastructure.EventLog.MasterDb.EventLogEntry eventEntry,
        CancellationToken cancellationToken)
    {
        // Resolve event type
        var eventType = Type.GetType(eventEntry.EventType);
        // Type.GetType returns null for a name it cannot resolve, such as one that is not
        // assembly-qualified for a type outside the calling assembly. Returning normally makes
        // Handle count the entry as processed, so a skipped event is never retried.
        if (eventType is null)
        {
            _logger.LogWarning(
                "[EventReplay] Unknown event type {EventType}, skipping event {EventId}",
                eventEntry.EventType, eventEntry.EventId);
            return;
        }

        // Deserialize and publish
        var integrationEvent = JsonSerializer.Deserialize(eventEntry.Payload, eventType)
                               as IntegrationEvent;

        // Null results when the payload deserializes to null or to a type that is not an
        // IntegrationEvent. Throwing makes Handle record the error and stop at this sequence.
        if (integrationEvent == null)
        {
            throw new InvalidOperationException($"Failed to deserialize event {eventEntry.EventId} of type {eventEntry.EventType}");
        }

        _logger.LogDebug(
            "[EventReplay] Processing event {EventType} (Seq: {Sequence}, ID: {EventId})",
            eventEntry.EventType, eventEntry.Sequence, eventEntry.EventId);

        // An exception thrown by a notification handler propagates to the catch in Handle and
        // halts the batch.
        await _mediator.Publish(integrationEvent, cancellationToken);
    }
}
