/*
 * Handles DeleteStandingOrderCommand by deleting the standing order with the request's id through
 * the delete use case. It returns that task, and the handler holds only the injected use case.
 */
using MediatR;
using Obbenix.Core.Application.Commands.StandingOrders.Delete;
using Obbenix.Core.Messages.StandingOrders;

namespace Obbenix.Core.Server.Features.StandingOrders
{
    public class DeleteStandingOrderCommandHandler : IRequestHandler<DeleteStandingOrderCommand>
    {
        private readonly IDeleteStandingOrderUseCase _deleteStandingOrderUseCase;

        public DeleteStandingOrderCommandHandler(IDeleteStandingOrderUseCase deleteStandingOrderUseCase)
        {
            _deleteStandingOrderUseCase = deleteStandingOrderUseCase;
        }

        public Task Handle(DeleteStandingOrderCommand request, CancellationToken cancellationToken)
        {
            // The task is returned without awaiting, so the caller sees completion and errors
            // through it.
            return _deleteStandingOrderUseCase.Delete(request.StandingOrderId, cancellationToken);
        }
    }
}
