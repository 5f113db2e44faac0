/*
 * Handles DetectImportSourceQuery by passing its stream to ImportSourceDetector.Detect
 * synchronously and wrapping the result in an already-completed task.
 */
using MediatR;

namespace Obbenix.Reporting.Application.Features.ExportImport;

internal sealed class DetectImportSourceQueryHandler : IRequestHandler<DetectImportSourceQuery, ImportSourceDetectionResult>
{
    public Task<ImportSourceDetectionResult> Handle(DetectImportSourceQuery request, CancellationToken cancellationToken)
    {
        return Task.FromResult(ImportSourceDetector.Detect(request.DataStream));
    }
}
