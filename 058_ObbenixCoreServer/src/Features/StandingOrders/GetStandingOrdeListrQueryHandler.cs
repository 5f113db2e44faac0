/*
 * Answers GetStandingOrderListQuery by returning the list items from the injected list query. Get
 * receives only the cancellation token, so no field of the request affects the result.
 */
using MediatR;
using Obbenix.Core.Application.Queries.StandingOrders.GetAll;
using Obbenix.Core.Common.DTO.StandingOrders;
using Obbenix.Core.Messages.StandingOrders;
using GetStandingOrderListQuery = Obbenix.Core.Messages.StandingOrders.GetStandingOrderListQuery;

namespace Obbenix.Core.Server.Features.StandingOrders
{
    public class GetStandingOrdeListrQueryHandler : IRequestHandler<GetStandingOrderListQuery, IEnumerable<StandinOrderListItem>>
    {
        private readonly IGetStandingOrderListQuery _getStandingListOrderQuery;

        public GetStandingOrdeListrQueryHandler(IGetStandingOrderListQuery getStandingListOrderQuery)
        {
            _getStandingListOrderQuery = getStandingListOrderQuery;
        }

        public Task<IEnumerable<StandinOrderListItem>> Handle(GetStandingOrderListQuery request, CancellationToken cancellationToken)
        {
            return _getStandingListOrderQuery.Get(cancellationToken);
        }
    }
}
