/*
 * Declares saving and reading a report's string table keyed by name. The raw form maps each key to
 * a LocalizedStringDto, while the localized read returns plain strings.
 */
using Obbenix.Fa.Rest.Client.Common;

namespace Obbenix.Fa.Rest.Client.Services.Reporting.ReportStrings;

public interface IReportStringsService
{
    Task SaveReportStrings(Guid reportId, Dictionary<string, LocalizedStringDto> strings, CancellationToken cancellationToken = default);

    Task<Dictionary<string, LocalizedStringDto>> GetReportStrings(Guid reportId, CancellationToken cancellationToken = default);
    
    Task<Dictionary<string, string>> GetLocalizedReportStrings(Guid reportId, CancellationToken cancellationToken = default);
}
