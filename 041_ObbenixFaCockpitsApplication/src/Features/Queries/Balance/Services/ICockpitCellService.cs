/*
 * Contract that turns an AccountLedger into cockpit cells grouped under integer keys, with one
 * variant for balance cockpits and one for cost-center cockpits.
 */
using Obbenix.Fa.Cockpits.Application.Interfaces;
using Obbenix.Fa.Cockpits.Domain.Entities.Balances;
using Account = Obbenix.Fa.Cockpits.Application.Interfaces.Account;
using Obbenix.Fa.Cockpits.Domain.Entities.Cells;

namespace Obbenix.Fa.Cockpits.Application.Features.Queries.Balance.Services;

public interface ICockpitCellService
{
    /// <summary>
    /// The balance variant also takes tenant info and the current fiscal year, and returns the map
    /// type that ICoaBuilderService.BuildCoaItems accepts.
    /// </summary>
    IDictionary<int, IEnumerable<ICockpitCell>> CreateAccountCells(
        BalanceCockpitDto cockpit,
        IEnumerable<Account> accounts,
        AccountLedger accountLedger,
        TenantInfo tenantInfo,
        int currentFiscalYear
        );
    /// <summary>
    /// The cost-center variant is limited to a date range and returns mutable lists per key.
    /// </summary>
    IDictionary<int, IList<ICockpitCell>> CreateAccountCCCells(
        CostCenterCockpitDto cockpit,
        IEnumerable<Account> selectedAccounts,
        IEnumerable<CostCenter> selectedCostCenters,
        AccountLedger accountLedger,
        DateRange dateRange
        );
}
