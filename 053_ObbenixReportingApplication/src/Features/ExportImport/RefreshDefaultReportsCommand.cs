/*
 * Command carrying a default-reports stream; CheckVersion, on by default, controls whether stored
 * reports are compared first.
 */
namespace Obbenix.Reporting.Application.Features.ExportImport;

public record RefreshDefaultReportsCommand(Stream DataStream, bool CheckVersion = true) : CommandBase<Unit>;
