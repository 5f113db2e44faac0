/*
 * Handles SaveStandingOrderCommand by saving the request's standing order through the save use
 * case and returning the integer that Save produces.
 */
using MediatR;
using Obbenix.Core.Application.Commands.StandingOrders.Save;
using Obbenix.Core.Messages.StandingOrders;

namespace Obbenix.Core.Server.Features.StandingOrders
{
    public class SaveStandingOrderCommandHandler : IRequestHandler<SaveStandingOrderCommand, int>
    {
        private ISaveStandingOrderUseCase _saveStandingOrderUseCase;

        public SaveStandingOrderCommandHandler(ISaveStandingOrderUseCase saveStandingOrderUseCase)
        {
            _saveStandingOrderUseCase = saveStandingOrderUseCase;
        }

        public Task<int> Handle(SaveStandingOrderCommand request, CancellationToken cancellationToken)
        {
            // The int comes straight from Save. This handler neither checks nor changes it.
            return _saveStandingOrderUseCase.Save(request.StandingOrder, cancellationToken);
        }
    }
}
