/*
 * Parses the command's data stream into a default-reports DTO and passes it, with the database
 * context and cancellation token, to the shared import routine, returning Unit once the import has
 * finished, with no version check on what is already stored.
 */
using Microsoft.Extensions.Localization;

namespace Obbenix.Reporting.Application.Features.ExportImport;

internal sealed class ImportDefaultReportsHandler : IRequestHandler<ImportDefaultReportsCommand, Unit>
{
    private readonly ReportingDbContext _context;

    public ImportDefaultReportsHandler(
        ReportingDbContext context,
        IStringLocalizer<ImportDefaultReportsCommand> localizer)
    {
        _context = context;
    }

    public async Task<Unit> Handle(ImportDefaultReportsCommand request, CancellationToken cancellationToken)
    {
        await ImportService.ImportDefaultReports(
            ReportsDtoHelpers.ReadDefaultReportsDto(request.DataStream),
            _context,
            cancellationToken);

        return Unit.Value;
    }
}
