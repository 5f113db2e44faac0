/*
 * Answers GenerateStandingFromTemaplateOrderQuery by building a standing order from a template
 * invoice. The request's template invoice id, order type, periodicity and invoice count go to the
 * generate use case, whose StandingOrder is returned.
 */
using MediatR;
using Obbenix.Core.Application.Queries.StandingOrders.Generate;
using Obbenix.Core.Common.DTO.StandingOrders;
using Obbenix.Core.Messages.StandingOrders;

namespace Obbenix.Core.Server.Features.StandingOrders
{
    public class GenerateStandingOrderQueryHandler : IRequestHandler<GenerateStandingFromTemaplateOrderQuery, StandingOrder>
    {
        private readonly IGenerateStandingOrderFromTemplateUseCase _generateStandingOrder;

        public GenerateStandingOrderQueryHandler(IGenerateStandingOrderFromTemplateUseCase generateStandingOrder)
        {
            _generateStandingOrder = generateStandingOrder;
        }

        public Task<StandingOrder> Handle(GenerateStandingFromTemaplateOrderQuery request, CancellationToken cancellationToken)
        {
            // The handler writes nothing itself, so the result depends only on what the use case
            // does with these four values.
            return _generateStandingOrder.Generate(request.TemplateInvoiceId, request.OrderType, request.Periodicity, request.InvoiceCount, cancellationToken);
        }
    }
}
