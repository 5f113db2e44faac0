/*
 * Handles the CAMT DeleteCommand by awaiting the delete-report use case for the request's report
 * id. The command has no result, so the handler completes when the use case does, and any
 * exception reaches the sender.
 */
using MediatR;
using Obbenix.Core.Application.Commands.CamtReports.DeleteReport;
using Obbenix.Core.Messages.CamtReports;

namespace Obbenix.Core.Server.Features.CamtReports
{
    public class DeleteCommandHandler : IRequestHandler<DeleteCommand>
    {
        private readonly IDeleteReportUseCase _deleteReportUseCase;

        public DeleteCommandHandler(IDeleteReportUseCase deleteReportUseCase)
        {
            _deleteReportUseCase = deleteReportUseCase ?? throw new ArgumentNullException(nameof(deleteReportUseCase));
        }

        public async Task Handle(DeleteCommand request, CancellationToken cancellationToken)
        {
            await _deleteReportUseCase.Execute(request.ReportId, cancellationToken);
        }
    }
}
