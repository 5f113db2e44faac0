/*
 * Immutable value-equality record that carries only the object which sent it.
 */
namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportJob;

public record RefreshReportPreviewMessage(object Sender)
{
}
