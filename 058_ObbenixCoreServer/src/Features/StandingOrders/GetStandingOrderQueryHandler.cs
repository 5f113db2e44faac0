/*
 * Answers GetStandingOrderQuery by looking up the standing order with the request's id through the
 * get query. The result type allows null, so callers must handle a null StandingOrder.
 */
using MediatR;
using Obbenix.Core.Application.Queries.StandingOrders.Get;
using Obbenix.Core.Common.DTO.StandingOrders;
using Obbenix.Core.Messages.StandingOrders;
using GetStandingOrderQuery = Obbenix.Core.Messages.StandingOrders.GetStandingOrderQuery;

namespace Obbenix.Core.Server.Features.StandingOrders
{
    public class GetStandingOrderQueryHandler : IRequestHandler<GetStandingOrderQuery, StandingOrder?>
    {
        private readonly IGetStandingOrderQuery _getStandingOrderQuery;

        public GetStandingOrderQueryHandler(IGetStandingOrderQuery getStandingOrderQuery)
        {
            _getStandingOrderQuery = getStandingOrderQuery;
        }

        public Task<StandingOrder?> Handle(GetStandingOrderQuery request, CancellationToken cancellationToken)
        {
            return _getStandingOrderQuery.Get(request.StandingOrderId, cancellationToken);
        }
    }
}
