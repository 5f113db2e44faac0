/*
 * Runs one synchronization step for a tenant. It maps the external tenant id to the internal one,
 * gets or creates that tenant's posting checkpoint, and reads the chunk of postings after the
 * checkpoint position. It then passes the chunk to the posting processor. The outcome is given to
 * the checkpoint's Update, either success with the chunk's last position and newest event date or
 * failure with the exception text, and Update's return value becomes the command result.
 */
using MediatR;
using Microsoft.Extensions.Logging;
using Obbenix.Fa.Vats.Application.Application.Features.Synchronization.Services;
using Obbenix.Fa.Vats.Domain.Common.ValueObjects;
using Obbenix.Fa.Vats.Domain.Write.Entities;
using Obbenix.Fa.Vats.Application.Application.Common.Contracts;
using Obbenix.Fa.Vats.Application.Application.Interfaces.Repositories;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.BuildingBlocks.PostingsStream;

namespace Obbenix.Fa.Vats.Application.Application.Features.Synchronization;

internal sealed class SynchronizePostingCommandHandler : IRequestHandler<SynchronizeTenantCommand, bool>
{
    private readonly IPostingCheckpointRepository _postingCheckpointRepository;
    private readonly IPostingsStream _postingsStream;
    private readonly IPostingProcessor _postingProcessor;
    private readonly ILogger _logger;
    private readonly ITenantDbRegistry _tenantDbRegistry;

    public SynchronizePostingCommandHandler(
        IPostingCheckpointRepository postingCheckpoint,
        IPostingsStream postingsStream,
        IPostingProcessor postingProcessor,
        ILogger logger,
        ITenantDbRegistry tenantDbRegistry)
    {
        _postingCheckpointRepository = postingCheckpoint;
        _postingsStream = postingsStream;
        _postingProcessor = postingProcessor;
        _logger = logger;
        _tenantDbRegistry = tenantDbRegistry;
    }

    public async Task<bool> Handle(SynchronizeTenantCommand request, CancellationToken cancellationToken)
    {
        //Just to map the external id to the internal, as the vat db is not using Global query Filters.
        var tenantId = _tenantDbRegistry.GetTenantRegistration(request.TenantId).Identity.InternalId;
        var tenant = TenantId.Of(tenantId);

        var checkPoint = await _postingCheckpointRepository.GetOrCreate(tenant, cancellationToken);

        // The stream is queried with the external tenant id from the request, while the checkpoint
        // and the mapped postings use the internal one.
        var chunk = await _postingsStream.GetSince(request.TenantId, checkPoint.Value, cancellationToken);

        SyncResult synchResult;
        // Only processing is guarded here; errors while loading the checkpoint or reading the
        // stream leave the handler directly.
        try
        {
            await _postingProcessor.ProcessPostings(
                chunk.Postings.Select(x => PostingDtoMapper.ToInputPosting(x, tenant)),
                cancellationToken);

            // An empty chunk yields a null modify date, because Max over no postings would throw.
            var latestModifyDate = chunk.Postings.Count > 0
                ? new ModifyDate(chunk.Postings.Max(x => x.EventDate))
                : null;

            synchResult = SyncResult.Ok(chunk.LastPosition, latestModifyDate);
        }
        catch (Exception ex)
        {
            // Before the last retry the exception is logged and rethrown so this attempt fails. On
            // the last retry it is rethrown only when ThrowOnFailure is set; otherwise it becomes
            // a failed result written to the checkpoint.
            if (((IRetriableCommand)request).IsLastRetry())
            {
                if (request.ThrowOnFailure) throw;
                synchResult = SyncResult.Fail(ex.ToString());
            }
            else
            {
                _logger.LogWarning(
                    ex,
                    "Failed to process postings for tenant {TenantId}, will retry. Exception: {ExceptionMessage}",
                    tenant.Value,
                    ex.Message);
                throw;
            }
        }

        return checkPoint.Update(synchResult, new ModifyDate(DateTime.UtcNow));
    }
}
