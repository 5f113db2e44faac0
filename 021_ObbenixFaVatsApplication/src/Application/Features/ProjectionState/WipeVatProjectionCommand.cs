/*
 * Clears one tenant's VAT projection in the database and resets its posting checkpoint. The
 * external tenant Guid is first mapped to the internal tenant id. Postings and summaries for that
 * id are then deleted with set-based deletes, and the checkpoint is fetched or created before
 * being reset. The counts of deleted rows are logged.
 */
using MediatR;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.Vats.Application.Application.Common.Contracts;
using Obbenix.Fa.Vats.Application.Application.Interfaces.Repositories;
using Obbenix.Fa.Vats.Application.Infrastructure.Persistence;
using Obbenix.Fa.Vats.Domain.Common.ValueObjects;

namespace Obbenix.Fa.Vats.Application.Application.Features.ProjectionState;

internal record WipeVatProjectionCommand(Guid TenantId) : CommandBase<Unit>;

internal sealed class WipeVatProjectionCommandHandler : IRequestHandler<WipeVatProjectionCommand, Unit>
{
    private readonly VatDbContext _context;
    private readonly IPostingCheckpointRepository _checkpointRepository;
    private readonly ITenantDbRegistry _tenantDbRegistry;
    private readonly ILogger _logger;

    public WipeVatProjectionCommandHandler(
        VatDbContext context,
        IPostingCheckpointRepository checkpointRepository,
        ITenantDbRegistry tenantDbRegistry,
        ILogger logger)
    {
        _context = context;
        _checkpointRepository = checkpointRepository;
        _tenantDbRegistry = tenantDbRegistry;
        _logger = logger;
    }

    public async Task<Unit> Handle(WipeVatProjectionCommand request, CancellationToken cancellationToken)
    {
        // Rows are keyed by the internal id from the tenant registration, not by the Guid in the
        // command.
        var tenant = TenantId.Of(
            _tenantDbRegistry.GetTenantRegistration(request.TenantId).Identity.InternalId);

        // ExecuteDeleteAsync runs one DELETE in the database without loading entities or using the
        // change tracker, and returns the number of rows removed. With no matching rows it returns
        // 0.
        var vatPostingsDeleted = await _context.VatPostings
            .Where(vp => vp.TenantId == tenant)
            .ExecuteDeleteAsync(cancellationToken);

        var vatSummariesDeleted = await _context.VatSummaries
            .Where(vs => vs.TenantId == tenant)
            .ExecuteDeleteAsync(cancellationToken);

        // GetOrCreate lets the wipe run for a tenant that has never had a checkpoint. Reset
        // records the current UTC time as the modify date.
        var checkpoint = await _checkpointRepository.GetOrCreate(tenant, cancellationToken);
        checkpoint.Reset(new ModifyDate(DateTime.UtcNow));

        _logger.LogInformation(
            "Wiped VAT projection for tenant {TenantId}. " +
            "Deleted: {VatPostings} VAT postings, {VatSummaries} VAT summaries. " +
            "Checkpoint reset to position 0",
            request.TenantId, vatPostingsDeleted, vatSummariesDeleted);

        return Unit.Value;
    }
}
