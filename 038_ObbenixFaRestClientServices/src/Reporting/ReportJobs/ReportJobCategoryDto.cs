/*
 * Category Id and localized name, returned by GetCategory and posted by CreateCategory.
 */
using Obbenix.Fa.Rest.Client.Common;

namespace Obbenix.Fa.Rest.Client.Services.Reporting.ReportJobs;

public record ReportJobCategoryDto(
    Guid Id,
    LocalizedStringDto Name
);
