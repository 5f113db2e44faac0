/*
 * Takes a request to reset one tenant's VAT projection and hands the actual reset to a per-tenant
 * work queue instead of doing it inline. The validator rejects an empty tenant id. The handler
 * enqueues a callback under a fixed dedup key, and that callback resolves IVatProjectionResetter
 * when the queue runs it. Handle returns once EnqueueAsync completes.
 */
using FluentValidation;
using MediatR;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Localization;
using Obbenix.Fa.BuildingBlocks.Application.TenantQueue;
using Obbenix.Fa.Vats.Application.Application.Common.Contracts;
using Obbenix.Fa.Vats.Application.Application.Features.ProjectionState.Services;

namespace Obbenix.Fa.Vats.Application.Application.Features.ProjectionState;

public record ResetVatProjectionDto(Guid TenantId);

public record ResetVatProjectionCommand(Guid TenantId) : CommandBase<Unit>;

public sealed class ResetVatProjectionCommandValidator : AbstractValidator<ResetVatProjectionCommand>
{
    public ResetVatProjectionCommandValidator(IStringLocalizer<ResetVatProjectionCommandValidator> localizer)
        => RuleFor(command => command.TenantId)
            .NotEmpty().WithMessage(_ => localizer["A tenant must be given to reset."]);
}

internal sealed class ResetVatProjectionCommandHandler : IRequestHandler<ResetVatProjectionCommand, Unit>
{
    /// <summary>
    /// Every reset request for any tenant is enqueued with this same key, paired with that
    /// request's tenant id.
    /// </summary>
    internal const string ResetDedupKey = "Vat-posting-reset";

    private readonly ITenantWorkQueue _workQueue;
    private readonly IServiceScopeFactory _serviceScopeFactory;

    public ResetVatProjectionCommandHandler(ITenantWorkQueue workQueue, IServiceScopeFactory serviceScopeFactory)
    {
        _workQueue = workQueue;
        _serviceScopeFactory = serviceScopeFactory;
    }

    public async Task<Unit> Handle(ResetVatProjectionCommand request, CancellationToken cancellationToken)
    {
        await _workQueue.EnqueueAsync(request.TenantId, ResetDedupKey, async ct =>
        {
            // The queued callback creates and disposes its own scope rather than using services
            // captured from the handler, so the resetter and its scoped dependencies live only for
            // this piece of queued work.
            using var scope = _serviceScopeFactory.CreateScope();

            await scope.ServiceProvider.GetRequiredService<IVatProjectionResetter>()
                .ResetTenant(request.TenantId, ct);
        }, cancellationToken, null);

        return Unit.Value;
    }
}
