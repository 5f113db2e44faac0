/*
 * Creates a cost center cockpit for the current tenant from the request's cockpit data and returns
 * the id of the added entity. Before anything is added, it rejects a title already used by one of
 * that tenant's cost center cockpits.
 */
using MediatR;
using Microsoft.EntityFrameworkCore;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.Cockpits.Application.Infrastructure.Persistence;
using Obbenix.Fa.Cockpits.Domain.Entities;
using Obbenix.Fa.Cockpits.Utilities.Exceptions;
using Obbenix.Fa.Cockpits.Utilities.Inspectors;
using Obbenix.Fa.Cockpits.Utilities.Localization;

namespace Obbenix.Fa.Cockpits.Application.Features.Commands.Cockpit;

public class AddCostCenterCockpitCommandHandler : IRequestHandler<AddCostCenterCockpitCommand, Guid>
{
    private CockpitDbContext _dbContext;
    private readonly IExecutionContextAccessor _executionContextAccessor;

    public AddCostCenterCockpitCommandHandler(CockpitDbContext dbContext, IExecutionContextAccessor executionContextAccessor)
    {
        _dbContext = dbContext;
        _executionContextAccessor = executionContextAccessor;
    }

    /// <summary>Adds a new cost center cockpit for the current tenant.</summary>
    /// <param name="request">Specifies request instance.</param>
    /// <param name="cancellationToken">Specifies instance of <see cref="CancellationToken"/>.</param>
    /// <returns>An instance of <see cref="Task"/>.</returns>
    public async Task<Guid> Handle(AddCostCenterCockpitCommand request, CancellationToken cancellationToken)
    {
        var tenantId = _executionContextAccessor.TenantId;

        var cockpitRequest = request.Cockpit;

        // Uniqueness is checked per tenant and only among cost center cockpits, comparing against
        // the title wrapped by LocalizedString.Of.
        var isExist = await _dbContext.CostCenterCockpits
            .AnyAsync(x => x.Title == LocalizedString.Of(cockpitRequest.Title) &&
                            x.TenantId.Equals(tenantId));

        // A duplicate raises AlreadyExistException, so no entity is added.
        Throw.IfTrue(isExist, new AlreadyExistException("Cockpit already exists with the same Title"));

        // The cockpit id is taken from the request rather than generated here.
        var cockpit = CostCenterCockpit.Create(
            request.Cockpit.Id,
            LocalizedString.Of(cockpitRequest.Title),
            LocalizedString.Of(cockpitRequest.SubTitle),
            LocalizedString.Of(cockpitRequest.Description),
            false,
            cockpitRequest.CategoryId,
            request.Cockpit.CoaId,
            tenantId,
            cockpitRequest.ShowBalancePercentagePerCostCenter,
            cockpitRequest.ShowTotalBalancePerAccount,
            cockpitRequest.ShowCostCentersTotalBalance,
            cockpitRequest.ShowCostCentersBalanceAssignedPercentage,
            cockpitRequest.Deviation,
            cockpitRequest.AccountIds,
            cockpitRequest.CostCenterIds);

        var result = await _dbContext.CostCenterCockpits.AddAsync(cockpit, cancellationToken);

        // Returns the id of the entity as tracked by the context after AddAsync.
        return result.Entity.Id;
    }
}
