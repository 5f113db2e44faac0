using Obbenix.Fa.Client.Framework.Presentation.Reporting.Printing;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting;

/// <summary>
/// Message to request showing a print preview.
/// </summary>
/// <param name="Sender">The sender of the message.</param>
/// <param name="ViewModel">The view model containing the print preview.</param>
public record ReportPreviewMessage(object Sender, ReportPreviewViewModel ViewModel);
