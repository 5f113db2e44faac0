using Obbenix.Fa.BuildingBlocks.PostingsStream;
using Obbenix.Fa.Vats.Application.Application.Interfaces;

namespace Obbenix.Fa.Vats.Application.Application.Features.ProjectionState.Services;

/// <summary>
/// Wipes the tenant's VAT postings and summaries, resets its posting checkpoint, then queues a
/// posting sync, which rebuilds the projection from the start of the posting stream.
/// </summary>
internal class VatProjectionResetter : IVatProjectionResetter
{
    private readonly IVatModule _vatModule;
    private readonly ITenantSyncPostingQueue _syncQueue;

    public VatProjectionResetter(IVatModule vatModule, ITenantSyncPostingQueue syncQueue)
    {
        _vatModule = vatModule;
        _syncQueue = syncQueue;
    }

    public async Task ResetTenant(Guid tenantId, CancellationToken cancellationToken)
    {
        await _vatModule.Send(new WipeVatProjectionCommand(tenantId), tenantId, cancellationToken);

        // Same job name as the other posting syncs, so a sync already waiting is not queued twice.
        await _syncQueue.Enqueue(tenantId, "Vat-posting-sync", cancellationToken);
    }
}
