/*
 * Handles the DeleteCommand from the Reports messages namespace by returning the task of the
 * delete-report use case for the request's report id. The handler keeps no state besides that use
 * case.
 */
using MediatR;
using Obbenix.Core.Application.Commands.Reports.Delete;
using Obbenix.Core.Messages.Reports;

namespace Obbenix.Core.Server.Features.Reports
{
    public class DeleteReportHandler : IRequestHandler<DeleteCommand>
    {
        private readonly IDeleteReportUseCase _deleteReportUseCase;

        public DeleteReportHandler(IDeleteReportUseCase deleteReportUseCase)
        {
            _deleteReportUseCase = deleteReportUseCase ?? throw new ArgumentNullException(nameof(deleteReportUseCase));
        }

        public Task Handle(DeleteCommand request, CancellationToken cancellationToken)
        {
            return _deleteReportUseCase.DeleteReport(request.ReportId, cancellationToken);
        }
    }
}
