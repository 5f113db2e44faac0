/*
 * Handles SaveFileCommand by storing the request's content under its report id through the
 * save-report-file use case. The command has no result, so the returned task only signals
 * completion or failure.
 */
using MediatR;
using Obbenix.Core.Application.Commands.Reports.SaveFile;
using Obbenix.Core.Messages.Reports;

namespace Obbenix.Core.Server.Features.Reports
{
    public class SaveReportFileHandler : IRequestHandler<SaveFileCommand>
    {
        private readonly ISaveReportFileUseCase _saveReportFileUseCase;

        public SaveReportFileHandler(ISaveReportFileUseCase saveReportFileUseCase)
        {
            _saveReportFileUseCase = saveReportFileUseCase ?? throw new ArgumentNullException(nameof(saveReportFileUseCase));
        }

        public Task Handle(SaveFileCommand request, CancellationToken cancellationToken)
        {
            return _saveReportFileUseCase.SaveReportFile(request.ReportId, request.Content, cancellationToken);
        }
    }
}
