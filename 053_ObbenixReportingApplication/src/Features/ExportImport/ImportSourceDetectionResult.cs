/*
 * Detected import format with its item count and an optional message, empty by default.
 */
namespace Obbenix.Reporting.Application.Features.ExportImport;

public record ImportSourceDetectionResult(ImportSource Source, int ItemCount, string Message = "");
