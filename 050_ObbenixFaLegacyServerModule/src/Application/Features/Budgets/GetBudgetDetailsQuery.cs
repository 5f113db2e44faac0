/*
 * Asks for one tenant's budget periods for the given budget ids and account ids, answered as a
 * read-only list.
 */
using MediatR;
using Obbenix.Fa.LegacyServer.Module.Application.Contracts;

namespace Obbenix.Fa.LegacyServer.Module.Application.Features.Budgets;

internal record GetBudgetDetailsQuery(
    Guid TenantId,
    IEnumerable<int> BudgetIds,
    IEnumerable<int> AccountIds) : TenantQueryBase<IReadOnlyList<BudgetPeriod>>(TenantId);
