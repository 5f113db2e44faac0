using Obbenix.Fa.Client.Framework.Presentation.Reporting.Common;

namespace Obbenix.Fa.Client.Framework.Framework
{
    /// <summary>
    /// Represents the file path and type of the generated report.
    /// </summary>
    public sealed record SaveReportFileResult(string FilePath, ExportTarget Format)
    {
    }
}
