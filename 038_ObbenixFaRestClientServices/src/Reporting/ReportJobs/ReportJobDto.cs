/*
 * Immutable positional record describing one report job: its Guid id, display texts, category and
 * two flags.
 */
using System;

namespace Obbenix.Fa.Rest.Client.Services.Reporting.ReportJobs;

public record ReportJobDto(
    Guid Id,
    string Title,
    string SubTitle,
    string Description,
    string Category,
    bool IsEmpty,
    bool IsFavorite
);
