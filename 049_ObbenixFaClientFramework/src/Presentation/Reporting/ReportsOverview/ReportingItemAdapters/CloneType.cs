/*
 * Distinguishes three clone kinds: report, report job and attachment.
 */
namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportsOverview.ReportingItemAdapters
{
    public enum CloneType
    {
        Report,
        ReportJob,
        Attachment
    }
}
