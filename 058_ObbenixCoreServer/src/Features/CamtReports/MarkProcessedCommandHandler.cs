/*
 * Handles MarkProcessedCommand by awaiting the mark-processed use case for the request's report
 * id. Nothing is returned, so success is the task completing, and failure is the use case's
 * exception reaching the sender.
 */
using MediatR;
using Obbenix.Core.Application.Commands.CamtReports.MarkProcessed;
using Obbenix.Core.Messages.CamtReports;

namespace Obbenix.Core.Server.Features.CamtReports
{
    public class MarkProcessedCommandHandler : IRequestHandler<MarkProcessedCommand>
    {
        private readonly IMarkProcessedUseCase _markProcessedUseCase;

        public MarkProcessedCommandHandler(IMarkProcessedUseCase markProcessedUseCase)
        {
            _markProcessedUseCase = markProcessedUseCase ?? throw new ArgumentNullException(nameof(markProcessedUseCase));
        }

        public async Task Handle(MarkProcessedCommand request, CancellationToken cancellationToken)
        {
            await _markProcessedUseCase.Execute(request.ReportId, cancellationToken);
        }
    }
}
