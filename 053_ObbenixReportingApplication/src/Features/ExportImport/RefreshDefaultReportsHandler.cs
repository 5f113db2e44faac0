/*
 * Reads default reports from the command's stream and imports them, unless stored default reports
 * exist and their version check rejects the incoming version, in which case nothing is written.
 */
namespace Obbenix.Reporting.Application.Features.ExportImport;

internal sealed class RefreshDefaultReportsHandler : IRequestHandler<RefreshDefaultReportsCommand, Unit>
{
    private readonly ReportingDbContext _context;

    public RefreshDefaultReportsHandler(ReportingDbContext context)
    {
        _context = context;
    }

    public async Task<Unit> Handle(RefreshDefaultReportsCommand request, CancellationToken cancellationToken)
    {
        var exportedReports = ReportsDtoHelpers.ReadDefaultReportsDto(request.DataStream);

        var current = await _context.DefaultReports.FirstOrDefaultAsync();

        // The import runs when nothing is stored yet, when CheckVersion is false, or when the
        // first stored record accepts the exported version; the stream is read in every case.
        if (current == null || !request.CheckVersion || current.CanUpdateFrom(ReportVersion.Of(exportedReports.Version)))
        {
            await ImportService.ImportDefaultReports(exportedReports, _context, cancellationToken);
        }

        return Unit.Value;
    }
}
