/*
 * Declares an asynchronous contract for reading one tenant's budgets, either listed for a fiscal
 * year or detailed by id.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Obbenix.Fa.LegacyServer.Contracts;

public interface ILegacyBudgetService
{
    Task<IReadOnlyList<LegacyBudgetDto>> GetBudgets(Guid tenantId, int fiscalYearId, CancellationToken cancellationToken);
    /// <summary>
    /// Details are limited to the given budget ids and account ids and come back as one result.
    /// </summary>
    Task<LegacyBudgetDetailsDto> GetBudgetDetails(Guid tenantId, IReadOnlyList<int> budgetIds, IReadOnlyList<int> accountIds, CancellationToken cancellationToken);
}
