/*
 * Handles SaveCommand by passing the request's report to the save-report use case and returning
 * whatever Report the use case yields. The handler holds only that injected use case.
 */
using MediatR;
using Obbenix.Core.Application.Commands.Reports.Save;
using Obbenix.Core.Common.DTO.Reports;
using Obbenix.Core.Messages.Reports;

namespace Obbenix.Core.Server.Features.Reports
{
    public class SaveReportHandler : IRequestHandler<SaveCommand, Report>
    {
        private readonly ISaveReportUseCase _saveReportUseCase;

        public SaveReportHandler(ISaveReportUseCase saveReportUseCase)
        {
            _saveReportUseCase = saveReportUseCase ?? throw new ArgumentNullException(nameof(saveReportUseCase));
        }

        public Task<Report> Handle(SaveCommand request, CancellationToken cancellationToken)
        {
            return _saveReportUseCase.SaveReport(request.Report, cancellationToken);
        }
    }
}
