/*
 * Contract that builds chart-of-accounts items keyed by integer from account areas, accounts and a
 * cell map shaped like ICockpitCellService.CreateAccountCells output.
 */
using Obbenix.Fa.Cockpits.Application.Interfaces;
using Obbenix.Fa.Cockpits.Domain.Entities.Cells;
using Obbenix.Fa.Cockpits.Domain.Entities.Coas.CoaItems;

namespace Obbenix.Fa.Cockpits.Application.Features.Queries.Balance.Services;

public interface ICoaBuilderService
{
    IDictionary<int, CoaItemBase> BuildCoaItems(IReadOnlyList<AccountAreaWithItems> accountAreas,  IEnumerable<Account> accounts, IDictionary<int, IEnumerable<ICockpitCell>> accountCells);
}
