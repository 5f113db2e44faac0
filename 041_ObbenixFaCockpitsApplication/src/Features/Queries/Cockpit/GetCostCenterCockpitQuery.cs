/*
 * Declares a query that asks for a cost center cockpit by its id.
 */
using Obbenix.Fa.Cockpits.Application.Contracts;

namespace Obbenix.Fa.Cockpits.Application.Features.Queries.Cockpit
{
    public record GetCostCenterCockpitQuery(Guid Id) : IQueryRequest<CostCenterCockpitDto>;
}
