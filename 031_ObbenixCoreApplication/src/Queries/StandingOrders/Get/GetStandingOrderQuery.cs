/*
 * Loads one standing order by id and maps it to its DTO with the localizer. A missing order yields
 * null instead of an exception.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Obbenix.Core.Application.Repositories;
using Obbenix.Core.Common.DTO.StandingOrders;
using Obbenix.Core.Common.Localization;
using Obbenix.Core.Domain.StandingOrders;

namespace Obbenix.Core.Application.Queries.StandingOrders.Get
{
  public class GetStandingOrderQuery : IGetStandingOrderQuery
  {
    IStandingOrderRepository _standingOrderRepository;
    private readonly ITextLocalizer _localizer;

    public GetStandingOrderQuery(IStandingOrderRepository standingOrderRepository, ITextLocalizer localizer)
    {
      _standingOrderRepository = standingOrderRepository;
      _localizer = localizer ?? throw new ArgumentNullException(nameof(localizer));
    }

    public async Task<Common.DTO.StandingOrders.StandingOrder?> Get(int statndinOrderId, CancellationToken cancellationToken)
    {
      var so = await _standingOrderRepository.GetById(statndinOrderId, cancellationToken);

      // Null is the not-found result for callers, so the mapper is only called with a loaded
      // order.
      if (so == null)
      {
        return null;
      }

      return Services.StandingOrders.StandingOrderMapper.Map(so, _localizer);
    }
  }
}
