using Obbenix.Fa.Client.Framework.Framework;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.Common;

/// <summary>
/// Pairs an export target with a file dialog service in one record.
/// </summary>
public record TargetDialog(ExportTarget Target, IFileDialogService Dialog);
