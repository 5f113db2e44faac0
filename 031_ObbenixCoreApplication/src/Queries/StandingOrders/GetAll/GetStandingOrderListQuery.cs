/*
 * Lists all standing orders as flat list items. Each domain order's id, amount, start date, debit
 * side, name, periodicity and recurrence count is projected into one item.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Obbenix.Core.Application.Repositories;
using Obbenix.Core.Common.DTO.StandingOrders;

namespace Obbenix.Core.Application.Queries.StandingOrders.GetAll
{
  public class GetStandingOrderListQuery : IGetStandingOrderListQuery
  {
    IStandingOrderRepository _standingOrderRepository;

    public GetStandingOrderListQuery(IStandingOrderRepository standingOrderRepository)
    {
      _standingOrderRepository = standingOrderRepository;
    }

    public async Task<System.Collections.Generic.IEnumerable<StandinOrderListItem>> Get(CancellationToken cancellationToken)
    {
      var standingOrders = await _standingOrderRepository.GetAll(cancellationToken);
      // ToList materializes the items before the method returns. Amount is read through .Value, so
      // every order needs an amount. Periodicity is cast from the domain id to the DTO enum, which
      // works only while their numbers agree.
      return standingOrders.Select(s => new StandinOrderListItem
      {
        Id = s.Id,
        Amount = s.Amount!.Value,
        Date = s.StartDate,
        IsDebit = s.PersonRole.IsDebit,
        Name = s.Name,
        Periodicity = (Periodicity)s.Periodicity.Id,
        Recurrences = s.Recurrences.Count
      }).ToList();
    }
  }
}
