/*
 * Contract that produces the AccountLedger that ICockpitCellService consumes, built either from
 * fiscal-year inputs or from a date range.
 */
using Obbenix.Fa.Cockpits.Application.Interfaces;
using Obbenix.Fa.Cockpits.Domain.Entities.Balances;
using Account = Obbenix.Fa.Cockpits.Application.Interfaces.Account;

namespace Obbenix.Fa.Cockpits.Application.Features.Queries.Balance.Services;

public interface ICockpitDataService
{
    /// <summary>
    /// The caller supplies the budget client, alongside cost center ids, custom columns and the
    /// tenant id.
    /// </summary>
    Task<AccountLedger> CreateAccountLedgerAsync(IEnumerable<Account> sourceAccounts, IEnumerable<int> costCenterIds, IEnumerable<CustomColumnDto> columns,
        int currentFiscalYearId, Guid TenantId, IBudgetService budgetClient, CancellationToken cancellationToken);
    Task<AccountLedger> CreateLedger(DateTime dateFrom, DateTime dateUntil, CostCenterCockpitDto cockpit, IEnumerable<Account> sourceAccounts, CancellationToken cancellationToken);
}
