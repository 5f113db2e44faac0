/*
 * Immutable record holding a report job's id, four localized texts and a read-only list of values.
 */
using Obbenix.Fa.Rest.Client.Common;

namespace Obbenix.Fa.Rest.Client.Services.Reporting.ReportJobs;

public record ReportJobDetailDto(
    Guid Id,
    LocalizedStringDto Title,
    LocalizedStringDto SubTitle,
    LocalizedStringDto Description,
    LocalizedStringDto Category,
    IReadOnlyList<ReportJobValueDto> Values);
