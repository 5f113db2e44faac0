using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.Common;

/// <summary>
/// Id identifies the report type; the flags describe label, data member and JSON export support.
/// </summary>
public interface IReportType
{
    int Id { get; }
    bool IsLabel { get; }
    bool HasDataMember { get; }
    bool SupportsJsonExport { get; }

    /// <summary>
    /// Create the <see cref="BaseReportOptionsViewModel"/>
    /// </summary>
    /// <param name="configureOptions">Optional action that should be invoked after creation of report options view model instance.</param>
    /// <returns><see cref="BaseReportOptionsViewModel"/>.</returns>
    BaseReportOptionsViewModel CreateOptions(Action<BaseReportOptionsViewModel> configureOptions);
}
