/*
 * Answers RegenerateStadingOrderQuery by rebuilding a standing order from values the caller
 * supplies instead of a template id. The order type, periodicity, invoice count, start date,
 * amounts, exchange rate, currency code and invoices go to the regenerate use case, whose
 * StandingOrder is returned.
 */
using MediatR;
using Obbenix.Core.Application.Queries.StandingOrders.Generate;
using Obbenix.Core.Common.DTO.StandingOrders;
using Obbenix.Core.Messages.StandingOrders;

namespace Obbenix.Core.Server.Features.StandingOrders
{
    public class RegenerateStandingOrderQueryHandler : IRequestHandler<RegenerateStadingOrderQuery, StandingOrder>
    {
        private readonly IRegenerateStandingOrderUseCase _generateStandingOrder;

        public RegenerateStandingOrderQueryHandler(IRegenerateStandingOrderUseCase generateStandingOrder)
        {
            _generateStandingOrder = generateStandingOrder;
        }

        public Task<StandingOrder> Handle(RegenerateStadingOrderQuery request, CancellationToken cancellationToken)
        {
            // The arguments are positional, so their order must match the use case's Generate
            // signature.
            return _generateStandingOrder.Generate(request.OrderType, request.Periodicity, request.InvoiceCount, request.StartDate, request.Amount, request.ForeignAmount, request.ExchangeRate, request.CurrencyCode, request.Invoices, cancellationToken);
        }
    }
}
