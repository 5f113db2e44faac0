/*
 * Creates CAMT reports by saving each content item in turn with the command's auto-resolve flag
 * and parse settings. It returns every report id produced, in order.
 */
using MediatR;
using Obbenix.Core.Application.Commands.CamtReports.SaveReport;
using Obbenix.Core.Messages.CamtReports;

namespace Obbenix.Core.Server.Features.CamtReports
{
    public class CreateCommandHandler : IRequestHandler<CreateCommand, int[]>
    {
        private readonly ISaveReportUseCase _saveReportUseCase;

        public CreateCommandHandler(ISaveReportUseCase saveReportUseCase)
        {
            _saveReportUseCase = saveReportUseCase ?? throw new ArgumentNullException(nameof(saveReportUseCase));
        }

        public async Task<int[]> Handle(CreateCommand request, CancellationToken cancellationToken)
        {
            var results = new List<int>();

            // Items are saved one after another. If one fails, the earlier ones stay saved and
            // their ids are not returned.
            foreach (var content in request.Content)
            {
                var result = await _saveReportUseCase.Execute(content, request.AutoResolve, request.ParseSettings, cancellationToken);
                results.AddRange(result.ReportIds);
            }

            // For example, results of [3] and [4, 5] give [3, 4, 5]. An empty Content gives an
            // empty array.
            return [.. results];
        }
    }
}
