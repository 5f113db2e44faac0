/*
 * Kinds of reporting content, valued 0 to 3.
 */
namespace TelbeNix
{
    public enum ReportingKind
    {
        DefaultReports = 0,
        CustomReports = 1,
        Attachments = 2,
        ReportJobs = 3
    }
}
