/*
 * Response body pairing the detected import source with the number of items imported.
 */
namespace Obbenix.Reporting.Application.Features.ExportImport;

public record ImportReportingItemsResult(ImportSource Source, int ImportedCount);
