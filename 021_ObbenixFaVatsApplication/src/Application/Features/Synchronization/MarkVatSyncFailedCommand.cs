/*
 * Records a failed posting sync on a tenant's posting checkpoint. The handler turns the external
 * tenant id into the internal one through the tenant registry, loads the first checkpoint with
 * that internal id, and marks it failed with the error text and the current UTC time.
 */
using MediatR;
using Microsoft.EntityFrameworkCore;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.Vats.Application.Application.Common.Contracts;
using Obbenix.Fa.Vats.Application.Infrastructure.Persistence;
using Obbenix.Fa.Vats.Domain.Common.ValueObjects;
using Obbenix.Fa.Vats.Domain.Write.Entities;

namespace Obbenix.Fa.Vats.Application.Application.Features.Synchronization;

internal record MarkVatSyncFailedCommand(Guid TenantId, string Error) : CommandBase<Unit>
{
    public Guid TenantId { get; init; } = TenantId;
    public string Error { get; init; } = Error;
}

internal sealed class MarkVatSyncFailedCommandHandler : IRequestHandler<MarkVatSyncFailedCommand, Unit>
{
    private readonly VatDbContext _context;
    private readonly ITenantDbRegistry _tenantDbRegistry;

    public MarkVatSyncFailedCommandHandler(VatDbContext context, ITenantDbRegistry tenantDbRegistry)
    {
        _context = context;
        _tenantDbRegistry = tenantDbRegistry;
    }

    public async Task<Unit> Handle(MarkVatSyncFailedCommand request, CancellationToken cancellationToken)
    {
        //Just to translate the external id from request to the internal one, as the vat db is not using global query filters.
        var tenantInternalId = _tenantDbRegistry.GetTenantRegistration(request.TenantId).Identity.InternalId;
        var tenant = TenantId.Of(tenantInternalId);
        var checkpoint = await _context.PostingCheckpoints.FirstOrDefaultAsync(c => c.TenantId == tenant, cancellationToken);
        // A tenant that has no checkpoint yet is left untouched and the command still completes
        // with Unit, so recording a failure never creates a checkpoint.
        checkpoint?.MarkResetFailed(ErrorMessage.Fail(request.Error), new ModifyDate(DateTime.UtcNow));
        return Unit.Value;
    }
}
