namespace Obbenix.Reporting.Application.Domain.ExportImport;

/// <summary>
/// Which reportJob row id to use on import, and whether to wipe existing rows (and their cascaded items) with that id first.
/// </summary>
public record ReportJobImportTarget(Guid TargetId, bool ReplaceExisting);
