/*
 * Handles AutoResolveCommand by passing the command itself, with its target transaction id and
 * CAMT transaction id, to the auto-resolve use case and returning its boolean outcome.
 */
using MediatR;
using Obbenix.Core.Application.Commands.CamtReports.AutoResolve;
using Obbenix.Core.Messages.CamtReports;

namespace Obbenix.Core.Server.Features.CamtReports
{
    public class AutoResolveCommandHandler : IRequestHandler<AutoResolveCommand, bool>
    {
        private readonly IAutoResolveUseCase _autoResolveUseCase;

        public AutoResolveCommandHandler(IAutoResolveUseCase autoResolveUseCase)
        {
            _autoResolveUseCase = autoResolveUseCase ?? throw new ArgumentNullException(nameof(autoResolveUseCase));
        }

        public async Task<bool> Handle(AutoResolveCommand request, CancellationToken cancellationToken)
        {
            // The whole request goes in, as well as the two ids taken from it.
            return await _autoResolveUseCase.Execute(request, request.TargetTransactionId, request.CamtTransactionId, cancellationToken);
        }
    }
}
